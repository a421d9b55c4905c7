using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps one interstitial loaded; CSceneMain.GameOver shows it every third game over.
/// </summary>
public class AdMobManager : MonoBehaviour
{
    public string mAdUnitId;

    private InterstitialAd mInterstitial;

    void Start()
    {
        LoadInterstitialAd();
    }

    public void ShowInterstitialAd()
    {
        if (mInterstitial.IsLoaded())
        {
            mInterstitial.Show();
        }
        LoadInterstitialAd();
    }

    private void LoadInterstitialAd()
    {
        mInterstitial = new InterstitialAd(mAdUnitId);
        mInterstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
