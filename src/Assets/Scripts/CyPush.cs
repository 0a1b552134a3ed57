/*
 * Wraps an Android Java bridge for notifications: Start creates the bridge and initialises it, a
 * resume forwards a focus call, and the instance methods schedule or cancel local notifications
 * through it. The static methods instead open a separate Java API class for each call and dispose
 * it afterwards, so they need no instance.
 */
using UnityEngine;

public class CyPush : MonoBehaviour {

	AndroidJavaObject cypushBridge;

	static readonly System.DateTime UNIX_EPOCH = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

	void Start ()
	{
		cypushBridge = new AndroidJavaObject( "jp.co.cygames.sdk.bridge.CyPushBridgeUnityPlugin" );
		cypushBridge.Call ("init");
	}

	void OnApplicationPause( bool pause )
	{
		// Only a resume (pause false) is forwarded; the null check covers the case where Start has
		// not yet created the bridge.
		if( !pause && cypushBridge != null ) {
			cypushBridge.Call( "focus" );
		}
	}

	public void ScheduleLocalNotification( string text, System.DateTime date, string label, int notificationId )
	{
		// Converts to whole seconds since the Unix epoch in UTC, truncating any fraction; a date
		// 90.7 seconds after the epoch is sent as 90.
		long seconds = ( long )( date.ToUniversalTime() - UNIX_EPOCH ).TotalSeconds;
		if( cypushBridge != null ) {
			cypushBridge.Call( "scheduleLocalNotification", new object[]{ text, seconds, label, notificationId } );
		}
	}

	public void CancelLocalNotification( string label )
	{
		if( cypushBridge != null ) {
			cypushBridge.Call( "cancelLocalNotification", new object[]{ label } );
		}
	}

	public void CancelAllLocalNotification()
	{
		if( cypushBridge != null ) {
			cypushBridge.Call( "cancelAllLocalNotification" );
		}
	}
	// Update is called once per frame
	void Update ()
	{
	}

	static public void setNotificationsEnabled( bool enabled ) {
		using( AndroidJavaClass cypushAPI = new AndroidJavaClass( "jp.co.cygames.sdk.CyPushAPI" ) )
			cypushAPI.CallStatic( "setNotificationsEnabled", enabled );
	}


	static public bool isNotificationsEnabled() {
		using( AndroidJavaClass cypushAPI = new AndroidJavaClass( "jp.co.cygames.sdk.CyPushAPI" ) )
			return cypushAPI.CallStatic<bool>( "isNotificationsEnabled" );
	}


	static public void setEnableNotificationDialog( bool enabled ) {
		using( AndroidJavaClass cypushAPI = new AndroidJavaClass( "jp.co.cygames.sdk.CyPushAPI" ) )
			cypushAPI.CallStatic( "setEnableNotificationDialog", enabled );
	}


	static public bool isEnableNotificationDialog() {
		using( AndroidJavaClass cypushAPI = new AndroidJavaClass( "jp.co.cygames.sdk.CyPushAPI" ) )
			return cypushAPI.CallStatic<bool>( "isEnableNotificationDialog" );
	}
}
