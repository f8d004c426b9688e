using UnityEngine;

public abstract class PivotBasedCameraRig : AbstractTargetFollower
{
    protected Transform m_Cam;                  // the transform of the camera
    protected Transform m_Pivot;                // the point at which the camera pivots around
    protected Vector3 m_LastTargetPosition;


    protected virtual void Awake()
    {
        // find the camera in the object hierarchy
        m_Cam = GetComponentInChildren<Camera>().transform;
        // The camera's direct parent is used as the pivot, so the Camera must be a child of the
        // pivot object under this rig.
        m_Pivot = m_Cam.parent;
    }
}
