// Stand-in for the Yandex Mobile Ads SDK (YandexMobileAds): Interstitial and RewardedAd answer on later frames; nothing is shown.
using System;
using UnityEngine;
using YandexMobileAds.Base;

namespace YandexMobileAds
{
    // What both ads share: a load answers on a later frame; a show plays its steps one frame after another;
    // after Destroy nothing more is raised.
    internal sealed class YandexAdCore
    {
        private int loadGeneration;
        private bool loaded;
        private bool destroyed;

        internal bool IsLoaded => loaded && !destroyed;

        internal void Load(Action onLoaded, Action<AdFailureEventArgs> onFailed)
        {
            YandexAdsStandIn.LoadsRequested++;
            bool fail = YandexAdsStandIn.FailLoads;
            loaded = false;
            int generation = ++loadGeneration;
            EngineHost.Defer(() =>
            {
                if (destroyed || generation != loadGeneration) return;
                if (fail) { onFailed(new AdFailureEventArgs { Message = "Ad failed to load (stand-in: YandexAdsStandIn.FailLoads)." }); return; }
                loaded = true;
                onLoaded();
            });
        }

        internal void Show(Action<AdFailureEventArgs> onFailedToShow, params Action[] steps)
        {
            YandexAdsStandIn.ShowsRequested++;
            if (!IsLoaded)
            {
                EngineHost.Defer(() =>
                {
                    if (!destroyed) onFailedToShow(new AdFailureEventArgs { Message = "The ad is not ready to be shown." });
                });
                return;
            }
            loaded = false; // an ad shows once
            Step(steps, 0);
        }

        private void Step(Action[] steps, int i)
        {
            if (i >= steps.Length) return;
            EngineHost.Defer(() =>
            {
                if (destroyed) return;
                steps[i]();
                Step(steps, i + 1);
            });
        }

        internal void Destroy() { destroyed = true; loaded = false; }
    }

    public class Interstitial
    {
        private readonly YandexAdCore core = new YandexAdCore();

        public Interstitial(string blockId) { }

        public event EventHandler<EventArgs> OnInterstitialLoaded;
        public event EventHandler<AdFailureEventArgs> OnInterstitialFailedToLoad;
        public event EventHandler<EventArgs> OnInterstitialShown;
        public event EventHandler<EventArgs> OnInterstitialDismissed;
        public event EventHandler<AdFailureEventArgs> OnInterstitialFailedToShow;

        public void LoadAd(AdRequest request)
        {
            core.Load(() => OnInterstitialLoaded?.Invoke(this, EventArgs.Empty), e => OnInterstitialFailedToLoad?.Invoke(this, e));
        }

        public bool IsLoaded() { return core.IsLoaded; }

        public void Show()
        {
            core.Show(e => OnInterstitialFailedToShow?.Invoke(this, e),
                () => OnInterstitialShown?.Invoke(this, EventArgs.Empty),
                () => OnInterstitialDismissed?.Invoke(this, EventArgs.Empty));
        }

        public void Destroy() { core.Destroy(); }
    }

    public class RewardedAd
    {
        private readonly YandexAdCore core = new YandexAdCore();

        public RewardedAd(string blockId) { }

        public event EventHandler<EventArgs> OnRewardedAdLoaded;
        public event EventHandler<AdFailureEventArgs> OnRewardedAdFailedToLoad;
        public event EventHandler<EventArgs> OnRewardedAdShown;
        public event EventHandler<EventArgs> OnRewardedAdDismissed;
        public event EventHandler<AdFailureEventArgs> OnRewardedAdFailedToShow;
        public event EventHandler<Reward> OnRewarded;

        public void LoadAd(AdRequest request)
        {
            core.Load(() => OnRewardedAdLoaded?.Invoke(this, EventArgs.Empty), e => OnRewardedAdFailedToLoad?.Invoke(this, e));
        }

        public bool IsLoaded() { return core.IsLoaded; }

        public void Show()
        {
            core.Show(e => OnRewardedAdFailedToShow?.Invoke(this, e),
                () => OnRewardedAdShown?.Invoke(this, EventArgs.Empty),
                () => OnRewarded?.Invoke(this, new Reward(1, "reward")),
                () => OnRewardedAdDismissed?.Invoke(this, EventArgs.Empty));
        }

        public void Destroy() { core.Destroy(); }
    }
}
