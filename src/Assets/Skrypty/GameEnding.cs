/*
 * Drives the ending sequence. It hides the start text 7 seconds after startup. Once the player
 * reaches height 42, it switches to a scene camera and pushes the player upward every frame. Above
 * 2000 it fades in the info text, and it quits the application on the Cancel input.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEnding : MonoBehaviour
{
    [Header("Obiekty przypięte")]
    public GameObject player;
    public GameObject cameraThird;
    public GameObject cameraSky;
    public GameObject cameraScene;
    public GameObject textInfo;
    public GameObject textStart;

    private bool end;
    private float alphaTimer;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.realtimeSinceStartup > 7)
        {
            textStart.SetActive(false);
        }
        if (player.transform.position.y >= 42)
        {
            // end is never cleared, so the sequence keeps running even if the player later drops
            // back below 42.
            end = true;
        }

        if (end)
        {
            cameraThird.SetActive(false);
            cameraSky.SetActive(false);
            cameraScene.SetActive(true);
            player.rigidbody.AddForce(0,1000,0);
            cameraScene.transform.LookAt(player.transform);
        }

        if (player.transform.position.y >= 2000)
        {
            textInfo.SetActive(true);
            alphaTimer += Time.deltaTime;
            // Alpha rises by 0.02 every 0.05 s, so the black text reaches full opacity after about
            // 50 steps, roughly 2.5 s.
            if (alphaTimer > 0.05f)
            {
                if (textInfo.GetComponent<Text>().color.a < 1)
                {
                    textInfo.GetComponent<Text>().color = new Color(0, 0, 0, textInfo.GetComponent<Text>().color.a + 0.02f);
                    alphaTimer = 0;
                }
            }
        }

        if (Input.GetAxisRaw("Cancel") == 1)
        {
            Application.Quit();
        }
    }
}
