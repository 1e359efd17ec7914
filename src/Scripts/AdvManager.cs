using UnityEngine;
using System;
using System.Collections;

using UnityEngine.Purchasing;

public class AdvManager : AbstractComponentManager
{	  
	private const string IS_ADV_DISABLED = "IS_ADV_DISABLED";

	[SerializeField]
	private int clickCounterForAdv = 1;

	[SerializeField]
	private int timeToWaitForVideoToLoad = 20;

	public int clickCounter = 0;
	public bool blockCounter;

	private bool interstitialIsCooldowning;

	public static AdvManager instance;

	public event Action<int> OnAdvCoinsReceived;

	public bool isAdvDisabled { get; private set; }

	private int coinsReceived = 5;

	public bool statusWatchReward = false;

	private object _queueLock = new object();

	public override void Initialize(Action callback)
	{
		base.Initialize(callback);
	}

	public void Awake()
	{
		instance = this;
	}

	void Update()
	{
	}

	public void ShowRewardedVideo()
	{
		AudioManager.instance.SetMute(true);

		statusWatchReward = true;
	}

	public void SetVideoReward()
	{
		coinsReceived = 20;

		SetRewardAndCloseAdsWindow();
	}

	IEnumerator WaitForVideo()
	{
		ShowRewardedVideo();

		yield return new WaitForSecondsRealtime(timeToWaitForVideoToLoad);

		statusWatchReward = false;
	}

	void SetRewardAndCloseAdsWindow()
	{
		AudioManager.instance.SetMute(false);

		if (OnAdvCoinsReceived != null)
		{
			Action<int> onAdvCoinsReceived;

			lock (_queueLock)
			{
				onAdvCoinsReceived = OnAdvCoinsReceived;
			}

			onAdvCoinsReceived(coinsReceived);
		}

		coinsReceived = 5;

		StartCoroutine(StopWaitingCor(0.1f, () => statusWatchReward = false));
	}

	public void ShowInterstitial()
	{
	}

	public void DisableAds()
	{
		
	}
}
