/*
 * Spawns zombies in waves at its own position. A spawn timer releases one zombie per Timestep, and
 * when a wave's count is used up a 25-second pause starts before the next wave. Before each
 * Instantiate it stores a random path index in enemygeneratedforpoint, which the new zombie reads
 * through the static ZombieInstance in its Start. Waves 1 to 4 draw from their own prefab arrays,
 * and every wave from 5 on draws from zombieswave5.
 */
using UnityEngine;

public class ZombiesGenerator : MonoBehaviour {

    private static ZombiesGenerator Zombieinstance;
    public int enemygeneratedforpoint;
    public float Timestep;
    public float timer;
	public float waveTimer;
    public GameObject[] zombieswave1;
    public GameObject[] zombieswave2;
    public GameObject[] zombieswave3;
     public GameObject[] zombieswave4;
    public GameObject[] zombieswave5;
    public GameObject[] points;
    public int waveNo;
    public int nofZombies = 5;
    public float ZombiesTimer;
    public float ZombiesTimeStep = 10f;
    int zombieTypes = 3;
    public int zombieCounter = 5;
    public static ZombiesGenerator ZombieInstance
    {
        get{
            return Zombieinstance;
        }
    }
    /// <summary>
    /// Set in Awake so the instance exists before any spawned zombie's Start reads it.
    /// </summary>
    void Awake()
    {
        Zombieinstance = this;
    }
    void Start()
    {
        AdsManager.Instance.ShowSmartBannerAtBottom();
        waveNo = 1;
        timer = Timestep;
    }

    /// <summary>
    /// Wave size grows by two per wave: wave 2 has 5 + 2 × 2 = 9 zombies and wave 3 has 11. The
    /// first wave uses zombieCounter's starting value instead.
    /// </summary>
    void UpdateWave()
    {
        waveNo++;
        nofZombies = 5 + waveNo * 2;
        zombieCounter = nofZombies;
        waveTimer = 25f;
    }

    // Update is called once per frame
    void Update()
    {
		// While the pause runs, the spawn timer does not count down.
		if (waveTimer > 0)
        {
            waveTimer -= Time.deltaTime;

        }
       else
        {
        // timer is reset only after it drops below zero, so each interval runs slightly past
        // Timestep.
        if (timer < 0)
        {
            timer = Timestep;
                if(waveNo == 1)
                {
                    // Integer Random.Range leaves out its upper bound, so path indexes 0 to 7 are
                    // drawn. Each zombie reads this in its Start.
                    enemygeneratedforpoint = Random.Range(0, 8);
                    Instantiate(zombieswave1[Random.Range(0,zombieswave1.Length)], transform.position, transform.rotation);
                }
                if (waveNo == 2)
                {
                    enemygeneratedforpoint = Random.Range(0, 8);
                    Instantiate(zombieswave2[Random.Range(0,zombieswave2.Length)], transform.position, transform.rotation);
                }
                if (waveNo == 3)
                {
                    enemygeneratedforpoint = Random.Range(0, 8);
                    Instantiate(zombieswave3[Random.Range(0,zombieswave3.Length)], transform.position, transform.rotation);
                }
                if (waveNo == 4)
                {

                    enemygeneratedforpoint = Random.Range(0, 8);
                    Instantiate(zombieswave4[Random.Range(0,zombieswave4.Length)], transform.position, transform.rotation);
                }
                if (waveNo >= 5)
                {
                    enemygeneratedforpoint = Random.Range(0, 8);
                    Instantiate(zombieswave5[Random.Range(0, zombieswave5.Length)], transform.position, transform.rotation);
                }
            zombieCounter--;
            if (zombieCounter <= 0)
            {
                UpdateWave();
            }
        }
        else
        {
            timer -= Time.deltaTime;
             }
        }
    }
}
