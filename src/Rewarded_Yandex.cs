/*
 * Wraps a Yandex Mobile Ads rewarded ad behind IRewarded. Load creates a new ad and reports the
 * SDK's loaded or failed event through onLoaded. Show stores the completion and reward callbacks
 * and calls the SDK one frame later. The SDK's reward event fires onRewarded apart from the
 * dismissal that reports onShown. Dismissal resets LoadingStatus to NotLoaded, so each show needs
 * a new Load, and stored callbacks are cleared as they fire.
 */
using System;
using System.Collections;
using static Ads;
using UnityEngine;
using YandexMobileAds;
using YandexMobileAds.Base;

public class Rewarded_Yandex : MonoBehaviour, IRewarded
{
	private Coroutine showCoroutine;

	private RewardedAd rewardedAd;

	private Action onRewarded;

	private Action<bool> onLoaded;

	private Action<bool> onShown;

	public int Priority => (int)PluginsByOrder.Yandex;

	public string Name => "Yandex";

	[SerializeField]
	private string blockId = "demo-rewarded-yandex";

	public bool Initialized { get; private set; }

	public LoadingStatus LoadingStatus { get; private set; }

	public bool IsShowning { get; private set; }

	private void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	private void OnDestroy()
	{
		Rewarded.Remove(this);
		onLoaded = null;
		onShown = null;
		onRewarded = null;
		DestroyAd();

		// Stops a pending show so rewardedAd.Show is not reached after the ad is destroyed.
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
		// Destroying the previous ad first detaches its handlers, so its events cannot reach this
		// load's callback.
		DestroyAd();

		rewardedAd = new RewardedAd(blockId);
		rewardedAd.OnRewardedAdLoaded += HandleRewardedLoaded;
		rewardedAd.OnRewardedAdFailedToLoad += HandleRewardedFailedToLoad;
		rewardedAd.OnRewardedAdFailedToShow += HandeRewardedAdFailedToShow;
		rewardedAd.OnRewardedAdDismissed += HandleRewardedDismissed;
		rewardedAd.OnRewarded += HandleRewarded;
		rewardedAd.LoadAd(new AdRequest.Builder().Build());
	}

	public void Show(Action<bool> onComplete, Action onRewarded)
	{
		// Replaces any callbacks still stored from an earlier show.
		onShown = onComplete;
		this.onRewarded = onRewarded;

		IsShowning = true;
		showCoroutine = StartCoroutine(ShowCoroutine());
	}

	private IEnumerator ShowCoroutine()
	{
		// Defers the SDK Show call by one frame.
		yield return null;
		rewardedAd.Show();
	}

	private void HandleRewardedLoaded(object sender, EventArgs args)
	{
		LoadingStatus = LoadingStatus.Loaded;
		Invoke(ref onLoaded, true);
	}

	private void HandleRewardedFailedToLoad(object sender, AdFailureEventArgs args)
	{
		Debug.LogError("Rewarded_Yandex: failed to load: " + args.Message);

		LoadingStatus = LoadingStatus.NotLoaded;
		Invoke(ref onLoaded, false);
	}

	private void HandeRewardedAdFailedToShow(object sender, AdFailureEventArgs args)
	{
		Debug.LogError("Rewarded_Yandex: failed to show: " + args.Message);

		Invoke(ref onShown, false);
		// After a failed show, LoadingStatus keeps its current value, whereas dismissal resets it.
		IsShowning = false;
	}

	private void HandleRewardedDismissed(object sender, EventArgs args)
	{
		Invoke(ref onShown, true);

		IsShowning = false;
		LoadingStatus = LoadingStatus.NotLoaded;
	}

	private void HandleRewarded(object sender, Reward e)
	{
		// Only onRewarded is fired; the Reward argument is not passed on.
		Invoke(ref onRewarded);
	}

	private void DestroyAd()
	{
		if (rewardedAd == null) return;

		UnsubscribeFromAd();
		rewardedAd.Destroy();
		rewardedAd = null;
	}

	private void UnsubscribeFromAd()
	{
		rewardedAd.OnRewardedAdLoaded -= HandleRewardedLoaded;
		rewardedAd.OnRewardedAdFailedToLoad -= HandleRewardedFailedToLoad;
		rewardedAd.OnRewardedAdFailedToShow -= HandeRewardedAdFailedToShow;
		rewardedAd.OnRewardedAdDismissed -= HandleRewardedDismissed;
		rewardedAd.OnRewarded -= HandleRewarded;
	}

	private void Invoke(ref Action<bool> action, bool result)
	{
		var actionCopy = action;
		action = null;

		actionCopy?.Invoke(result);
	}

	/// <summary>
	/// Parameterless form of the Invoke above, used for the reward callback so it also fires at
	/// most once.
	/// </summary>
	private void Invoke(ref Action action)
	{
		var actionCopy = action;
		action = null;

		actionCopy?.Invoke();
	}
}
