/*
 * Wraps a single AdMob interstitial behind the IInterstitial interface. The component registers
 * itself with Ads.Interstitials on Start and waits for the shared Status flag before loading. Load
 * builds a fresh InterstitialAd and wires its four events, and Show plays it only when it is
 * loaded and not already on screen. The SDK callbacks then report back through the one-shot
 * onLoaded and onShown delegates. After a close, a new ad is requested right away so the next Show
 * has one ready.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using static Ads;
using Core.Log;
using GoogleMobileAds.Api;
using UnityEngine;

public partial class Interstitial_AdMob : MonoBehaviour, IInterstitial
{
	public int Priority
	{
		get
		{
			return 0;
		}
	}

	public string Name
	{
		get
		{
			return "AdMob";
		}
	}

	public bool Initialized { get; private set; }

	public LoadingStatus LoadingStatus { get; private set; }

	public bool IsShowning { get; private set; }

	private void Start()
	{
		// Survives scene changes so the registered instance and its loaded ad stay valid for the
		// whole session.
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		Ads.Interstitials.Add(this);
		this.Initialize(null);
	}

	private void OnDestroy()
	{
		this.DestroyAd();
	}

	public void Initialize(Action<bool> onComplete)
	{
		if (this.Initialized)
		{
			Log.LogInvoke("Adinitialized");
			this.Invoke(ref onComplete, true);
			return;
		}
		base.StartCoroutine(this.WaitForAdmobInit(onComplete));
	}

	/// <summary>
	/// Yields frame by frame until Status holds a value. If Initialized is still false at that
	/// point, it logs and restarts through Initialize, which starts a new coroutine.
	/// </summary>
	private IEnumerator WaitForAdmobInit(Action<bool> onComplete)
	{
		while (this.Status == null)
		{
			yield return null;
		}
		if (!this.Initialized)
		{
			Log.LogInvoke("Adinitialize failed.. try again. Status = " + this.Status.Value.ToString() + " + " + Time.time.ToString());
			yield return null;
			this.Initialize(onComplete);
		}
		else
		{
			this.Invoke(ref onComplete, true);
		}
	}

	public void Load(Action<bool> onComplete)
	{
		if (this.Status == null)
		{
			// With no Status yet, the load is deferred to WaitAndLoad, which is given the current
			// time.
			this.waitForAdMobCoroutine = base.StartCoroutine(this.WaitAndLoad(Time.time, onComplete));
			return;
		}
		if (!this.Status.Value)
		{
			Log.LogInvoke("Not initialized Admob.");
			this.Invoke(ref onComplete, false);
			return;
		}
		AdRequest.Builder builder = new AdRequest.Builder();
		// Dropping the previous ad first detaches its handlers, so stale events cannot overwrite
		// LoadingStatus or fire the new callback.
		this.DestroyAd();
		this.interstitial = new InterstitialAd(AdvManager.instance.AdmobUnitId);
		this.interstitial.OnAdClosed += this.OnAdClosed;
		this.interstitial.OnAdFailedToLoad += this.OnAdFailedToLoad;
		this.interstitial.OnAdLoaded += this.OnAdLoaded;
		this.interstitial.OnAdFailedToShow += this.OnAdFailedToShow;
		this.interstitial.LoadAd(builder.Build());
		this.LoadingStatus = LoadingStatus.Loading;
		// Stored after LoadAd and consumed by OnAdLoaded or OnAdFailedToLoad.
		this.onLoaded = onComplete;
	}

	/// <summary>
	/// Same sequence as Load but keeps no callback; used to pre-load the next ad after one closes.
	/// </summary>
	private void CreateAd()
	{
		AdRequest.Builder builder = new AdRequest.Builder();
		this.DestroyAd();
		this.interstitial = new InterstitialAd(AdvManager.instance.AdmobUnitId);
		this.interstitial.OnAdClosed += this.OnAdClosed;
		this.interstitial.OnAdFailedToLoad += this.OnAdFailedToLoad;
		this.interstitial.OnAdLoaded += this.OnAdLoaded;
		this.interstitial.OnAdFailedToShow += this.OnAdFailedToShow;
		this.interstitial.LoadAd(builder.Build());
		this.LoadingStatus = LoadingStatus.Loading;
	}

	public void Show(Action<bool> onComplete)
	{
		if (this.Status == null)
		{
			this.Invoke(ref onComplete, false);
			return;
		}
		// Rejects any show while ads are disabled, nothing is loaded, or a show is in progress, so
		// callers get false instead of waiting.
		if (!this.Status.Value || AdvManager.instance.isAdvDisabled || this.LoadingStatus != LoadingStatus.Loaded || this.IsShowning)
		{
			Log.LogInvoke("cant show admob full ");
			this.Invoke(ref onComplete, false);
			return;
		}
		this.IsShowning = true;
		AdvManager.OnAdShowing();
		Log.LogInvoke("WaitForAdmob Yield2" + Time.time.ToString());
		this.onShown = onComplete;
		this.showCoroutine = base.StartCoroutine(this.ShowCoroutine());
	}

	private IEnumerator ShowCoroutine()
	{
		AdvManager.IsShowInterstitial = true;
		if (!this.interstitial.IsLoaded())
		{
			this.OnAdFailedToShow(this.interstitial, new AdErrorEventArgs());
			yield break;
		}
		yield return null;
		Log.LogInvoke("WaitForAdmob Yield2" + Time.time.ToString());
		// Waits one frame, then at least half a second; for example, if Time.time is 10.0 here,
		// Show runs on the first frame at or after 10.5.
		float showAfter = Time.time + 0.5f;
		while (Time.time < showAfter)
		{
			yield return null;
		}
		this.interstitial.Show();
	}

	private void OnAdLoaded(object sender, EventArgs e)
	{
		this.LoadingStatus = LoadingStatus.Loaded;
		this.Invoke(ref this.onLoaded, this.LoadingStatus == LoadingStatus.Loaded);
		Log.LogInvoke("Interstitial_AdMob OnAdLoaded");
	}

	private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		// For error code 1 with LoadAdOnlyWhenWiFi set, delayLoadAfter is pushed 15 to 24 whole
		// minutes ahead (900 to 1440 seconds), since the integer Random.Range excludes its
		// maximum.
		if (e.LoadAdError.GetCode() == 1 && this.LoadAdOnlyWhenWiFi)
		{
			this.LoadingStatus = LoadingStatus.NotLoaded;
			this.delayLoadAfter = Time.time + UnityEngine.Random.Range(15, 25) * 60f;
			this.Invoke(ref this.onLoaded, false);
			Log.LogInvoke("Interstitial_AdMob OnAdFailedToLoad: no Wifi");
		}
		else
		{
			this.LoadingStatus = LoadingStatus.NotLoaded;
			this.Invoke(ref this.onLoaded, false);
			Log.LogInvoke("Interstitial_AdMob OnAdFailedToLoad: " + e.LoadAdError.GetCode().ToString() + " message: " + e.LoadAdError.GetMessage());
		}
	}

	private void OnAdClosed(object sender, EventArgs e)
	{
		this.Invoke(ref this.onShown, true);
		Log.LogInvoke("Interstitial_AdMob OnAdClosed");
		this.LoadingStatus = LoadingStatus.NotLoaded;
		// Replaces the closed ad with a new request; IsShowning is cleared only after that.
		this.CreateAd();
		AdvManager.OnAdHidden();
		this.IsShowning = false;
	}

	private void OnAdFailedToShow(object sender, AdErrorEventArgs e)
	{
		this.IsShowning = false;
		this.LoadingStatus = LoadingStatus.NotLoaded;
		this.Invoke(ref this.onShown, false);
		InterstitialAd interstitialAd = sender as InterstitialAd;
		if (interstitialAd != null)
		{
			// Reloads the same ad object, whose handlers are still attached, so OnAdLoaded later
			// restores the Loaded status.
			interstitialAd.LoadAd(new AdRequest.Builder().Build());
		}
		Log.LogInvoke("Interstitial_AdMob OnAdFailedToShow " + e.ToString());
		AdvManager.OnAdHidden();
	}

	private void DestroyAd()
	{
		if (this.interstitial != null)
		{
			// Handlers are removed before Destroy so the released ad can no longer call back into
			// this component.
			this.UnsubscribeFromAd();
			this.interstitial.Destroy();
			this.interstitial = null;
		}
	}

	private void UnsubscribeFromAd()
	{
		this.interstitial.OnAdClosed -= this.OnAdClosed;
		this.interstitial.OnAdFailedToLoad -= this.OnAdFailedToLoad;
		this.interstitial.OnAdLoaded -= this.OnAdLoaded;
		this.interstitial.OnAdFailedToShow -= this.OnAdFailedToShow;
	}

	/// <summary>
	/// Runs the callback at most once and then clears the caller's field through ref, so a repeated
	/// SDK event cannot invoke it twice.
	/// </summary>
	private void Invoke(ref Action<bool> action, bool result)
	{
		if (action != null)
		{
			action(result);
			action = null;
		}
	}

	private Coroutine showCoroutine;

	private Coroutine waitForAdMobCoroutine;

	private InterstitialAd interstitial;

	private Action<bool> onLoaded;

	private Action<bool> onShown;
}
