/*
 * Steps the Animator's EnemState through 0 to 5 and back to 0, one step each time Timestep
 * elapses. state is sent before it is incremented, so the first value set is 0.
 */
using UnityEngine;

public class shooter_enemy_AI : MonoBehaviour
{

    Animator anim;

    public float Timestep;
    public float timer;

    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        
        timer = Timestep;
    }

    int state;

    // Update is called once per frame
    void Update()
    {

        if (timer < 0)
        {
            timer = Timestep;
            anim.SetInteger("EnemState", state);
            state++;

            if(state==6)
            {
                state = 0;
            }
        }
        timer -= Time.deltaTime;
    }
}
