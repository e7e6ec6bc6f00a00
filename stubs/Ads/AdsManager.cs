// Stand-in for the ad service: nothing is shown, each call logs what it would show.
using UnityEngine;

public class AdsManager
{
    static readonly AdsManager instance = new AdsManager();

    public static AdsManager Instance { get { return instance; } }

    public void ShowBannerAtTop() { Debug.Log("ad: banner at top"); }
    public void ShowSmartBannerAtBottom() { Debug.Log("ad: smart banner at bottom"); }
    public void ShowInterstitial() { Debug.Log("ad: interstitial"); }
}
