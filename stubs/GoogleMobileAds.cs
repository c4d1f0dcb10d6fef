// Plain stand-in for the AdMob plug-in, not the plug-in: no network and no real ads. Loading an ad
// succeeds at once; what is shown is kept in AdHost.onScreen and reported as an engine line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class AdHost
    {
        public static readonly List<string> onScreen = new List<string>();

        internal static void Put(string ad, bool shown)
        {
            if (shown) onScreen.Add(ad); else onScreen.Remove(ad);
            Engine.Report((shown ? "ad shown: " : "ad off screen: ") + ad);
        }
    }

    public enum AdSize { SmartBanner }
    public enum AdPosition { Top }
    public enum Gender { Male }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class AdRequest
    {
        readonly List<string> targeting = new List<string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            Builder Add(string what) { request.targeting.Add(what); return this; }
            public Builder AddKeyword(string keyword) => Add("keyword " + keyword);
            public Builder SetGender(Gender gender) => Add("gender " + gender);
            public Builder SetBirthday(DateTime birthday) => Add("birthday " + birthday.ToString("yyyy-MM-dd"));
            public Builder TagForChildDirectedTreatment(bool tag) => Add("child-directed " + tag);
            public Builder AddExtra(string key, string value) => Add(key + " " + value);
            public AdRequest Build() => request;
        }

        public override string ToString() => string.Join(", ", targeting);
    }

    /// <summary>Events and loading shared by the banner and the interstitial.</summary>
    public abstract class Ad
    {
        readonly string description;
        bool loaded;
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        protected Ad(string description) { this.description = description; }

        /// <summary>
        /// Unlike the AdMob plug-in, which loads over the network and raises AdLoaded or
        /// AdFailedToLoad some time later, this stub raises AdLoaded at once inside LoadAd and
        /// never raises AdFailedToLoad.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Engine.Report("ad loaded: " + description + " [" + request + "]");
            loaded = true;
            AdLoaded?.Invoke(this, EventArgs.Empty);
            if (this is BannerView) AdHost.Put(description, true);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            AdHost.Put(description, true);
            AdOpened?.Invoke(this, EventArgs.Empty);
        }

        public void Hide() => AdHost.Put(description, false);

        public void Destroy()
        {
            loaded = false;
            AdHost.Put(description, false);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner " + adUnitId + " " + adSize + " " + position) { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base("interstitial " + adUnitId) { }
    }
}
