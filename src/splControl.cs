/*
 * Splash scene: creates the shared SDKControl and starts it. Scene 1 then loads 0.7 s after the
 * SDK finishes, or after a 6 s fallback.
 */
using UnityEngine;
using System.Collections;
using SDK.Api;
using UnityEngine.SceneManagement;

public class splControl : MonoBehaviour {
	
	public InterstitialAdControl interAdControl;
	void Awake ()
	{
		ConstantSdk.sdkControl = new SDKControl ();
		interAdControl = new InterstitialAdControl();
		// Subscribing before startSDK makes sure the handler is attached before the SDK can
		// report.
		ConstantSdk.sdkControl.onFinish += HandleOnFinish;
		ConstantSdk.sdkControl.startSDK ();
		
		StartCoroutine(RunGameonNetWorkError());

	}
	
	void Start()
	{
		if(UnityEngine.Advertisements.Advertisement.isSupported)
		{
			UnityEngine.Advertisements.Advertisement.Initialize("UNITY_ADS_GAME_ID");
		}
	}
	
	IEnumerator RunGameonNetWorkError()
	    {
		yield return new WaitForSeconds(6);
		SceneManager.LoadScene(1);
	    }
	
	IEnumerator StartGame()
	    {
		yield return new WaitForSeconds (0.7f);
		SceneManager.LoadScene (1);
	    }
	
	public void HandleOnFinish (object sender, System.EventArgs args)
	    {
		interAdControl.loadAndShowAds ("start_app");
		
		   ConstantSdk.sdkControl.loadExitAds ();
		// Cancels the 6 s fallback coroutine so that it does not also load scene 1.
		StopAllCoroutines();
		StartCoroutine(StartGame());
	    }

}
