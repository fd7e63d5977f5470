/*
 * Android SDK client that calls static Java methods on two classes named in Utils: the SDK class
 * for startup, and the ads class for exit ads and default settings. Each call passes the current
 * Unity activity, fetched in the constructor. Results come back through the ISDKListener, wrapped
 * in an SDKListener proxy.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android {
    internal class AndroidSDKClient : SDKClient {
        private AndroidJavaObject activity;
        private AndroidJavaClass sdk;
        private AndroidJavaClass ads;
        private ISDKListener listener;

        public AndroidSDKClient(ISDKListener lis) {
            listener = lis;
            var unityPlayer = new AndroidJavaClass(Utils.UnityActivityClassName);
            activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            sdk = new AndroidJavaClass(Utils.SDKNewClassName);
            ads = new AndroidJavaClass(Utils.AdsClassName);
        }

        public void startSDK() {
            // Java reports completion or failure through the SDKListener proxy that wraps
            // listener.
            sdk.CallStatic("start", activity, 63, new SDKListener(listener));
        }

        public void exitApp() {
            ads.CallStatic("onBackPress", activity);
        }

        /// <summary>
        /// Does nothing on this client.
        /// </summary>
        public void showTest(string str) {
        	
        }

        public void showExitAds() {
            ads.CallStatic("showExitAds", activity);
        }

        public void loadExitAds() {
            ads.CallStatic("loadExitAds", activity);
        }

        public bool isExitAdLoaded() {
            // Called without the activity; returns the Java boolean directly.
            return ads.CallStatic<bool>("isExitAdLoaded");
        }

        public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color) {
            ads.CallStatic("setDefaultAds", activity, param, type, idads, first, next, freAds, freBottomAds, back, color);
        }
        public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color) {
            // Calls the same Java method name as setDefaultAds but without the leading param
            // string, so Java chooses the overload by its argument list.
            ads.CallStatic("setDefaultAds", activity, type, idads, first, next, freAds, freBottomAds, back, color);
        }

    }
}
