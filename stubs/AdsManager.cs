// Stand-in for the ad service's AdsManager, which cannot be had here: each call logs one line and
// shows no ad.
using UnityEngine;

public enum eGameStates { MAINMENU }

public class AdsManager
{
    public static void ShowFlexAndPanel() { Debug.Log("[ads] ShowFlexAndPanel: no ad shown"); }

    public static void HideFlexAndPanel() { Debug.Log("[ads] HideFlexAndPanel"); }

    public static void ShowGameStateAd(eGameStates state) { Debug.Log("[ads] ShowGameStateAd " + state + ": no ad shown"); }
}
