using UnityEngine;

public class Movement : MonoBehaviour
{
    [Header("Obiekty przypięte")]
    public Transform forceDirection;
    public Transform sideDirection;

    private bool instantGo;

    private float instantTimer;        // timer do instantGo
    private float lastInstant;
    private float boostTimer;

    private float pulseTimer;

    [Header("Dane")]
    public float moveForce = 1f;
    // Use this for initialization

    void Start()
    {

    }

    void FixedUpdate()
    {
        //wyznaczanie kierunków ruchu gracza
        Vector3 forward = forceDirection.position - transform.position;
        // If forceDirection sits on the player, normalized gives zero and no force is applied.
        forward = forward.normalized;
        Vector3 side = sideDirection.position - transform.position;
        side = side.normalized;

        //poruszanie podpięte pod kardynalne
        if (!instantGo)
        {
            rigidbody.AddForce(forward * moveForce * Input.GetAxis("Vertical"));
            rigidbody.AddForce(side * moveForce * Input.GetAxis("Horizontal"));
        }
        else
        {
            // Instant mode ignores input and pushes forward at 5x force every 0.1 s.
            instantTimer += Time.deltaTime;
            //podpięty timer
            if (instantTimer > 0.1f)
            {
                rigidbody.AddForce(forward * moveForce * 5);
                instantTimer = 0;
            }
        }
        //zwiększenie siły ruchu co 1 sek
        boostTimer += Time.deltaTime;
        // Boost is sampled only on the once-a-second tick, and the timer resets whether or not
        // boost is held.
        if (boostTimer > 1)
        {
            if (Input.GetAxisRaw("Boost") == 1)
                rigidbody.AddForce(forward * moveForce * 10);
            boostTimer = 0;
        }
        //blokada przed otwarciem kanalu shifta
        lastInstant += Time.deltaTime;
        // The 0.5 s debounce keeps a held key from flipping the mode every step.
        if (Input.GetAxisRaw("InstantGo") == 1 && lastInstant > 0.5f)
        {
            instantGo = !instantGo;
            lastInstant = 0;
        }
        //bicie serca gracza przy kolizji z sześcianem
        if (pulseTimer > 0)
        {
            // The scale oscillates within 3 ± 0.1 while pulseTimer counts down from 2π, about 6.3
            // s.
            transform.localScale = new Vector3(3 + Mathf.Sin(pulseTimer * 3) * 0.1f, 3 + Mathf.Sin(pulseTimer * 3.5f) * 0.1f, 3 + Mathf.Cos(pulseTimer * 3) * 0.1f);
            pulseTimer -= Time.deltaTime;
        }
    }
    //po ruchu wszystkich obiektów na scenie
    void LateUpdate()
    {
        //sprawdza odległość od punktu 0,0,0 jesli za duza to ciągnie do 0,0,0
        if (Vector3.Distance(transform.position, Vector3.zero) > 200)
        {
            // LateUpdate runs per frame, not per physics step, so the pull toward origin scales
            // with frame rate.
            Vector3 flyBack = -transform.position;
            flyBack = flyBack.normalized;
            rigidbody.AddForce(flyBack * moveForce * 10);
        }
    }
    public void pulse()
    {
        pulseTimer = Mathf.PI * 2;
    }
}
