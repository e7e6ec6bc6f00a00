using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The barrier's energy. Each zombie at the fence lowers it every frame; at zero the zombies have invaded.
/// </summary>
public class BarrierHealth : MonoBehaviour
{
    private static BarrierHealth barrierHealthInstance;

    public float energy = 100f;
    // Energy that one zombie at the fence takes each second.
    public float damage = 0.5f;
    private bool invaded;

    public static BarrierHealth BarrierHealthInstance
    {
        get
        {
            return barrierHealthInstance;
        }
    }

    void Awake()
    {
        barrierHealthInstance = this;
    }

    public void BarrierEnergy()
    {
        energy = energy - damage * Time.deltaTime;
        GUIManager.Instance.healthSlider.GetComponent<Slider>().value = energy;
        if (energy <= 0f && !invaded)
        {
            invaded = true;
            GUIManager.Instance.what = 1;
            GUIManager.Instance.GameOver();
        }
    }

    public void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "shooterbodyhit")
        {
            // The body collider sits three levels below the object that carries ZombiesAI.
            coll.gameObject.transform.parent.parent.parent.GetComponent<ZombiesAI>().ZombieAttackFence();
        }
    }
}
