/*
 * Wraps a Yandex Mobile Ads interstitial behind IInterstitial and registers it in
 * Ads.Interstitials. Load builds a fresh ad and reports the SDK's loaded or failed event through
 * onLoaded. Show accepts only a loaded, idle ad while ads are enabled, notifies AdvManager, and
 * calls the SDK one frame later. Dismissal or show failure resets LoadingStatus to NotLoaded, so
 * each show needs a new Load.
 */
using System;
using System.Collections;
using static Ads;
using UnityEngine;
using YandexMobileAds;
using YandexMobileAds.Base;

public class Interstitial_Yandex : MonoBehaviour, IInterstitial
{
	private Coroutine showCoroutine;

	private YandexMobileAds.Interstitial interstitial;

	private Action<bool> onLoaded;

	private Action<bool> onShown;

	public int Priority => (int)PluginsByOrder.Yandex;

	public string Name => "Yandex";

	[SerializeField]
	private string blockId = "demo-interstitial-yandex";

	public bool Initialized { get; private set; }

	public LoadingStatus LoadingStatus { get; private set; }

	public bool IsShowning { get; private set; }

	private void Start()
	{
		// Keeps the object across scene loads, registers it, and marks it initialized with no
		// callback.
		DontDestroyOnLoad(gameObject);
		Interstitials.Add(this);
		Initialize(null);
	}

	private void OnDestroy()
	{
		Interstitials.Remove(this);
		onLoaded = null;
		onShown = null;
		DestroyAd();

		// Stops a pending show so interstitial.Show is not reached after DestroyAd has nulled the
		// ad.
		if (showCoroutine != null) StopCoroutine(showCoroutine);
	}

	public void Initialize(Action<bool> onComplete)
	{
		Initialized = true;
		Invoke(ref onComplete, true);
	}

	public void Load(Action<bool> onComplete)
	{
		onLoaded = onComplete;

		LoadingStatus = LoadingStatus.Loading;
		CreateAd();
	}

	private void CreateAd()
	{
		// Unsubscribes and destroys any previous ad so its events cannot reach this load's
		// callback.
		DestroyAd();

		interstitial = new YandexMobileAds.Interstitial(blockId);
		interstitial.OnInterstitialLoaded += HandleInterstitialLoaded;
		interstitial.OnInterstitialFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnInterstitialFailedToShow += HandleInterstitialFailedToShow;
		interstitial.OnInterstitialDismissed += HandleInterstitialDismissed;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void Show(Action<bool> onComplete)
	{
		// A rejected call gets false at once and leaves onShown and the state untouched.
		if (AdvManager.instance.isAdvDisabled || LoadingStatus != LoadingStatus.Loaded || IsShowning)
		{
			Invoke(ref onComplete, false);
			return;
		}

		onShown = onComplete;
		IsShowning = true;
		AdvManager.OnAdShowing();
		showCoroutine = StartCoroutine(ShowCoroutine());
	}

	private IEnumerator ShowCoroutine()
	{
		AdvManager.IsShowInterstitial = true;
		// Waits one frame after setting the AdvManager flag before calling the SDK.
		yield return null;
		interstitial.Show();
	}

	private void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		LoadingStatus = LoadingStatus.Loaded;
		Invoke(ref onLoaded, true);
	}

	private void HandleInterstitialFailedToLoad(object sender, AdFailureEventArgs args)
	{
		Debug.LogError("Interstitial_Yandex: failed to load: " + args.Message);

		LoadingStatus = LoadingStatus.NotLoaded;
		Invoke(ref onLoaded, false);
	}

	private void HandleInterstitialFailedToShow(object sender, AdFailureEventArgs e)
	{
		Debug.LogError("Interstitial_Yandex: failed to show: " + e.Message);

		IsShowning = false;
		LoadingStatus = LoadingStatus.NotLoaded;
		Invoke(ref onShown, false);
		AdvManager.OnAdHidden();
	}

	private void HandleInterstitialDismissed(object sender, EventArgs args)
	{
		// The callback runs while IsShowning is still true and before AdvManager.OnAdHidden.
		Invoke(ref onShown, true);

		IsShowning = false;
		LoadingStatus = LoadingStatus.NotLoaded;
		AdvManager.OnAdHidden();
	}

	private void DestroyAd()
	{
		if (interstitial == null) return;

		UnsubscribeFromAd();
		interstitial.Destroy();
		interstitial = null;
	}

	private void UnsubscribeFromAd()
	{
		interstitial.OnInterstitialLoaded -= HandleInterstitialLoaded;
		interstitial.OnInterstitialFailedToLoad -= HandleInterstitialFailedToLoad;
		interstitial.OnInterstitialFailedToShow -= HandleInterstitialFailedToShow;
		interstitial.OnInterstitialDismissed -= HandleInterstitialDismissed;
	}

	/// <summary>
	/// Clears the field before invoking, so each callback fires at most once and can store a new
	/// one, for example by starting another Load, without it being wiped.
	/// </summary>
	private void Invoke(ref Action<bool> action, bool result)
	{
		var actionCopy = action;
		action = null;

		actionCopy?.Invoke(result);
	}
}
