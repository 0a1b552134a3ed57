using UnityEngine;

/// <summary>
/// ネイティブ支援機能.
/// </summary>
public interface INativeHelper{

	/// <summary>
	/// カスタムボタンラベルありのアラートダイアログを表示する.
	/// </summary>
	/// <param name="title">タイトル.</param>
	/// <param name="text">本文</param>
	/// <param name="callbackTargetGameObject">callbackTargetGameObjectをコールバックターゲットにする.</param>
	/// <param name="callbackMethod">「callbackTargetGameObjectをコールバックターゲットにする」とき.GameObject.SendMessageをコールする.</param>
	/// <param name="buttonLabel1">ポジティブボタンカスタムラベル（必ず押すボタン）</param>
	/// <param name="buttonLabel2">ネガティブボタンカスタムラベル</param>
	void ShowDialogCustomButtonLable (string title, string text, GameObject callbackTargetGameObject = null, string callbackMethod = "", string buttonLabel1 = "", string buttonLabel2 = "");
	
    /// <summary>
    /// カスタムボタンラベルのOK,Cancelボタンアラートダイアログを表示する.
    /// </summary>
    /// <param name="title">タイトル.</param>
    /// <param name="text">本文</param>
    /// <param name="callbackTargetGameObject">callbackTargetGameObjectをコールバックターゲットにする.</param>
    /// <param name="callbackMethod">「callbackTargetGameObjectをコールバックターゲットにする」とき.GameObject.SendMessageをコールする.</param>
    /// <param name="buttonLabel1">ポジティブボタンカスタムラベル（必ず押すボタン）</param>
    /// <param name="buttonLabel2">ネガティブボタンカスタムラベル</param>
    void ShowDialogWithOKCacelCustomButtonLabel (string title, string text, GameObject callbackTargetGameObject, string callbackMethod, string buttonLabel1, string buttonLabel2);

	/// <summary>
	/// 現在の実行バージョン名を返却する.
	/// </summary>
	/// <returns>The application version.</returns>
	string GetAppVersion();

	/// <summary>
	/// Twitterで投稿する.
	/// </summary>
	/// <param name="text">投稿テキスト.</param>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackMethod">Callback method.</param>
	void TweetWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod);

	/// <summary>
	/// Twitterでスクリーンショットを投稿する.
	/// </summary>
	/// <param name="text">投稿テキスト.</param>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackMethod">Callback method.</param>
	void TweetScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod);

	/// <summary>
	/// Twitterでスクリーンショットを投稿する.
	/// </summary>
	/// <param name="text">投稿テキスト.</param>
	/// <param name="url">URL.</param>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackMethod">Callback method.</param>
	void TweetScreenshotWithCallback (string text, string url, string callbackTargetGameObjectName, string callbackMethod);

	/// <summary>
	/// Twitterで画像を投稿する.
	/// </summary>
	/// <param name="text">投稿テキスト.</param>
	/// <param name="imgName">画像名.</param>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackMethod">Callback method.</param>
	void TweetImageWithCallback (string text, string imgName, string callbackTargetGameObjectName, string callbackMethod);

	/// <summary>
	/// Twitterで画像を投稿する.
	/// </summary>
	/// <param name="text">投稿テキスト</param>
	/// <param name="url">URL.</param>
	/// <param name="imgName">画像名.</param>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackMethod">Callback method.</param>
	void TweetImageWithCallback (string text, string url, string imgName, string callbackTargetGameObjectName, string callbackMethod);

	/// <summary>
	/// Facebookに投稿する.
	/// </summary>
	/// <param name="text">投稿テキスト</param>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackMethod">Callback method.</param>
	void FacebookWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod);

	/// <summary>
	/// Facebookにスクリーンショットを投稿する.
	/// </summary>
	/// <param name="text">投稿テキスト</param>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackMethod">Callback method.</param>
	void FacebookScreenshotWithCallback (string text, string callbackTargetGameObjectName, string callbackMethod);

	/// <summary>
	/// Facebookに画像を投稿する.
	/// </summary>
	/// <param name="text">投稿テキスト</param>
	/// <param name="image">画像名.</param>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackMethod">Callback method.</param>
	void FacebookImageWithCallback (string text, string image, string callbackTargetGameObjectName, string callbackMethod);

	/// <summary>
	/// Inits the battery listener.
	/// </summary>
	/// <param name="callbackTargetGameObjectName">Callback target game object name.</param>
	/// <param name="callbackBatteryLevelMethod">Callback battery level method.</param>
	/// <param name="callbackBatteryStateMethod">Callback battery state method.</param>
	void InitBatteryListener(string callbackTargetGameObjectName, string callbackBatteryLevelMethod, string callbackBatteryStateMethod);

	/// <summary>
	/// Gets the battery level.
	/// </summary>
	/// <returns>The battery level.</returns>
	string GetBatteryLevel();

	/// <summary>
	/// Gets the state of the battery.
	/// </summary>
	/// <returns>The state of the battery.</returns>
	string GetBatteryState();
}
