// Stand-ins for two classes of the Standard Assets camera rig: only `enabled` is called on them.
using UnityEngine;

public abstract class AbstractTargetFollower : MonoBehaviour
{
}

public class AutoCam : PivotBasedCameraRig
{
}
