/*
 * Each frame, copies selected axes of a target's position plus an offset onto this object. Each
 * axis either snaps directly or eases toward the target, and each axis has its own speed.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public GameObject objectToFollow;
    public bool followX;
    public bool lerpX;
    public bool followY;
    public bool lerpY;
    public bool followZ;
    public bool lerpZ;
    public float lerpSpeedX = 1f;
    public float lerpSpeedY = 1f;
    public float lerpSpeedZ = 1f;
    public Vector3 offset = Vector3.zero;
    // Update is called once per frame
    void Update()
    {
        // If no target is set, or it has been destroyed, the object stays where it is.
        if (objectToFollow)
        {
            if (followX)
            {
                // Lerp with t = deltaTime × speed closes that fraction of the remaining gap each
                // frame. E.g. at 60 fps with speed 1, it closes about 1.7% per frame, so it eases
                // in without exactly arriving. Mathf.Lerp clamps t above 1 to 1, which makes it a
                // snap.
                if (lerpX)
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, objectToFollow.transform.position.x + offset.x, Time.deltaTime * lerpSpeedX), transform.position.y, transform.position.z);
                else
                    transform.position = new Vector3(objectToFollow.transform.position.x + offset.x, transform.position.y, transform.position.z);
            }
            // Each axis rebuilds the vector from the current position, so it keeps whatever the
            // previous axis just wrote.
            if (followY)
            {
                if (lerpY)
                    transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, objectToFollow.transform.position.y + offset.y, Time.deltaTime * lerpSpeedY), transform.position.z);
                else
                    transform.position = new Vector3(transform.position.x, objectToFollow.transform.position.y + offset.y, transform.position.z);
            }
            if (followZ)
            {
                if (lerpZ)
                    transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Lerp(transform.position.z, objectToFollow.transform.position.z + offset.z, Time.deltaTime * lerpSpeedZ));
                else
                    transform.position = new Vector3(transform.position.x, transform.position.y, objectToFollow.transform.position.z + offset.z);
            }
        }
    }
}
