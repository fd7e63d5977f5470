/*
 * Holds the shared SDKControl; null until splControl.Awake assigns it.
 */
using SDK.Api;

public class ConstantSdk {
	public static SDKControl sdkControl = null;
}
