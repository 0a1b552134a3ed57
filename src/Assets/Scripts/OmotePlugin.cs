/*
 * Exposes static C# wrappers, each forwarding to one static method of a Java class through
 * AndroidJavaClass. The wrappers cover ad display, install IDs, conversion, session, LTV and event
 * sending, version queries and a request setting. Every forwarding wrapper goes through
 * getJavaClass, which creates the class handle on first use and calls its initialize with the
 * current activity, so initialization comes before the first forwarded call. Ad calls return an
 * AdViewPromise holding the Java object they got back, and that object's remove is called later.
 * Arguments are passed through without checks.
 */
using UnityEngine;

public class OmotePlugin : MonoBehaviour
{
    public static void setDebugMode(bool isDebuggable)
    {
        OmoteLog.Info("setDebugMode(isDebuggable: {0}) called.", isDebuggable);
    }

    public static void setDebugLogEnabled(bool isEnabled)
    {
        OmoteLog.Info("setDebugLogEnabled(isEnabled: {0}) called.", isEnabled);
    }

    /// <summary>
    /// Null until getJavaClass first runs, then reused for every later call.
    /// </summary>
    static AndroidJavaClass SharedClass = null;

    ///----- これより広告表示用メソッド -----///
    /// <summary>
    /// バナー広告高さを取得する
    /// </summary>
    /// <returns>バナー広告高さ</returns>
    public static int getAdHeight()
    {
        // Returned exactly as the Java side reports it; no unit conversion happens here.
        int height = getJavaClass().CallStatic<int>("getAdHeight");
        return height;
    }

    /// <summary>
    /// 広告表示
    /// </summary>
    /// <param name="type">表示する広告タイプ</param>
    /// <param name="position">表示する広告位置</param>
    /// <param name="showId">広告表示場所の指標 任意のIDを入れてください</param>
    /// <param name="sizeType">表示する広告サイズ (バナー広告用)</param>
    /// <returns>広告プロミス</returns>
    public static AdViewPromise ShowAd(string type, string position, int showId, int sizeType)
    {
        // Shares showAdImpl with ShowAdAutoSize; the two differ only in the Java method name
        // passed.
        return showAdImpl("showAd", type, position, showId, sizeType);
    }

    /// <summary>
    /// 広告表示、広告幅は画面サイズに合わせて動的に決まる
    /// </summary>
    /// <param name="type">表示する広告タイプ</param>
    /// <param name="position">表示する広告位置</param>
    /// <param name="showId">広告表示場所の指標 任意のIDを入れてください</param>
    /// <param name="sizeType">表示する広告サイズ (バナー広告用)</param>
    /// <returns>広告プロミス</returns>
    public static AdViewPromise ShowAdAutoSize(string type, string position, int showId, int sizeType)
    {
        return showAdImpl("showAdAutoSize", type, position, showId, sizeType);
    }

