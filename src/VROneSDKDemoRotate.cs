/*
 * Spins the object at 45 degrees per second around the chosen local axes, turning about a point
 * offset by Pivot instead of about its own origin.
 */
using UnityEngine;

public class VROneSDKDemoRotate : MonoBehaviour {
    public Vector3 Pivot;
    public bool RotateX;
    public bool RotateZ;
    public bool RotateY = true;

    void FixedUpdate() {
        // The object is first moved to the pivot point, then rotated, and then moved back by the
        // pivot offset under the new rotation. This makes it orbit the pivot point.
        transform.position += transform.rotation * Pivot;
        if (RotateX)
            transform.rotation *= Quaternion.AngleAxis(45 * Time.deltaTime, Vector3.right);
        if (RotateY)
            transform.rotation *= Quaternion.AngleAxis(45 * Time.deltaTime, Vector3.up);
        if (RotateZ)
            transform.rotation *= Quaternion.AngleAxis(45 * Time.deltaTime, Vector3.forward);
        transform.position -= transform.rotation * Pivot;
    }
}
