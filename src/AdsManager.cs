using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the banner and the full-screen ads. Instance is set in Awake, so other scripts can use it
/// from their Start on.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowBannerAtTopCenter()
    {
        admob.Admob.Instance().showBannerRelative(new admob.AdSize(320, 50), admob.AdPosition.TOP_CENTER, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT");
    }

    public void HideBanner()
    {
        admob.Admob.Instance().removeBanner();
    }

    // An admob interstitial, then a Unity Ads video when one is ready.
    public void ShowUnityAddAndAdmob()
    {
        admob.Admob.Instance().showInterstitial("ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT");
        ShowUnityHeyzappApplovin();
    }

    // Of these networks only Unity Ads is in the project, so this shows a Unity Ads video.
    public void ShowUnityHeyzappApplovin()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }
}
