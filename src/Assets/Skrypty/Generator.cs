using UnityEngine;

public class Generator : MonoBehaviour
{
    [Header("Obiekty podpięte")]
    public GameObject player;
    public Transform pillarGroup;

    [Header("Prefab")]
    public GameObject pillarPrefab;

    private float spawnTimer;
    private float doSpawnTimer;
    private int repeated;

    [Header("Dźwięki")]
    public AudioClip[] sounds = new AudioClip[12];

    [Header("Dane")]
    public int doSpawn = 1;
    public bool instantMode = true;
    public float spawnRadius = 10;
    public Color[] spawnColors = new Color[15];

    private Vector3 tempPos = Vector3.zero;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// In FixedUpdate Time.deltaTime returns the fixed step. Every 10 s this adds 1 or 2, because
    /// the int Random.Range excludes its maximum.
    /// </summary>
    void FixedUpdate()
    {
        spawnTimer += Time.deltaTime;
        if (spawnTimer > 10)
        {
            doSpawn += Random.Range(1, 3);
            spawnTimer = 0;
        }
    }
    // Update is called once per frame
    void Update()
    {
        doSpawnTimer += Time.deltaTime;
        //tworzy prefab
        if (doSpawn > 0 && doSpawnTimer > 0.05f)
        {
            // Random.value is in [0, 1], so the height is between 3 and 9.
            float pillarHeight = 3 + Mathf.Abs(Random.value * 12) * 0.5f;
            //ustawia pozycje nowej kolumny
            if (Random.value < 0.5f || repeated == 1)
            {
                // Mathf.Ceil(Random.value) is 1 unless the value is exactly 0. The spread is
                // ±spawnRadius/2. Y = -pillarHeight starts the pillar buried for RaisePillar to
                // lift.
                tempPos = new Vector3(Mathf.Floor(player.transform.position.x + Mathf.Ceil(Random.value) + (Random.value - .5f) * spawnRadius), -pillarHeight, Mathf.Floor(player.transform.position.z + Mathf.Ceil(Random.value) + (Random.value - .5f) * spawnRadius));
                repeated = 0;
            }
            else
                repeated = 1;

            //tworzenie kolumny z losową skalą
            GameObject tempPillar = (GameObject)Instantiate(pillarPrefab, tempPos, Quaternion.identity);
            tempPillar.transform.parent = pillarGroup;
            // The Y scale equals pillarHeight, which RaisePillar's target height*0.5-0.5 relies
            // on.
            tempPillar.transform.localScale = new Vector3(1 + Random.value * 0.4f, pillarHeight, 1 + Random.value * 0.1f);

            //ustawianie materiału
            tempPillar.renderer.material = new Material(Shader.Find("Self-Illumin/Diffuse"));
            //dobieranie losowego koloru podpiętego pod dane konfiguracyjne i sprawdzenie czy nie wyjdzie poza range tablicy
            int colorIndex = Mathf.Min((int)Mathf.Abs(Random.value * spawnColors.Length), spawnColors.Length - 1);
            //ustawianie koloru w materiale
            tempPillar.renderer.material.color = spawnColors[colorIndex];
            //ukstawianie wysokości i typu kolumny w zależności od wylosowanego typu
            tempPillar.GetComponent<RaisePillar>().height = pillarHeight;
            // With 15 colors and 12 clips, colors 12 to 14 reuse clips 0 to 2. An empty sounds
            // array throws on the modulo.
            tempPillar.GetComponent<RaisePillar>().type = colorIndex % sounds.Length;

            tempPillar.GetComponent<RaisePillar>().generator = this;
            tempPillar.GetComponent<RaisePillar>().raise = true;
            tempPillar.audio.clip = sounds[colorIndex % sounds.Length];
            //zmniejszanie ilości tworzonych kolumn
            doSpawn--;
            // At most one pillar spawns per 0.05 s, so a burst of 20 takes at least 1 s.
            doSpawnTimer = 0;
        }
    }
}
