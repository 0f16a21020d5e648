// Stand-in for the mobile ads SDK's script: no ad network, requests and videos are only logged.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;

    void Awake()
    {
        instance = this;
    }

    public void RequestInterstitial()
    {
        Debug.Log("Ads: interstitial requested");
    }

    /// <summary>Shows a rewarded video (it is only logged) and says whether it was watched.</summary>
    public bool ShowRewardedVideo()
    {
        Debug.Log("Ads: rewarded video shown");
        return true;
    }
}
