// Stand-in for the Google Mobile Ads plug-in, an ad network that is not rebuilt here:
// an interstitial ad "loads" at once, prints when it is loaded and shown, and a shown ad is used up.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder { public AdRequest Build() => new(); }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public bool IsLoaded() => loaded;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("ad loaded: " + adUnitId);
        }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("ad shown: " + adUnitId);
        }
    }
}
