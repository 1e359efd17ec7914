using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;


[Obsolete]
public class CarefulRewardAdmobAds : MonoBehaviour
{
	[SerializeField]
	string adUnitIdAndroid, adUnitIdIOS, adUnitIdTest, adUnitIdUnexpected;
	public const float NoReloadNeeded = -1;//Over than 1 hour
	public const float DelayAfterFail = 3;
	public const float DelayAfterNormal = 0.5f;

	[NonSerialized]
	public RewardedAd rewardedAd;
	float needReloadAfter = NoReloadNeeded;//-History(!) delay before reload(and fix null)
	public Action onReward;
	IEnumerator corLoop;
	public static CarefulRewardAdmobAds instance;


	void Awake()
	{
		instance = this;
		corLoop = CorLoop();
		StartCoroutine(corLoop);
	}

	RewardedAd RequestAd()
	{
#if UNITY_EDITOR
		string adUnitId = adUnitIdTest;
		Debug.LogError("AdId " + adUnitId + ".");
#else
		string adUnitId = Application.platform == RuntimePlatform.IPhonePlayer ? adUnitIdIOS : adUnitIdAndroid;
#endif

		RewardedAd result = new RewardedAd(adUnitId);

		result.OnAdLoaded += HandleOnAdLoaded;
		result.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		result.OnAdOpening += HandleOnAdOpening;
		result.OnAdFailedToShow += HandleOnAdFailedToShow;
		result.OnAdClosed += HandleOnAdClosed;
		result.OnUserEarnedReward += HandleOnEarnedReward;

		var request = new AdRequest.Builder().Build();
		result.LoadAd(request);

		return result;
	}

	public bool IsReadyToShow()
	{
		return rewardedAd != null && rewardedAd.IsLoaded();
	}

	public void Show(Action onReward)
	{
		this.onReward = onReward;
		rewardedAd.Show();
	}


	void HandleOnAdLoaded(object sender, EventArgs args)
	{
		needReloadAfter = -Time.unscaledTime - 3600;
	}

	void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{

		Debug.LogError("Ad failed to load with message: " + args.Message);
		needReloadAfter = Time.unscaledTime + DelayAfterFail;
	}

	public void HandleOnAdOpening(object sender, EventArgs args)
	{
		Debug.Log("HandleAdOpening", gameObject);
	}
	void HandleOnAdFailedToShow(object sender, AdErrorEventArgs args)
	{
		Debug.LogError("Ad failed to show with message: " + args.AdError.GetMessage() + ".", gameObject);
		needReloadAfter = Time.unscaledTime + DelayAfterFail;
	}

	void HandleOnAdClosed(object sender, EventArgs args)
	{
		needReloadAfter = Time.unscaledTime + DelayAfterNormal;
		Debug.Log("HandleAdClosed", gameObject);
	}

	void HandleOnEarnedReward(object sender, Reward args)
	{
		Debug.Log("HandleRewardedAdRewarded", gameObject);
		onReward();
	}


	IEnumerator CorLoop()
	{
		while(true)
		{
			if(rewardedAd == null || (needReloadAfter >= 0 && needReloadAfter <= Time.unscaledTime))
			{
				if(rewardedAd != null)
					rewardedAd.Destroy();
				rewardedAd = RequestAd();
				needReloadAfter = NoReloadNeeded;
			}

			yield return new WaitForSecondsRealtime(0.5f);
		}
	}
}
