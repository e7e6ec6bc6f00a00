/*
 * Spawns shooters into eight slots. Each tick claims the first false entry of pointindicator,
 * publishes its index in enemygeneratedforpoint and instantiates one shooter; when all entries are
 * true the tick spawns nothing.
 */
using UnityEngine;

public class shootergenerator : MonoBehaviour {

    private static shootergenerator shooterinstance;
    public int enemygeneratedforpoint;
    public float Timestep;
    public float timer;
    public GameObject shooter;
    public GameObject[] points;
    public bool[] pointindicator = new bool[8];

    public static shootergenerator shooterInstance
    {
        get
        {
            return shooterinstance;
        }
    }

    void Awake()
    {
        shooterinstance = this;
    }

    // Use this for initialization
    void Start ()
    {
        timer = Timestep;
        for (int i = 0; i < pointindicator.Length; i++)
        {
            pointindicator[i] = false;
        }



    }

   
    private int counter;
    private int max = 5;
	// Update is called once per frame
	void Update () {
		if (timer<0)
        {
            // The tick after max spawns waits twice as long and raises max by 5. With max at 5 the
            // sixth tick gets a doubled wait, and the next doubling comes ten spawns later.
            if (counter==max)
            {
                max = max + 5;
                counter = 0;
                timer = 2 * Timestep;
            }
            else
            {
                timer = Timestep;
            }
            for (int i = 0; i < pointindicator.Length; i++)
            {
                if(pointindicator[i] == false)
                {
                    pointindicator[i] = true;
                    enemygeneratedforpoint = i;
                    Instantiate(shooter, transform.position, transform.rotation);
                    counter++;
                    break;
                }
            }
        }
        else
        {

            timer -= Time.deltaTime;
        }

	}
}
