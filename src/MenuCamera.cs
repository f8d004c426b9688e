/*
 * Orbits the camera around a target. A drag with the first touch changes yaw and pitch, and with
 * no touch the yaw drifts by idleRotationSpeed each frame. The angles are smoothed, and the camera
 * is placed dstFromTarget back along its forward axis.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour
{


    public Transform target;
    public float touchSensitivity = 10;
    public float idleRotationSpeed;
    public float dstFromTarget = 2;
    public Vector2 pitchMinMax = new Vector2(-40, 85);
    public float rotationSmoothTime = .12f;

    Vector3 rotationSmoothVelocity;
    Vector3 currentRotation;

    float yaw;
    float pitch;


    void LateUpdate()
    {
        if (Input.touchCount > 0)
        {
            yaw += Input.GetTouch(0).deltaPosition.x * touchSensitivity;
            // Vertical drag is subtracted, so dragging upward lowers the pitch.
            pitch -= Input.GetTouch(0).deltaPosition.y * touchSensitivity;
        }
        else
        {
            yaw += idleRotationSpeed;
        }


        // The target angle is clamped before smoothing, so the smoothed pitch never heads past the
        // limits of -40 to 85.
        pitch = Mathf.Clamp(pitch, pitchMinMax.x, pitchMinMax.y);


        currentRotation = Vector3.SmoothDamp(currentRotation, new Vector3(pitch, yaw), ref rotationSmoothVelocity, rotationSmoothTime);
        transform.eulerAngles = currentRotation;

        transform.position = target.position - transform.forward * dstFromTarget;
    }
}
