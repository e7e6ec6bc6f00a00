using UnityEngine;

public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;

    // s1[0] is the button click; ZombiesAI plays s1[12] at the fence and s1[13] at a soldier.
    public AudioSource[] s1;

    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void onButtonClick()
    {
        s1[0].Play();
    }
}
