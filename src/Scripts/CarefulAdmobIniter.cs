/*
 * Runs Google Mobile Ads initialization once, tracked in static state shared by all instances.
 * Start calls Init, whose SDK callback starts a coroutine that records the init duration and,
 * after 0.1 seconds, marks Finish and sets Ads.AdMobInitialized.
 */
using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;

public class CarefulAdmobIniter : MonoBehaviour { 		
	public static InitState state;
	public static float initStartTime;
	private Coroutine waitForAdaptersCoroutine;
	public static float initTime;

	private IEnumerator Start()
	{
		// Because state is static, a second instance of this component skips initialization.
		if(state != InitState.NotStarted)
			yield break;
		Init();
		state = InitState.Started;
	}

	public void Init()
	{
		initStartTime = Time.unscaledTime;


        MobileAds.Initialize((InitializationStatus status) =>
        {
            waitForAdaptersCoroutine = StartCoroutine(WaitForAdapters(status));
        });
    }

    private IEnumerator WaitForAdapters(InitializationStatus status)
    {
        initTime = Time.unscaledTime - initStartTime;
        yield return new WaitForSeconds(0.1f);
        state = InitState.Finish;
        Ads.AdMobInitialized = true;
    }

    public enum InitState
	{
		NotStarted,
		Started,
		Finish
    }
}
