/*
 * Drives one zombie. In Start it copies a waypoint path chosen by the spawn index that the zombie
 * generator published. Each frame it drains energy, then walks the waypoints, chases and attacks a
 * nearby soldier, or attacks the barrier. The public hit methods bodyhit and headshot take energy
 * and pay coins, and Update kills the zombie once energy reaches zero. Two flags steer Update:
 * move goes false after ZombieAttackFence, and move1 goes false when a soldier is reached. A third
 * flag, check, set by a trigger, starts a soldier scan whose result is held in targetSoldier.
 */
using UnityEngine;
using ChartboostSDK;
public class ZombiesAI : MonoBehaviour
{
    
    
    public float timer = 3f;
    public float gravity = 3f;
    Animator anim;


    private float shootingtimer;
    public GameObject blood;
    public float shootingtimestep;

	public float speed;
    public GameObject[] points;
    public GameObject[] path1;
    public GameObject[] path2;
    public GameObject[] path3;
    public GameObject[] path4;
    public GameObject[] path5;
    public GameObject player;
    public GameObject SoundShooting;

	/// <summary>
	/// Index into points of the waypoint being walked to; it advances within 0.25 units of that
	/// waypoint and stays on the last one.
	/// </summary>
	public int currPt;
    private int firestates;
    private bool isshooting;
    private bool isDead;
    public int enemygeneratedforpoint=0;
    /// <summary>
    /// Health pool; Update also drains it a little every frame, so a zombie dies in time even if it
    /// is never shot.
    /// </summary>
    public float energy;
    public bool changestate = false;
    public bool changestate1 = false;
    public bool move1 = true;
    public bool move = true;
    public bool check = false;
    public GameObject left;
    public GameObject right;
    public bool movetowardsSoilder = false;
    private float dis;
    private float dis1;
    public GameObject barrier;
    private SoldierHealth targetSoldier;

    // Use this for initialization
    void Start()
    {
        check = false;
        movetowardsSoilder = false;
        enemygeneratedforpoint = ZombiesGenerator.ZombieInstance.enemygeneratedforpoint;
        // Spawn indexes 0 to 4 take path1 to path5, and 5, 6 and 7 reuse path5, path4 and path3;
        // any other value leaves points unchanged. Each branch copies into a new array, so
        // assigning entries of points later does not touch the path arrays.
        if (enemygeneratedforpoint == 0)
        {
            points = new GameObject[path1.Length];
            for (int i = 0; i < path1.Length; i++)
            {
                points[i] = path1[i];
            }

        }
        else if (enemygeneratedforpoint == 1)
        {
            points = new GameObject[path2.Length];
            for (int i = 0; i < path2.Length; i++)
            {
                points[i] = path2[i];
            }
        }
        else if (enemygeneratedforpoint == 2)
        {
            points = new GameObject[path3.Length];
            for (int i = 0; i < path3.Length; i++)
            {
                points[i] = path3[i];
            }
        }
        else if (enemygeneratedforpoint == 3)
        {
            points = new GameObject[path4.Length];
            for (int i = 0; i < path4.Length; i++)
            {
                points[i] = path4[i];
            }
        }
        else if (enemygeneratedforpoint == 4)
        {
            points = new GameObject[path5.Length];
            for (int i = 0; i < path5.Length; i++)
            {
                points[i] = path5[i];
            }
        }
        else if (enemygeneratedforpoint == 5)
        {
            points = new GameObject[path5.Length];
            for (int i = 0; i < path5.Length; i++)
            {
                points[i] = path5[i];
            }
        }
        else if (enemygeneratedforpoint == 6)
        {
            points = new GameObject[path4.Length];
            for (int i = 0; i < path4.Length; i++)
            {
                points[i] = path4[i];
            }
        }
        else if (enemygeneratedforpoint == 7)
        {
            points = new GameObject[path3.Length];
            for (int i = 0; i < path3.Length; i++)
            {
                points[i] = path3[i];
            }
        }



        anim = GetComponent<Animator>();
    }


