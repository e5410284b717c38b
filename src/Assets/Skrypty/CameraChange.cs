/*
 * Switches between a third-person camera object and an overhead camera object on the
 * "CameraChange" input, with a half-second cooldown between switches. The scroll wheel raises or
 * lowers the overhead camera while it is active, and its height is clamped to 10–200 every frame.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour
{
    [Header("Kamery")]
    public GameObject cameraThird;
    public GameObject cameraSky;

    private float changeTimer;
    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        changeTimer += Time.deltaTime;
        // changeTimer grows every frame and is reset only when a switch happens, so holding the
        // key toggles at most once per 0.5 s.
        if (Input.GetAxisRaw("CameraChange") == 1 && changeTimer > 0.5f)
        {
            if (cameraThird.activeSelf)
            {
                cameraThird.SetActive(false);
                // Entering the overhead view always resets its height to 100, inside the clamp
                // range below.
                cameraSky.transform.position = new Vector3(cameraSky.transform.position.x, 100, cameraSky.transform.position.z);
                cameraSky.SetActive(true);
            }
            else if (cameraSky.activeSelf)
            {
                cameraSky.SetActive(false);
                cameraThird.SetActive(true);
            }
            changeTimer = 0;
        }

        if (cameraSky.activeSelf)
        {
            // Each scroll unit moves the camera 10 units; e.g. a scroll of 0.3 raises it by 3.
            cameraSky.transform.position = new Vector3(cameraSky.transform.position.x, cameraSky.transform.position.y + Input.GetAxis("MouseScrollWheel") * 10, cameraSky.transform.position.z);

        }
        if (cameraSky.transform.position.y < 10)
        {
            cameraSky.transform.position = new Vector3(cameraSky.transform.position.x, 10, cameraSky.transform.position.z);
        }
        if (cameraSky.transform.position.y > 200)
        {
            cameraSky.transform.position = new Vector3(cameraSky.transform.position.x, 200, cameraSky.transform.position.z);
        }
    }
}
