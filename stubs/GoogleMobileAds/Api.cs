// Stand-in for the Google Mobile Ads plugin. There is no ad network here: a request fills at once
// with a blank ad, and showing one writes a line to the player's log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("Mobile Ads started for " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs
    {
    }

    public enum AdSize { Banner }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        readonly AdPosition position;
        bool loaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }

        public void LoadAd(AdRequest request) => loaded = true;

        public void Show()
        {
            if (loaded)
                Debug.Log("Banner shown at " + position);
        }
    }

    /// <summary>
    /// The one rewarded video of the app: Show uses up the loaded ad, rewards, then closes.
    /// </summary>
    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId) => loaded = true;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
