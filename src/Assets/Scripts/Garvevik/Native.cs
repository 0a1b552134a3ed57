/*
 * Static front for device features, going through one AndroidNativeHelper made with the class.
 * ShowDialog leaves button labels at their defaults; TweetScreenshot passes empty callback object
 * and method names.
 */
using UnityEngine;

namespace Garvevik
{
	/// <summary>
	/// 端末側の機能（ダイアログ、バージョン、シェア）. INativeHelperを通して呼ぶ.
	/// </summary>
	public static class Native
	{
		static INativeHelper helper = new AndroidNativeHelper ();

		public static void ShowDialog (string title, string text, GameObject callbackTarget, string callbackMethod)
		{
			helper.ShowDialogCustomButtonLable (title, text, callbackTarget, callbackMethod);
		}

		public static string GetAppVersion ()
		{
			return helper.GetAppVersion ();
		}

		public static void TweetScreenshot (string text, string url)
		{
			helper.TweetScreenshotWithCallback (text, url, string.Empty, string.Empty);
		}
	}
}
