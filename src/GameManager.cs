using UnityEngine;

/// <summary>
/// Holds the screen the game is on. Its first value is the scene's: MENU in the menu, MISSION in the game.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager instance;

    public enum MainStates { MENU, GAME, PAUSE, MISSION, HOWTOPLAY, OPTIONS, RECORD, STORE, WEAPONS, QUIT, GUN1, GUN2, GUN3, GUN4, GAMEOVERKILL, GAMEOVERFILL }

    public MainStates mainstate;

    public static GameManager Instance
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
}
