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

	public int Priority => default(int);

	public string Name => null;

	public bool Initialized { get; private set; }

	public LoadingStatus LoadingStatus { get; private set; }

	public bool IsShowning { get; private set; }

	private void Start()
	{
	}

	private void OnDestroy()
	{
	}

	public void Initialize(Action<bool> onComplete)
	{
	}

	public void Load(Action<bool> onComplete)
	{
	}

	private void CreateAd()
	{
	}

	public void Show(Action<bool> onComplete, Action onRewarded)
	{
	}

	private IEnumerator ShowCoroutine()
	{
		return null;
	}

	private void HandleRewardedLoaded(object sender, EventArgs args)
	{
	}

	private void HandleRewardedFailedToLoad(object sender, AdFailureEventArgs args)
	{
	}

	private void HandeRewardedAdFailedToShow(object sender, AdFailureEventArgs args)
	{
	}

	private void HandleRewardedDismissed(object sender, EventArgs args)
	{
	}

	private void HandleRewarded(object sender, Reward e)
	{
	}

	private void DestroyAd()
	{
	}

	private void UnsubscribeFromAd()
	{
	}

	private void Invoke(ref Action<bool> action, bool result)
	{
	}

	private void Invoke(ref Action action)
	{
	}
}