    /// <summary>
    /// Every branch takes 50 energy, sets ZombieAnim to 1 and schedules StateChange 1.1 s later to
    /// put it back to 0; only the log text differs. Example: at 80 energy a hit leaves 30 and pays
    /// nothing, and the next hit leaves -20 and pays 10 coins.
    /// </summary>
    public void bodyhit()
    {
        if (energy <= 200f)
        {
            energy = energy - 50f;
            Debug.Log("first hit");
            anim.SetInteger("ZombieAnim", 1);
            Invoke("StateChange", 1.1f);
        }
        else if (energy <= 100)
        {
            energy = energy - 50f;
            Debug.Log("first hit");
            anim.SetInteger("ZombieAnim", 1);
            Invoke("StateChange", 1.1f);
        }
        else
        {
            energy = energy - 50f;
            anim.SetInteger("ZombieAnim", 1);
            Debug.Log("second hit");
            Invoke("StateChange", 1.1f);
        }
        // This runs after the subtraction, so only the shot that takes energy from above zero to zero
        // or below pays the 10 coins.
        if (energy <= 0f && energy + 50f > 0f)
        {
            ScoreManager.Instance.addcoins(10);
        }

    }

    public void StateChange()
    {
        anim.SetInteger("ZombieAnim", 0);
    }


    /// <summary>
    /// Sets move false, so while move1 is still true Update stops walking and takes the barrier
    /// branch, calling BarrierEnergy every frame.
    /// </summary>
    public void ZombieAttackFence()
    {
        anim.SetInteger("ZombieAnim", 4);
        move = false;
        SoundManager.Instance.s1[12].Play();
    }

    /// <summary>
    /// Sets move1 false, which sends Update into the soldier-attack branch; that branch reads
    /// targetSoldier, so a soldier must already have been found by the scan.
    /// </summary>
    public void ZombieAttackSoldier()
    {
        anim.SetInteger("ZombieAnim", 4);
        move1 = false;
        SoundManager.Instance.s1[13].Play();
    }

    /// <summary>
    /// A headshot takes 200 energy and pays 25 coins while the zombie lives, however much energy is
    /// left. The headshot banner is hidden after 1 second.
    /// </summary>
    public void headshot()
    {
        energy = energy - 200f;
        anim.SetInteger("ZombieAnim", 3);
        if (energy + 200f > 0f)
        {
            ScoreManager.Instance.addcoins(25);
        }
        GUIManager.Instance.headshot.SetActive(true);
        Invoke("headshotOFF", 1f);
        
    }
    public void headshotOFF()
    {
        
        GUIManager.Instance.headshot.SetActive(false);
    }
  
    public void Fire()
    {
        
        
    }

    public void Fall()
    {

    }

    public void Idle()
    {
        
    }

    public void Walk()
    {
       
    }



    /// <summary>
    /// Setting isDead stops all movement and targeting in Update. The object is removed
    /// 2 seconds later.
    /// </summary>
    public void dead()
    {
        isDead = true;
        anim.SetInteger("ZombieAnim", 3);
        blood.SetActive(true);
       Invoke("destroy",2f);
        
    }
    void BulletPos()
    {
       
    }

    public void alertenemy()
    {
    }
    /// <summary>
    /// Turning off this component stops Update and with it all movement and attacks; OnDisable then
    /// logs.
    /// </summary>
    public void disablescript()
    {
        transform.gameObject.GetComponent<ZombiesAI>().enabled = false;
    }

    /// <summary>
    /// Removal goes through the destroyParentObject found on this object or a parent; dead reaches
    /// it by Invoke after 2 seconds.
    /// </summary>
    public void destroy()
    {
        transform.GetComponentInParent<destroyParentObject>().destoryGameObject();
    }

    private void OnDisable()
    {
        Debug.Log("disabled called ");
    }

