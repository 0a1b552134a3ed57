/*
 * Opens the camera roll or the camera through static calls on an Android Java activity class, and
 * takes the resulting path back through callbackForCallCameraroll. Both launchers share one static
 * pending callback, so a second request before a result arrives replaces the first. The callback
 * fires once per result and is then cleared.
 */
using UnityEngine;

public class OmotePictPlugin : MonoBehaviour
{

    public delegate void callbackDelegate(bool result, string path);
    
    static callbackDelegate appCallbackForCallCameraroll;

    static AndroidJavaClass SharedExtendActivity = null;



    public static bool callCameraroll(callbackDelegate callback)
    {
        bool ret = false;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            // コールバック先登録
            ret = getJavaExtendActivity().CallStatic<bool>("callCameraroll", activity);
        }
        // Stored whether or not the Java call returned true, and it overwrites any earlier pending
        // callback.
        appCallbackForCallCameraroll = callback;
        
        return ret;
    }
    public void callbackForCallCameraroll(string path)
    {
        if (appCallbackForCallCameraroll != null)
        {
            // A null or empty path is reported as failure, as (false, null).
            if (path != null && !path.Equals(string.Empty))
            {
                appCallbackForCallCameraroll(true, path);
            }
            else
            {
                appCallbackForCallCameraroll(false, null);
            }
            // Cleared so that a repeated result call with no new request does nothing.
            appCallbackForCallCameraroll = null;
        }
    }

    
	public static bool callCamera(callbackDelegate callback)
	{
		bool ret = false;
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			// コールバック先登録
			ret = getJavaExtendActivity().CallStatic<bool>("callCamera", activity );
		}
        appCallbackForCallCameraroll = callback;
		
		return ret;
	}
	
	
	/// <summary>
	/// Creates the Java class handle on first use and reuses the cached one afterwards.
	/// </summary>
	static AndroidJavaClass getJavaExtendActivity()
	{
		if (SharedExtendActivity == null)
		{
			SharedExtendActivity = new AndroidJavaClass("jp.cygames.omotenashiunity.picture.OmotenashiUnityPictureActivity");
		}
		return SharedExtendActivity;
	}
    
    
}
