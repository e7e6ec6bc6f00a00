using UnityEngine;

/// <summary>
/// An allied soldier. It takes its place at the point of the slot the shootergenerator gave it, and
/// loses energy while a zombie attacks it.
/// </summary>
public class SoldierHealth : MonoBehaviour
{
    public float Soldierenergy = 100f;
    // Energy that an attacking zombie takes each second.
    public float damage = 20f;
    public Animator anim;
    public GameObject blood;
    public GameObject sparksGun;
    public GameObject sparks;
    public GameObject SoundShooting;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {
        int slot = shootergenerator.shooterInstance.enemygeneratedforpoint;
        transform.position = shootergenerator.shooterInstance.points[slot].transform.position;
    }

    public void SoldierEnergy()
    {
        Soldierenergy = Soldierenergy - damage * Time.deltaTime;
    }

    public void destroygameobject()
    {
        Destroy(gameObject);
    }
}
