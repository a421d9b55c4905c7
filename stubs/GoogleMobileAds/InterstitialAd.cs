// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api). No ad network is reached: a
// requested interstitial is loaded at once, and showing it only writes to the engine's log.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        private bool mLoaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            mLoaded = true;
        }

        public bool IsLoaded()
        {
            return mLoaded;
        }

        public void Show()
        {
            UnityEngine.Engine.Log.WriteLine("ad interstitial shown");
            mLoaded = false;
        }
    }
}
