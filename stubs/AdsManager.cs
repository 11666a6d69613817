// Stand-in for the ad service (not rebuilt): it prints which ad was asked for. The reward video
// answers as a network with no ad to show, so it is never completed; nothing here sets "finished".
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public void callPauseAd() => print("pause ad asked for");
    public void callGameOverAd() => print("game-over ad asked for");
    public void callLevelClearAd() => print("level-clear ad asked for");

    public void callRewardVideoAd()
    {
        print("reward video asked for: no ad to show");
        PlayerPrefs.SetInt("notfinished", 1);
    }
}
