/*
 * Plays a rewarded video through AdvManager and fires onRewardEvent when AdvManager reports coins.
 * ShowAd subscribes the handler, requests the video under this object's name, then runs a timer
 * coroutine that shows a waiting or no-internet panel with a draining bar.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Button))]
public class AdsButton : MonoBehaviour
{	
	public static bool NoRewardedAds = false;

	public float maxWaitForRewardTime = 20.0f;

	public GameObject waitPanel;

	public Image waitProgressBar;

	public GameObject noEnternetPanel;

	public UnityEvent onRewardEvent;

	protected void GetReward()
	{
		onRewardEvent.Invoke();
	}

	public void ShowAd()
	{
		// Removing before adding keeps repeated taps from stacking the handler, so one payout
		// invokes the reward only once.
		AdvManager.instance.OnAdvCoinsReceived -= OnCoinsReceived;
		AdvManager.instance.OnAdvCoinsReceived += OnCoinsReceived;

		AdvManager.instance.ShowRewardBasedVideo(name);

		StartCoroutine(WaitForReward());
	}

	private void OnDestroy()
	{
		AdvManager.instance.OnAdvCoinsReceived -= OnCoinsReceived;
	}

	private void OnCoinsReceived(int value)
	{
		AdvManager.instance.OnAdvCoinsReceived -= OnCoinsReceived;

		GetReward();
	}

	public IEnumerator WaitForReward()
	{
		if (NoRewardedAds) 
		{
			yield break;
		}

		float waitTime = maxWaitForRewardTime;
		waitProgressBar.fillAmount = 1;

		if (Application.internetReachability == NetworkReachability.NotReachable)
			noEnternetPanel.SetActive(true);
		else
			waitPanel.SetActive(true);

		while (waitTime > 0)
		{
			yield return null;

			waitTime -= Time.deltaTime;
			// The bar loses 1/maxWaitForRewardTime per second; with 20 seconds it drops 0.05 each
			// second and nears zero as the loop ends.
			waitProgressBar.fillAmount -= 1 / maxWaitForRewardTime * Time.deltaTime;
		}

		if (AdvManager.instance.statusWatchReward == false)
		{
			AdvManager.instance.OnAdvCoinsReceived -= OnCoinsReceived;
			noEnternetPanel.SetActive(false);
		}

		waitPanel.SetActive(false);
	}
}
