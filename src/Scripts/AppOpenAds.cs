/*
 * Keeps an app-open ad loaded and shows it when the app resumes from pause. Start records the
 * instance, keeps the object across scene loads, sets a child-directed request configuration and
 * waits for Ads.AdMobInitialized before the first load. A successful load destroys any earlier ad,
 * replaces it and hooks its lifecycle events; a failed load retries after 3 seconds, and a
 * dismissal or failed presentation reloads after 5. isShowingAd blocks another Show while one is
 * on screen.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections;

public class AppOpenAds : MonoBehaviour
{
	private static AppOpenAds instance;

	public static AppOpenAds Instance => instance;

	private AppOpenAd ad;

	private bool isShowingAd = false;

	public bool IsAdAvailable => ad != null;

	private DateTime loadTime;

	private IEnumerator corWait;

	private void OnApplicationPause(bool pause)
	{
		if (!pause)
			ShowAdIfAvailable();
	}

	public void Start()
	{
		instance = this;

		DontDestroyOnLoad(gameObject);

		StartCoroutine(WaitForAdmobInit());
	}

	IEnumerator WaitForAdmobInit()
	{
		MobileAds.SetRequestConfiguration(new RequestConfiguration
		{
			TagForChildDirectedTreatment = TagForChildDirectedTreatment.True
		});

		while (!Ads.AdMobInitialized)
			yield return null;

		LoadAd();
	}

	public void LoadAd()
	{
		AdRequest request = new AdRequest();
		AppOpenAd.LoadAd(AdvManager.AppOpenAdId, ScreenOrientation.Portrait, request, (appOpenAd, error) =>
		{
			if (error != null)
			{
				// Reload the ad so that we can show another as soon as possible.
				LoadAd_Later(3);

				return;
			}

			if (ad != null)
				ad.Destroy();

			ad = appOpenAd;

			loadTime = DateTime.Now;
			ad.OnAdDidDismissFullScreenContent += HandleAdDidDismissFullScreenContent;
			ad.OnAdFailedToPresentFullScreenContent += HandleAdFailedToPresentFullScreenContent;
			ad.OnAdDidPresentFullScreenContent += HandleAdDidPresentFullScreenContent;
			ad.OnAdDidRecordImpression += HandleAdDidRecordImpression;
			ad.OnPaidEvent += HandlePaidEvent;
		});
	}

	private void LoadAd_Later(float time)
	{
		// Stopping any pending wait keeps a single delayed reload scheduled, so back-to-back
		// failures don't queue several loads.
		if (corWait != null)
			StopCoroutine(corWait);

		corWait = CorWait(time, () => LoadAd());
		StartCoroutine(corWait);
	}

	private IEnumerator CorWait(float time, Action onFinish = null)
	{
		yield return new WaitForSeconds(time);
		onFinish?.Invoke();
		corWait = null;
	}

	public void ShowAdIfAvailable()
	{
		if (isShowingAd)
			return;

		if (ad != null)
		{
			Debug.Log("Showing app open ad.");
			ad.Show();
		}
		else
		{
			Debug.LogError("App open ad is not ready yet.");
		}
	}

	private void HandleAdDidDismissFullScreenContent(object sender, EventArgs args)
	{
		// Clearing the reference makes IsAdAvailable false and keeps ShowAdIfAvailable from
		// showing the dismissed ad again until the reload completes.
		ad = null;
		LoadAd_Later(5);

		isShowingAd = false;
	}

	private void HandleAdFailedToPresentFullScreenContent(object sender, AdErrorEventArgs args)
	{
		LoadAd_Later(5);
		isShowingAd = false;
	}

	private void HandleAdDidPresentFullScreenContent(object sender, EventArgs args)
	{
		isShowingAd = true;
	}

	private void HandleAdDidRecordImpression(object sender, EventArgs args)
	{
	}

	private void HandlePaidEvent(object sender, AdValueEventArgs args)
	{
	}
}
