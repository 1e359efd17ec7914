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

	public void Show(Action<bool> onComplete)
	{
	}

	private IEnumerator ShowCoroutine()
	{
		return null;
	}

	private void HandleInterstitialLoaded(object sender, EventArgs args)
	{
	}

	private void HandleInterstitialFailedToLoad(object sender, AdFailureEventArgs args)
	{
	}

	private void HandleInterstitialFailedToShow(object sender, AdFailureEventArgs e)
	{
	}

	private void HandleInterstitialDismissed(object sender, EventArgs args)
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
}
