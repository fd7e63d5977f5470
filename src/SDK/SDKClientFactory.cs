using UnityEngine;
using SDK.Common;


namespace SDK
{
	class SDKClientFactory
	{
		public SDKClientFactory ()
		{
		}
        internal static SDKClient GetISDKClient(ISDKListener listener) {

#if UNITY_ANDROID && !UNITY_EDITOR
			return new SDK.Android.AndroidSDKClient(listener);
#else
			Debug.Log("invalied platform!");
			return null;
#endif
		}

		internal static IntertitialAdClient GetIAdClient(IAdListener listener)
		{
#if UNITY_ANDROID && !UNITY_EDITOR
			return new SDK.Android.AndroidInterstitialAdClient(listener);
#else
			Debug.Log("invalied platform!");
			return null;
#endif
		}

	    internal static BannerAdClient GetIAdBannerClient()
	    {
#if UNITY_ANDROID && !UNITY_EDITOR
	        return new SDK.Android.AndroidBannerAdClient();
#else
			Debug.Log("invalied platform!");
			return null;
#endif
	    }
    }
}
