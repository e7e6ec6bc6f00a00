/*
 * Spawns a bomber prefab at its own position about every Timestep seconds, starting one Timestep
 * after Start, and shows the GUI's watchbomber object each time.
 */
using UnityEngine;

public class bombergenerator : MonoBehaviour
{

   
    public float Timestep;
    public float timer;
    public GameObject bomber;

    // Use this for initialization
    void Start()
    {
       
        timer = Timestep;
    }

   

    // Update is called once per frame
    void Update()
    {

        if (timer < 0)
        {

            timer = Timestep;
           
                Instantiate(bomber, transform.position, transform.rotation);
            GUIManager.Instance.watchbomber.SetActive(true);


        } 
        else
        {
            timer -= Time.deltaTime;
        }


    }

}
