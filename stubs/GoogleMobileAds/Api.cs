// Stand-in for the Google Mobile Ads plug-in's API classes, as CallingAds calls them. The ad
// network itself is the plain stand-in client in StandInInterstitialClient.cs.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public string Name { get; private set; }
        public AdSize(string name) { Name = name; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        internal readonly List<string> testDevices = new List<string>(), keywords = new List<string>();
        internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        internal Gender gender;
        internal DateTime? birthday;
        internal bool? childDirected;

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId) { request.testDevices.Add(deviceId); return this; }
            public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
            public Builder SetGender(Gender gender) { request.gender = gender; return this; }
            public Builder SetBirthday(DateTime birthday) { request.birthday = birthday; return this; }
            public Builder TagForChildDirectedTreatment(bool value) { request.childDirected = value; return this; }
            public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
            /// <summary>
            /// Two Build calls give the same request, and later builder calls change it, unlike the
            /// plug-in, whose Build makes a new AdRequest each time.
            /// </summary>
            public AdRequest Build() { return request; }
        }
    }

    public class InterstitialAd : IAdListener
    {
        readonly IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            client = new StandInInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public bool IsLoaded() { return client.IsLoaded(); }
        public void Show() { client.ShowInterstitial(); }
        public void Destroy() { client.DestroyInterstitial(); }

        void IAdListener.FireAdLoaded() { AdLoaded?.Invoke(this, EventArgs.Empty); }
        void IAdListener.FireAdFailedToLoad(string message) { AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message }); }
        void IAdListener.FireAdOpened() { AdOpened?.Invoke(this, EventArgs.Empty); }
        void IAdListener.FireAdClosing() { AdClosing?.Invoke(this, EventArgs.Empty); }
        void IAdListener.FireAdClosed() { AdClosed?.Invoke(this, EventArgs.Empty); }
        void IAdListener.FireAdLeftApplication() { AdLeftApplication?.Invoke(this, EventArgs.Empty); }
    }
}
