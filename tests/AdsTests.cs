using System;
using System.Collections;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using YandexMobileAds;

public class AdsTests : EngineTest
{
    private AdvManager adv;
    private GameObject ads;

    public AdsTests()
    {
        MobileAdsStandIn.Reset();
        YandexAdsStandIn.Reset();
        const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
        foreach (Type registry in new[] { typeof(Ads.Interstitials), typeof(Ads.Rewarded) })
            foreach (FieldInfo f in registry.GetFields(flags))
            {
                if (f.GetValue(null) is IList list) list.Clear();
                else if (f.Name.StartsWith("timestamp")) f.SetValue(null, -1000f);
                else if (f.FieldType == typeof(Coroutine)) f.SetValue(null, null);
            }
        typeof(Ads).GetProperty("Instatnce", flags).SetValue(null, null);
        Ads.AdMobInitialized = false;
        AdvManager.IsShowInterstitial = false;
        CarefulAdmobIniter.state = CarefulAdmobIniter.InitState.NotStarted;
        AdMobController.state = AdMobController.InitState.NotStarted;
    }

    private void BuildScene(bool providers = true)
    {
        EngineHost.Build(() =>
        {
            GameObject app = new GameObject("App");
            adv = app.AddComponent<AdvManager>();
            app.AddComponent<AudioSource>();
            app.AddComponent<AudioManager>();
            ads = new GameObject("Ads");
            ads.AddComponent<CarefulAdmobIniter>();
            if (!providers) return;
            ads.AddComponent<Ads>();
            ads.AddComponent<Interstitial_Yandex>();
            ads.AddComponent<Interstitial_AdMob>();
            ads.AddComponent<Rewarded_Yandex>();
            ads.AddComponent<Rewarded_AdMob>();
        });
    }

    private static Ads.LoadingStatus Status<T>() where T : MonoBehaviour => ((dynamic)UnityEngine.Object.FindObjectOfType<T>()).LoadingStatus;

