// Stand-in for the cross-promotion service: nothing is shown, the call logs what it would hide.
using UnityEngine;

public static class CrossMarket
{
    public static void Hide() { Debug.Log("cross-promotion: hidden"); }
}
