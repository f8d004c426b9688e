// Stand-ins for two classes of the Standard Assets camera rig.
using UnityEngine;

public abstract class AbstractTargetFollower : MonoBehaviour
{
}

public class AutoCam : PivotBasedCameraRig
{
}
