/*
 * Bobs the object vertically each frame by adding amplitude times sin(Time.time × frequency) to
 * its height.
 */
using UnityEngine;

public class HelicopterOscillate : MonoBehaviour
{

    public float amplitude;
    public float frequency;

    void Update()
    {

        transform.position = new Vector3(transform.position.x, transform.position.y + amplitude * Mathf.Sin(Time.time * frequency), transform.position.z);

    }
}