    // Update is called once per frame
    void Update()
    {

        // Energy drains per frame, not per second, so the rate follows the frame rate, and objects
        // named Zombie4, Zombie6, Zombie10 and Zombie11 drain faster. Example: Zombie11 loses 0.21
        // per frame, about 12.6 per second at 60 frames per second.
        energy = energy - 0.01f;
        if (gameObject.name == "Zombie4")
        {
            energy = energy - 0.05f;
        }
        if (gameObject.name == "Zombie6")
        {
            energy = energy - 0.05f;
        }
        if (gameObject.name == "Zombie10")
        {
            energy = energy - 0.1f;
        }
        if (gameObject.name == "Zombie11")
        {
            energy = energy - 0.2f;
        }
        if (energy <= 0f)
        {
            dead();

        }


        if (isDead) { return;}

        // ZombiesAttackTrigger sets check. The scan takes the first living object tagged "shooters"
        // within 5 units.
        if (check)
        {
            // A soldier at exactly zero energy still qualifies. Setting i to the length ends the
            // loop at the first match; with no match check stays true and the scan repeats next
            // frame.
            GameObject[] sold = GameObject.FindGameObjectsWithTag("shooters");
            for (int i = 0; i < sold.Length; i++)
            {
                dis = Vector3.Distance(sold[i].transform.position, gameObject.transform.position);
                if (dis < 5f && sold[i].GetComponent<SoldierHealth>().Soldierenergy >= 0f)
                {
                    check = false;
                    targetSoldier = sold[i].GetComponent<SoldierHealth>();
                    i = sold.Length;
                    movetowardsSoilder = true;
                }
            }
        }
        else
        {
            // Unity's == null is also true for a destroyed component, so once the target is gone
            // and move is still true the zombie goes back to walking.
            if (targetSoldier == null)
            {

                if (move)
                {
                    move1 = true;
                    movetowardsSoilder = false;
                }
            }
        }
        // Chasing takes precedence over every branch below. Within 1.5 units the zombie stops,
        // starts animation state 4, turns the soldier to face it and hands over to the !move1
        // branch.
        if (movetowardsSoilder)
        {
            transform.LookAt(targetSoldier.transform.position);
            transform.position = Vector3.MoveTowards(transform.position, targetSoldier.transform.position, speed * Time.deltaTime);
            dis1 = Vector3.Distance(targetSoldier.transform.position, gameObject.transform.position);
            if (dis1 <= 1.5)
            {
                 anim.SetInteger("ZombieAnim", 4);
                 move1 = false;
                targetSoldier.transform.LookAt(gameObject.transform.position);
                movetowardsSoilder = false;
            }
        }
        else if (move && move1)
        {
            anim.SetInteger("ZombieAnim", 0);
            transform.LookAt(points[currPt].transform.position);
            transform.position = Vector3.MoveTowards(transform.position, points[currPt].transform.position, speed * Time.deltaTime);
        }
        else if (!move1)
        {
            // A soldier below zero energy gets its death effects and destroygameobject invoked
            // after 1 second, and setting check restarts the scan; otherwise SoldierEnergy is
            // called on it every frame.
            if (targetSoldier.Soldierenergy < 0f)
            {
                check = true;
                move1 = true;
                targetSoldier.anim.SetInteger("EnemState", 4);
                targetSoldier.Invoke("destroygameobject", 1f);
                targetSoldier.blood.SetActive(true);
                targetSoldier.sparksGun.SetActive(false);
                targetSoldier.sparks.SetActive(false);
                targetSoldier.SoundShooting.SetActive(false);

            }
            else
            {
                targetSoldier.SoldierEnergy();
            }

        }
        else if (!move)
        {
            anim.SetInteger("ZombieAnim", 4);
            BarrierHealth.BarrierHealthInstance.BarrierEnergy();
        }



         // The advance check also runs while chasing or attacking, measured from wherever the
         // zombie stands. Example: with 4 points currPt stops at 3.
         if (Vector3.Distance(transform.position, points[currPt].transform.position) < 0.25f)
        {
            if (currPt < points.Length-1)
            {
                currPt++;
            }
            else
            {
                return;
            }
        }
    }
 }
