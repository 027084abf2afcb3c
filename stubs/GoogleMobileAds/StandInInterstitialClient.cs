// Stand-in for the ad network's interstitial client (an ad service is not rebuilt): an ad fills at
// once when loaded, opens when shown, and is dropped when destroyed. It calls no network.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class StandInInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        readonly IAdListener listener;
        string adUnitId;
        bool loaded;

        public StandInInterstitialClient(IAdListener listener) { this.listener = listener; }

        public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (adUnitId == null)
            {
                listener.FireAdFailedToLoad("No ad unit");
                return;
            }
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded() { return loaded; }

        public void ShowInterstitial()
        {
            if (!loaded) return;
            loaded = false;
            listener.FireAdOpened();
        }

        public void DestroyInterstitial() { loaded = false; }
    }
}
