// Stand-in for the Java side of the ad SDK and Unity's player activity, under the Java class names
// that src/SDK/Android/Utils.cs gives. Shows no ads: each call is logged and kept in AdConfig.calls.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject();
    }
}

namespace a.a
{
    public static class App
    {
        /// <summary>When set (only a test sets it), start never answers.</summary>
        public static bool silent;

        /// <summary>Answers onFinish through the listener before it returns.</summary>
        public static void start(AndroidJavaObject activity, int id, AndroidJavaProxy listener)
        {
            AdConfig.log("start " + id);
            if (!silent) listener.Invoke("onFinish", new object[] { 1, "finish" });
        }
    }

    public static class AdConfig
    {
        public static readonly List<string> calls = new List<string>();
        static AndroidJavaProxy listener;

        internal static void log(string call)
        {
            calls.Add(call);
            Debug.Log("ads: " + call);
        }

        public static void setAdListener(AndroidJavaProxy adListener)
        {
            log("setAdListener");
            listener = adListener;
        }

        public static void loadAndShowAds(string param, AndroidJavaObject activity)
        {
            log("loadAndShowAds " + param);
            listener.Invoke("onLoaded", new object[] { param });
            listener.Invoke("onDismissed", new object[] { param });
        }

        public static void loadExitAds(AndroidJavaObject activity) => log("loadExitAds");

        public static void showBanner(AndroidJavaObject activity, int position) => log("showBanner " + position);

        public static void hideBanner(AndroidJavaObject activity) => log("hideBanner");
    }
}