    [Fact]
    public void Providers_load_by_priority_the_AdMob_interstitial_shows_first_and_reloads_after_closing()
    {
        BuildScene();
        EngineHost.RunSeconds(31);
        Assert.True(Ads.AdMobInitialized);
        Assert.Equal(Ads.LoadingStatus.Loaded, Status<Interstitial_Yandex>());
        Assert.Equal(Ads.LoadingStatus.Loaded, Status<Interstitial_AdMob>());
        Assert.True(Ads.Rewarded.Loaded);
        int googleLoads = MobileAdsStandIn.LoadsRequested, yandexLoads = YandexAdsStandIn.LoadsRequested;

        adv.ShowInterstitial();
        EngineHost.RunFrames(2);
        Assert.True(adv.GetComponent<AudioSource>().mute);
        EngineHost.RunSeconds(1);
        Assert.Equal((1, 0), (MobileAdsStandIn.ShowsRequested, YandexAdsStandIn.ShowsRequested));
        Assert.False(adv.GetComponent<AudioSource>().mute);
        Assert.Equal(Ads.LoadingStatus.Loaded, Status<Interstitial_AdMob>());
        Assert.Equal(googleLoads + 1, MobileAdsStandIn.LoadsRequested);

        EngineHost.RunSeconds(90);
        Assert.Equal(yandexLoads + 1, YandexAdsStandIn.LoadsRequested);
        Assert.Equal(googleLoads + 1, MobileAdsStandIn.LoadsRequested);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void A_failed_AdMob_load_falls_back_to_Yandex_and_is_loaded_again()
    {
        MobileAdsStandIn.FailLoads = true;
        BuildScene();
        EngineHost.RunSeconds(31);
        Assert.Equal(Ads.LoadingStatus.NotLoaded, Status<Interstitial_AdMob>());

        adv.ShowInterstitial();
        EngineHost.RunSeconds(1);
        Assert.Equal((0, 1), (MobileAdsStandIn.ShowsRequested, YandexAdsStandIn.ShowsRequested));

        MobileAdsStandIn.FailLoads = false;
        EngineHost.RunSeconds(120);
        Assert.Equal(Ads.LoadingStatus.Loaded, Status<Interstitial_AdMob>());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void Interstitials_wait_for_the_clicks_the_puzzles_block_the_showing_ad_and_the_shown_recently_windows()
    {
        BuildScene();
        EngineHost.SetField(adv, "clickCounterForAdv", 2);
        DisablingAdsInPuzzles disabling = ads.AddComponent<DisablingAdsInPuzzles>();
        EnablingAdsAfterPuzzles enabling = ads.AddComponent<EnablingAdsAfterPuzzles>();
        disabling.OnPress += () => adv.blockCounter = true;
        enabling.OnPress += () => adv.blockCounter = false;
        EngineHost.RunSeconds(31);

        disabling.OnPointerDown(new PointerEventData());
        adv.ShowInterstitial();
        adv.ShowInterstitial();
        enabling.OnPointerDown(new PointerEventData());
        adv.ShowInterstitial();
        EngineHost.RunSeconds(1);
        Assert.Equal(0, MobileAdsStandIn.ShowsRequested);

        adv.ShowInterstitial();
        adv.ShowInterstitial();
        adv.ShowInterstitial();
        EngineHost.RunSeconds(1);
        Assert.Equal(1, MobileAdsStandIn.ShowsRequested + YandexAdsStandIn.ShowsRequested);
        Assert.True(Ads.Interstitials.IsShowning);
        Assert.True(Ads.Interstitials.IsShowned(10));
        EngineHost.RunSeconds(29);
        Assert.False(Ads.Interstitials.IsShowned(10));
        Assert.True(Ads.Interstitials.IsShowned());
        EngineHost.RunSeconds(1);
        Assert.False(Ads.Interstitials.IsShowned());

        adv.ShowInterstitial();
        adv.ShowInterstitial();
        EngineHost.RunSeconds(1);
        Assert.Equal(1, MobileAdsStandIn.ShowsRequested + YandexAdsStandIn.ShowsRequested);
        EngineHost.RunSeconds(90);
        adv.ShowInterstitial();
        adv.ShowInterstitial();
        EngineHost.RunSeconds(1);
        Assert.Equal(2, MobileAdsStandIn.ShowsRequested + YandexAdsStandIn.ShowsRequested);

        adv.DisableAds();
        EngineHost.RunSeconds(121);
        adv.Initialize(null);
        adv.ShowInterstitial();
        adv.ShowInterstitial();
        EngineHost.RunSeconds(1);
        Assert.Equal(2, MobileAdsStandIn.ShowsRequested + YandexAdsStandIn.ShowsRequested);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void The_ads_button_waits_with_its_panel_and_hands_on_the_reward(bool online)
    {
        BuildScene();
        AdsButton button = null;
        EngineHost.Build(() =>
        {
            button = new GameObject("AdsButton", typeof(RectTransform), typeof(Button)).AddComponent<AdsButton>();
            button.waitPanel = new GameObject("Wait");
            button.noEnternetPanel = new GameObject("NoInternet");
            button.waitPanel.SetActive(false);
            button.noEnternetPanel.SetActive(false);
            button.waitProgressBar = new GameObject("Bar").AddComponent<Image>();
            button.onRewardEvent = new UnityEvent();
        });
        int coins = 0, rewards = 0;
        adv.OnAdvCoinsReceived += c => coins = c;
        button.onRewardEvent.AddListener(() => rewards++);
        EngineHost.RunSeconds(1);
        if (!online) EngineHost.Reachability = NetworkReachability.NotReachable;

        button.ShowAd();
        EngineHost.RunSeconds(1);
        Assert.Equal((20, 1), (coins, rewards));
        Assert.Equal((online, !online), (button.waitPanel.activeSelf, button.noEnternetPanel.activeSelf));
        EngineHost.RunSeconds(20);
        Assert.False(button.waitPanel.activeSelf || button.noEnternetPanel.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void A_hammer_out_of_uses_shows_the_Yandex_rewarded_video_when_AdMob_fails_and_pays()
    {
        MobileAdsStandIn.FailLoads = true;
        BuildScene();
        EngineHost.RunSeconds(31);
        int coins = 0, events = 0;
        adv.OnAdvCoinsReceived += c => coins = c;
        adv.RewardedAdEvent += () => events++;

        EngineHost.Build(() => new GameObject("Hammer").AddComponent<HammerUsageController>());
        EngineHost.RunSeconds(1);
        Assert.Equal((20, 1, 1), (coins, events, YandexAdsStandIn.ShowsRequested));
        Assert.Empty(EngineHost.Exceptions);
    }
}
