// Stand-in for the Android Java side that the scripts reach through AndroidJavaClass/AndroidJavaObject:
// Unity's player activity, the Omotenashi ad & analytics SDK and its picture activity, the CyPush local
// notifications, and the game's own Java plug-in behind its INativeHelper (dialogs, shares, battery).
// Each class is found by its Java name; what it is sent is kept in public static fields a host can read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace AndroidJava
{
	[JavaClass ("com.unity3d.player.UnityPlayerActivity")]
	public class UnityPlayerActivity { }

	[JavaClass ("com.unity3d.player.UnityPlayer")]
	public static class UnityPlayer
	{
		/// <summary>
		/// Here this is an empty placeholder object. In Unity on Android, currentActivity is the
		/// running Android activity.
		/// </summary>
		public static object currentActivity = new UnityPlayerActivity ();
	}

	/// <summary>The Omotenashi SDK: conversions, sessions, LTV and events are recorded; ads are shown as logged views.</summary>
	[JavaClass ("jp.cygames.omotenashiunity.wrapper.OmotenashiUnity")]
	public static class OmotenashiUnity
	{
		public const int AdHeight = 100;
		public static bool initialized, requestEnabled = true;
		public static string installId, appViewerId;
		public static int sessions;
		public static readonly List<string> conversions = new List<string> ();
		/// <summary>LTV parameters added and not yet sent.</summary>
		public static readonly Dictionary<string, string> parameters = new Dictionary<string, string> ();
		/// <summary>Each sendLtv: the CV point and the parameters sent with it.</summary>
		public static readonly List<KeyValuePair<int, Dictionary<string, string>>> ltvs = new List<KeyValuePair<int, Dictionary<string, string>>> ();
		/// <summary>Each sendEvent's arguments: eventId, action, label, order_id, sku, item_name, price, quantity, currency.</summary>
		public static readonly List<object[]> events = new List<object[]> ();
		/// <summary>The ads on screen.</summary>
		public static readonly List<OmoteAdView> ads = new List<OmoteAdView> ();

		/// <summary>Host: forgets everything, as a fresh install.</summary>
		public static void Reset ()
		{
			initialized = false; requestEnabled = true;
			installId = appViewerId = null;
			sessions = 0;
			conversions.Clear (); parameters.Clear (); ltvs.Clear (); events.Clear (); ads.Clear ();
		}

		static string NewId () { return Guid.NewGuid ().ToString ("N"); }

		public static void initialize (object activity)
		{
			initialized = true;
			if (installId == null) installId = NewId ();
		}

		public static int getAdHeight () { return AdHeight; }

		public static OmoteAdView showAd (object activity, string type, string position, int showId, int sizeType) { return Show (type, position, showId, sizeType); }
		public static OmoteAdView showAdAutoSize (object activity, string type, string position, int showId, int sizeType) { return Show (type, position, showId, sizeType); }
		static OmoteAdView Show (string type, string position, int showId, int sizeType)
		{
			var ad = new OmoteAdView (string.IsNullOrEmpty (position) ? type : type + " " + position, showId, sizeType);
			ads.Add (ad);
			Engine.Log ("ad: omote " + ad.kind + " shown");
			return ad;
		}

		/// <summary>The id the server gave this install (a new one is issued if it was deleted).</summary>
		public static string getInstallId ()
		{
			if (installId == null) installId = NewId ();
			return installId;
		}
		/// <summary>The id kept on the device, null when there is none.</summary>
		public static string getInstallIdLocal () { return installId; }
		public static void deleteInstallId () { installId = null; }

		public static void sendConversion (string viewerId)
		{
			appViewerId = viewerId;
			conversions.Add (viewerId);
		}
		public static void sendSession () { sessions++; }
		public static void addParameter (string key, string value) { parameters[key] = value; }
		public static void sendLtv (int cvPoint)
		{
			ltvs.Add (new KeyValuePair<int, Dictionary<string, string>> (cvPoint, new Dictionary<string, string> (parameters)));
			parameters.Clear ();
		}
		public static void sendEvent (int eventId, string action, string label, string orderId, string sku, string itemName, double price, int quantity, string currency)
		{
			events.Add (new object[] { eventId, action, label, orderId, sku, itemName, price, quantity, currency });
		}

		public static string getSdkVersion () { return "stand-in"; }
		public static string getSdkEdition () { return "stand-in"; }
		public static void deleteAppViewerId () { appViewerId = null; }
		public static void setRequestEnabled (bool isEnabled) { requestEnabled = isEnabled; }
		public static bool isRequestEnabled () { return requestEnabled; }
	}

	/// <summary>An ad on screen; remove takes it away.</summary>
	[JavaClass ("jp.cygames.omotenashiunity.wrapper.AdViewPromise")]
	public class OmoteAdView
	{
		public readonly string kind;
		public readonly int showId, sizeType;
		public bool removed;

		public OmoteAdView (string kind, int showId, int sizeType) { this.kind = kind; this.showId = showId; this.sizeType = sizeType; }

		public void remove ()
		{
			if (removed) return;
			removed = true;
			OmotenashiUnity.ads.Remove (this);
			Engine.Log ("ad: omote " + kind + " removed");
		}
	}

	/// <summary>No picture app on this device: neither the camera roll nor the camera opens.</summary>
	[JavaClass ("jp.cygames.omotenashiunity.picture.OmotenashiUnityPictureActivity")]
	public static class OmotenashiUnityPictureActivity
	{
		public static bool callCameraroll (object activity) { return false; }
		public static bool callCamera (object activity) { return false; }
	}

	/// <summary>A scheduled local notification: its text, its time (seconds since 1970, UTC), label and id.</summary>
	public class LocalNotification
	{
		public string text, label;
		public long seconds;
		public int id;
	}

	/// <summary>CyPush's bridge object: schedules and cancels local notifications.</summary>
	[JavaClass ("jp.co.cygames.sdk.bridge.CyPushBridgeUnityPlugin")]
	public class CyPushBridgeUnityPlugin
	{
		public static readonly List<LocalNotification> scheduled = new List<LocalNotification> ();
		public bool initialized;

		public static void Reset () { scheduled.Clear (); }

		public void init () { initialized = true; }
		/// <summary>The app came back to the front; nothing is pending in this stand-in.</summary>
		public void focus () { }

		public void scheduleLocalNotification (string text, long seconds, string label, int id)
		{
			scheduled.RemoveAll (n => n.id == id);
			scheduled.Add (new LocalNotification { text = text, seconds = seconds, label = label, id = id });
			long after = seconds - DateTimeOffset.UtcNow.ToUnixTimeSeconds ();
			Engine.Log (string.Format (CultureInfo.InvariantCulture, "push scheduled: {0} in {1} s ({2}, {3})", text, after, label, id));
		}

		public void cancelLocalNotification (string label)
		{
			foreach (var n in scheduled.Where (n => n.label == label).ToList ()) Cancel (n);
		}

		public void cancelAllLocalNotification ()
		{
			foreach (var n in scheduled.ToList ()) Cancel (n);
		}

		static void Cancel (LocalNotification n)
		{
			scheduled.Remove (n);
			Engine.Log (string.Format (CultureInfo.InvariantCulture, "push cancelled: {0} ({1}, {2})", n.text, n.label, n.id));
		}
	}

	/// <summary>CyPush's settings: whether notifications are shown, and whether the notification dialog is.</summary>
	[JavaClass ("jp.co.cygames.sdk.CyPushAPI")]
	public static class CyPushAPI
	{
		public static bool notificationsEnabled = true, notificationDialogEnabled = true;

		public static void Reset () { notificationsEnabled = notificationDialogEnabled = true; }

		public static void setNotificationsEnabled (bool enabled) { notificationsEnabled = enabled; }
		public static bool isNotificationsEnabled () { return notificationsEnabled; }
		public static void setEnableNotificationDialog (bool enabled) { notificationDialogEnabled = enabled; }
		public static bool isEnableNotificationDialog () { return notificationDialogEnabled; }
	}

	/// <summary>A dialog or a share the game asked for, with the object and method it named for the answer.</summary>
	public class NativeRequest
	{
		public string kind, title, text, url, image, target, method;
		public string[] labels;
		public bool screenshot;
	}

	/// <summary>The game's Java plug-in behind its Android INativeHelper: dialogs and shares are logged and kept.</summary>
	[JavaClass ("jp.garvevik.unity.NativeHelper")]
	public static class NativeHelper
	{
		public static NativeRequest lastDialog, lastShare;
		public static string batteryTarget, batteryLevelMethod, batteryStateMethod;

		public static void Reset () { lastDialog = lastShare = null; batteryTarget = batteryLevelMethod = batteryStateMethod = null; }

		static void Dialog (string kind, string title, string text, string target, string method, string label1, string label2)
		{
			lastDialog = new NativeRequest { kind = kind, title = title, text = text, target = target, method = method, labels = new[] { label1, label2 } };
			Engine.Log ("native: dialog " + title + ": " + text);
		}
		public static void showDialogCustomButtonLable (string title, string text, string target, string method, string label1, string label2)
		{
			Dialog ("dialog", title, text, target, method, label1, label2);
		}
		public static void showDialogWithOKCacelCustomButtonLabel (string title, string text, string target, string method, string label1, string label2)
		{
			Dialog ("ok-cancel dialog", title, text, target, method, label1, label2);
		}

		static void Share (string kind, string text, string url, string image, bool screenshot, string target, string method)
		{
			lastShare = new NativeRequest { kind = kind, text = text, url = url, image = image, screenshot = screenshot, target = target, method = method };
			string line = "native: " + kind + " " + text;
			if (!string.IsNullOrEmpty (url)) line += " " + url;
			if (!string.IsNullOrEmpty (image)) line += " [" + image + "]";
			if (screenshot) line += " (screenshot)";
			Engine.Log (line);
		}
		public static void tweetWithCallback (string text, string target, string method) { Share ("tweet", text, null, null, false, target, method); }
		public static void tweetScreenshotWithCallback (string text, string target, string method) { Share ("tweet", text, null, null, true, target, method); }
		public static void tweetScreenshotWithCallback (string text, string url, string target, string method) { Share ("tweet", text, url, null, true, target, method); }
		public static void tweetImageWithCallback (string text, string image, string target, string method) { Share ("tweet", text, null, image, false, target, method); }
		public static void tweetImageWithCallback (string text, string url, string image, string target, string method) { Share ("tweet", text, url, image, false, target, method); }
		public static void facebookWithCallback (string text, string target, string method) { Share ("facebook", text, null, null, false, target, method); }
		public static void facebookScreenshotWithCallback (string text, string target, string method) { Share ("facebook", text, null, null, true, target, method); }
		public static void facebookImageWithCallback (string text, string image, string target, string method) { Share ("facebook", text, null, image, false, target, method); }

		public static void initBatteryListener (string target, string levelMethod, string stateMethod)
		{
			batteryTarget = target; batteryLevelMethod = levelMethod; batteryStateMethod = stateMethod;
		}
		public static string getBatteryLevel () { return "100"; }
		public static string getBatteryState () { return "full"; }
	}
}
