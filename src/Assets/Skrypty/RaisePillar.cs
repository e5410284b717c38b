using UnityEngine;

public class RaisePillar : MonoBehaviour
{
    [Header("Control")]
    public bool raise;

    public int type;

    public Generator generator;

    [Header("Data")]
    public float height;

    private bool fall;
    private float fallTimer;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        fallTimer += Time.deltaTime;

        //podnoszenie lub opadanie kolumny
        if (raise && !fall)
        {
            // For height 6 the target y is 2.5. With Y scale 6 the pillar's bottom rests at -0.5.
            transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, height * .5f - .5f, Time.deltaTime * 2), transform.position.z);
        }
        else if (fall && fallTimer > 0.001f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z);
            fallTimer = 0;
        }

        //niszczenie sześcianu jaka wypadnie poniżej -5 punktu na osi y
        if (transform.position.y < -5)
            Destroy(gameObject);
    }
    /// <summary>
    /// Nothing here checks fall, so every contact re-plays the sound, adds spawns and pushes the
    /// player again.
    /// </summary>
    void Bump(GameObject other)
    {

        audio.Play();

        fall = true;
        //losowanie wartości na promowanie kolejnych wzbiciach gracza
        generator.doSpawn += 20 + (int)(Random.value * 5);

        // Example: height 6, vx 2, vz 3 gives 150 + 6 + 3 + 60 = 219.
        other.rigidbody.AddForce(0, 150 + (Mathf.Abs(other.rigidbody.velocity.x * other.rigidbody.velocity.z) + Mathf.Abs(other.rigidbody.velocity.z) + height * 10), 0);

        //ustawienia kolorów po kolizji z sześcianem
        other.renderer.material.color = renderer.material.color;

        // The player must carry a Movement component.
        other.GetComponent<Movement>().pulse();

    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
            Bump(other.gameObject);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
            Bump(other.gameObject);
    }
}
