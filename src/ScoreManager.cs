using UnityEngine;

/// <summary>
/// Coins are kept in PlayerPrefs "Totalcoins", so they last from scene to scene; kills count one game.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    private static ScoreManager instance;

    public int totalCoins;
    public int currentKills;

    public static ScoreManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        totalCoins = PlayerPrefs.GetInt("Totalcoins", 0);
        currentKills = 0;
    }

    void Update()
    {
        // GUIManager adds free coins to totalCoins directly, so any change is saved here.
        if (totalCoins != PlayerPrefs.GetInt("Totalcoins", 0))
        {
            PlayerPrefs.SetInt("Totalcoins", totalCoins);
        }
    }

    public void addcoins(int coins)
    {
        totalCoins = totalCoins + coins;
    }

    public void UpdateKills()
    {
        if (currentKills > PlayerPrefs.GetInt("bestkills", 0))
        {
            PlayerPrefs.SetInt("bestkills", currentKills);
        }
    }
}
