/*
 * Android interstitial ad client. Each call goes to static methods of the Java class named by
 * Utils.AdsClassName, along with the Unity activity fetched in the constructor. Test device
 * registration goes to the AdSettings Java class instead.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android{
internal class AndroidInterstitialAdClient:IntertitialAdClient
{
	private AndroidJavaObject activity;
	private AndroidJavaClass ads;
	private AndroidJavaClass adSetting;
	private IAdListener listener;

	public AndroidInterstitialAdClient(IAdListener listener){
     this.listener = listener;
    var unityPlayer = new AndroidJavaClass(Utils.UnityActivityClassName);
     activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
     ads = new AndroidJavaClass(Utils.AdsClassName);
	 adSetting = new AndroidJavaClass(Utils.AdSettingClassName);
    }


	public void setAdListener(){
		// The C# listener is wrapped in an AdListener proxy so that Java can call back into it.
		ads.CallStatic("setAdListener",new AdListener(listener));
	}

    public void loadAds(string param){
    	ads.CallStatic("loadAds",param,activity);
    }

	public void loadAndShowAds(string param){
		ads.CallStatic("loadAndShowAds",param,activity);
	}
	
	public void showAds(string param){
		ads.CallStatic("showAds",param,activity);
	}

	public void showTest(string str){
        // Unlike the other calls, this one passes the activity before the string.
        ads.CallStatic("showTest", activity, str);
	}

	public void addDeviceTest(string str){
        adSetting.CallStatic("addTestDevice",str);
	}
}
}
