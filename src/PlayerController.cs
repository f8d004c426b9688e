/*
 * Plain data: player speed and fight state, set by other scripts.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    public float forwardSpeed;
    public float speedMultiplier = 1f;
    public bool playerLanded;
    public Vector3 camPosBeforeFightScene;
}
