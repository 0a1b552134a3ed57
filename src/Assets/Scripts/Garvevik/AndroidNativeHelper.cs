/*
 * Android side of INativeHelper: every call but GetAppVersion goes to a static method of one Java
 * class, held in plugin and created with each instance. Callbacks are named as text, an object
 * name and a method name, passed through to the plugin; the two dialog methods take the GameObject
 * itself and send its name. GetAppVersion answers from Application.version without the plugin.
 */
using UnityEngine;

/// <summary>
/// INativeHelperのAndroid版. Javaのプラグインを呼ぶ.
/// </summary>
public class AndroidNativeHelper : INativeHelper
{
	AndroidJavaClass plugin = new AndroidJavaClass ("jp.garvevik.unity.NativeHelper");

	static string NameOf (GameObject target)
	{
		// A null target becomes an empty name, which is what the dialog methods send when no
		// callback object is given.
		return target == null ? string.Empty : target.name;
	}

	/// <summary>
	/// Label arguments left out are sent as empty strings, as Native.ShowDialog does for both
	/// labels.
	/// </summary>
	public void ShowDialogCustomButtonLable (string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "", string buttonLabel1 = "", string buttonLabel2 = "")
	{
		plugin.CallStatic ("showDialogCustomButtonLable", title, text, NameOf (callbackTargetGameObject), callbackMethod, buttonLabel1, buttonLabel2);
	}

	public void ShowDialogWithOKCacelCustomButtonLabel (string title, string text, GameObject callbackTargetGameObject, string callbackMethod, string buttonLabel1, string buttonLabel2)
	{
		plugin.CallStatic ("showDialogWithOKCacelCustomButtonLabel", title, text, NameOf (callbackTargetGameObject), callbackMethod, buttonLabel1, buttonLabel2);
	}

	public string GetAppVersion ()
	{
		return Application.version;
	}

	public void TweetWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod)
	{
		plugin.CallStatic ("tweetWithCallback", text, callbackTargetGameObjectName, callbackMethod);
	}

	public void TweetScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod)
	{
		plugin.CallStatic ("tweetScreenshotWithCallback", text, callbackTargetGameObjectName, callbackMethod);
	}

	/// <summary>
	/// The url overloads send one more argument under the same Java method name; CallStatic finds
	/// the Java method by name and argument types, so the plugin needs a matching signature.
	/// </summary>
	public void TweetScreenshotWithCallback (string text, string url, string callbackTargetGameObjectName, string callbackMethod)
	{
		plugin.CallStatic ("tweetScreenshotWithCallback", text, url, callbackTargetGameObjectName, callbackMethod);
	}

	public void TweetImageWithCallback (string text, string imgName, string callbackTargetGameObjectName, string callbackMethod)
	{
		plugin.CallStatic ("tweetImageWithCallback", text, imgName, callbackTargetGameObjectName, callbackMethod);
	}

	public void TweetImageWithCallback (string text, string url, string imgName, string callbackTargetGameObjectName, string callbackMethod)
	{
		plugin.CallStatic ("tweetImageWithCallback", text, url, imgName, callbackTargetGameObjectName, callbackMethod);
	}

	public void FacebookWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod)
	{
		plugin.CallStatic ("facebookWithCallback", text, callbackTargetGameObjectName, callbackMethod);
	}

	public void FacebookScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod)
	{
		plugin.CallStatic ("facebookScreenshotWithCallback", text, callbackTargetGameObjectName, callbackMethod);
	}

	public void FacebookImageWithCallback (string text, string image, string callbackTargetGameObjectName, string callbackMethod)
	{
		plugin.CallStatic ("facebookImageWithCallback", text, image, callbackTargetGameObjectName, callbackMethod);
	}

	public void InitBatteryListener (string callbackTargetGameObjectName, string callbackBatteryLevelMethod, string callbackBatteryStateMethod)
	{
		plugin.CallStatic ("initBatteryListener", callbackTargetGameObjectName, callbackBatteryLevelMethod, callbackBatteryStateMethod);
	}

	public string GetBatteryLevel ()
	{
		// Level and state come back from the plugin as strings and are not parsed here.
		return plugin.CallStatic<string> ("getBatteryLevel");
	}

	public string GetBatteryState ()
	{
		return plugin.CallStatic<string> ("getBatteryState");
	}
}
