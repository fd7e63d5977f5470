/*
 * Fully qualified Java class names that the Android clients and proxies look up through JNI, each
 * resolved by this exact string.
 */
namespace SDK.Android{
internal class Utils{
	public const string SDKNewClassName = "a.a.App";
	public const string AdsClassName = "a.a.AdConfig";
	public const string AdsListenerClassName = "a.a.AdsListener";
	public const string SDKListenerClassName = "a.a.RequestListener";
	public const string AdSettingClassName = "com.facebook.ads.AdSettings";
	public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
}
}