    /// <summary>
    /// Looks up the current activity from UnityPlayer and passes it, then type, position, showId
    /// and sizeType in that order, to the named static Java method; this order must match the Java
    /// signature.
    /// </summary>
    private static AdViewPromise showAdImpl(string androidCallMethodName, string type, string position, int showId, int sizeType)
    {
        // Both public callers pass literal names, so this branch returns null without touching
        // Java only for other callers.
        if (string.IsNullOrEmpty(androidCallMethodName))
        {
            OmoteLog.Error("androidCallMethodName に指定される関数名が null または空白です。");
            return null;
        }

        // The using blocks dispose the temporary UnityPlayer and activity references after the
        // call; the returned promise object is not disposed and lives on inside AdViewPromise.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            AndroidJavaObject promise = getJavaClass().CallStatic<AndroidJavaObject>(
                androidCallMethodName, activity, type, position, showId, sizeType);
            return new AdViewPromise(promise);
        }
    }

    ///---------- これより端末IDインスト用メソッド ----------
    /// <summary>
    /// インストIDを取得
    /// </summary>
    /// <returns>インストID</returns>
    public static string getInstallId()
    {
        // getInstallId and getInstallIdLocal call separate Java methods; where each value comes
        // from is decided on the Java side.
        string installId = getJavaClass().CallStatic<string>("getInstallId");
        return installId;
    }
    /// <summary>
    /// ローカルのインストIDを取得
    /// </summary>
    /// <returns>インストID</returns>
    public static string getInstallIdLocal()
    {
        string installIdLocal = getJavaClass().CallStatic<string>("getInstallIdLocal");
        return installIdLocal;
    }

    /// <summary>
    /// インストIDを削除
    /// </summary>
    public static void deleteInstallId()
    {
        // Forwards the delete request only; no C# value is cleared here.
        getJavaClass().CallStatic("deleteInstallId");
    }
    
    

    ///---------- conversion用メソッド ----------
    /// <summary>
    /// conversion送信
    /// </summary>
    /// <param name="appViewerId">アプリケーション固有のviewer ID</param>
    public static void SendConversion(string appViewerId)
    {
        OmoteLog.Info("SendConversion(appViewerId: {0}) called.", appViewerId);
        // The log line appears only in debug builds, but the Java call is made in every build.
        getJavaClass().CallStatic("sendConversion", appViewerId);
    }

    /// <summary>
    /// セッション送信
    /// </summary>
    public static void SendSession()
    {
        OmoteLog.Info("SendSession() called.");
        getJavaClass().CallStatic("sendSession");
    }

    /// <summary>
    /// LTV送信
    /// </summary>
    /// <param name="cvPoint">送信するCV点数</param>
    public static void SendLtv(int cvPoint)
    {
        OmoteLog.Info("SendLtv(cvPoint: {0}) called.", cvPoint);
        getJavaClass().CallStatic("sendLtv", cvPoint);
    }
    
    /// <summary>
    /// Key names for AddParameter; each string value equals its constant name.
    /// </summary>
    public const string LTV_PARAM_SKU = "LTV_PARAM_SKU";
    public const string LTV_PARAM_PRICE = "LTV_PARAM_PRICE";
    public const string LTV_PARAM_QUANTITY = "LTV_PARAM_QUANTITY";
    public const string LTV_PARAM_CURRENCY = "LTV_PARAM_CURRENCY";
    
    //LTV追加パラメータ
    public static void AddParameter(string key, string value)
    {
        // Nothing is kept on the C# side; each key and value pair goes straight to Java.
        getJavaClass().CallStatic("addParameter", key, value);
    }

    ///---------- CustomEvent送信用メソッド ----------
    /// <summary>
    /// CustomEvent送信
    /// </summary>
    /// <param name="eventId">eventId</param>
    /// <param name="action">action</param>
    /// <param name="label">label</param>
    /// <param name="order_id">order_id</param>
    /// <param name="sku">sku</param>
    /// <param name="item_name">item_name</param>
    /// <param name="price">price</param>
    /// <param name="quantity">quantity</param>
    /// <param name="currency">currency</param>
	public static void SendEvent(int eventId, string action, string label, string order_id, string sku, string item_name, double price, int quantity, string currency)
    {
        OmoteLog.Info("SendEvent(eventId:{0}, action:{1}, label:{2}, order_id:{3}, sku:{4}, item_name:{5}, price:{6}, quantity:{7}, currency:{8}) called.",
            eventId, action, label, order_id, sku, item_name, price, quantity, currency);
        // Arguments are passed by position, so their order must match the Java sendEvent
        // parameters; price goes as a double and quantity as an int.
        getJavaClass().CallStatic("sendEvent",
            eventId, action, label, order_id, sku, item_name, price, quantity, currency);
    }
    
    ///---------- デバッグ用メソッド ----------
    /// <summary>
    /// SDKバージョンを取得
    /// </summary>
    public static string GetSdkVersion()
    {
        return getJavaClass().CallStatic<string>("getSdkVersion");
    }
    
    public static string GetSdkEdition()
    {
        return getJavaClass().CallStatic<string>("getSdkEdition");
    }
    
    ///---------- ここはビューアID用 ----------
    /// <summary>
    /// ビューアIDを削除
    /// </summary>
    public static void DeleteAppViewerId()
    {
        getJavaClass().CallStatic("deleteAppViewerId");
    }

    ///---------- ここはリクエスト関連 ----------

    /// <summary>
    /// リクエスト取得・保存を利用するかどうか
    /// </summary>
    /// <param name="isEnabled">利用するならtrue/利用しないならfalse</param>
    public static void SetRequestEnabled(bool isEnabled)
    {
        // IsRequestEnabled reads this setting back from the Java side.
        getJavaClass().CallStatic("setRequestEnabled", isEnabled);
    }

    /// <summary>
    /// リクエスト取得・保存を利用するかどうか
    /// </summary>
    /// <returns>利用するならtrue/利用しないならfalse</returns>
    public static bool IsRequestEnabled()
    {
        return getJavaClass().CallStatic<bool>("isRequestEnabled");
    }


    /// <summary>
    /// On the first call, this creates the wrapper class and runs its static initialize with the
    /// current activity before returning it; every later call returns the cached handle directly.
    /// </summary>
    private static AndroidJavaClass getJavaClass()
    {
        if (SharedClass == null)
        {
            SharedClass = new AndroidJavaClass("jp.cygames.omotenashiunity.wrapper.OmotenashiUnity");
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            SharedClass.CallStatic("initialize", activity);
        }
        return SharedClass;
    }
}

/// <summary>
/// Holds the Java object returned by a show-ad call, so the caller can remove that ad later.
/// </summary>
public class AdViewPromise
{
    private AndroidJavaObject promise;
    public AdViewPromise(AndroidJavaObject promise)
    {
        this.promise = promise;
    }

    public void remove()
    {
        // A null wrapped object makes remove do nothing instead of throwing.
        if (this.promise == null) return;
        this.promise.Call("remove");
    }
}
