/*
 * A persistent singleton that keeps the client registered with the game server and shows server
 * error dialogs. Whenever it starts or the app resumes, it requests sign-up if no user id is
 * saved, and otherwise runs a status check. Server errors reach OnError, which sets up a shared
 * Yes/No dialog from the error's fields. The static isInSignUp flag is set before each sign-up
 * request and cleared in either callback, so these paths and TitleButtonScript never issue two
 * requests at once. CheckAchievements reports progress for every saved-data condition that is met;
 * the title screen also calls it after a login.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using CodeStage.AntiCheat.ObscuredTypes;
using Garvevik;

/***************************************************************************************************************
 * オンラインと紐付いている情報
 ***************************************************************************************************************/
public class ThiefManager : SingletonMonoBehaviour<ThiefManager>
{
	#region フィールド

	/// <summary>
	/// Scene references for the single error dialog; OnError rewires the listeners, labels,
	/// visibility and positions of the buttons for each error, and HideDialog restores the button
	/// positions.
	/// </summary>
	public UnityEngine.UI.Button YesButton;
	public UnityEngine.UI.Button NoButton;
	public UnityEngine.UI.Text CancelText;
	public UnityEngine.UI.Text YesText;
	public UnityEngine.UI.Text MaitenanceText;
	public GameObject Dialog;

	/// <summary>
	/// Shared with TitleButtonScript.ContactButton, which follows the same set-before-request,
	/// clear-in-callback rule; if a callback never runs, no further sign-up is requested.
	/// </summary>
	public static bool isInSignUp = false;

	#endregion

	void Awake ()
	{
		// When this component is not the one Instance returns, its whole GameObject is destroyed,
		// so reloading the title scene does not leave a second manager behind.
		if (this != Instance) {
			Destroy (this.gameObject);
			return;
		}

		// Keeps the manager and its dialog alive across scene loads, so server callbacks that
		// arrive after a scene change still have their UI.
		DontDestroyOnLoad (this.gameObject);

	}

	#region 初期化
	// Use this for initialization
	void Start ()
	{
	//正規化からしか事前サインアップは呼んであげない
	if (string.IsNullOrEmpty(SaveDataManager.user_id)) {
		// Skips the request while another sign-up is still pending.
		if (isInSignUp == false) {
			isInSignUp = true;
			ServerAPI.SignUp (OnSignUp, OnError);
		}
	} else {
		// With a saved id there is no sign-up; the reply to the status check is read but does not
		// change any state.
		ServerAPI.StatusCheck (OnStatusCheck, OnError);

	}
}

	#endregion 初期化

	#region アプリケーションの振る舞い

	void OnApplicationFocus( bool isFocus )
	{
		// Regaining focus re-reports every achievement that is already earned, for example after
		// the player returns from a login screen.
		if (isFocus == true ) {
			CheckAchievements();
		}
	}

	void OnApplicationPause( bool isPause ){
			// Resuming from pause repeats the Start logic, so a device that had no network at
			// launch gets another chance to sign up.
			if (isPause == false) {
			//正規化からしか事前サインアップは呼んであげない
			if (string.IsNullOrEmpty(SaveDataManager.user_id)) {
				if (isInSignUp == false) {
					isInSignUp = true;
					ServerAPI.SignUp (OnSignUp, OnError);
				}
			} else {
				ServerAPI.StatusCheck (OnStatusCheck, OnError);

			}
		}
	}

	#endregion アプリケーションの振る舞い

	#region サインアップ

	public void TrySignUp()
	{
		// Called before the stage select scene loads; it does nothing once an id is saved or while
		// a request is pending.
		if (string.IsNullOrEmpty(SaveDataManager.user_id) && isInSignUp == false ) {
			isInSignUp = true;
			ServerAPI.SignUp (OnSignUp, OnError);
		}
	}


	#endregion サインアップ

	#region ステータスチェック

	public void OnStatusCheck (IDictionary jsonList)
	{
		bool isSuccess = jsonList != null && jsonList ["result_code"].ToString ().Equals ("0");
	}

	#endregion ステータスチェック

	#region エラー

	public void OnError (GarvevikWWWERROR err)
	{
		// Cleared first on every error, so the next Start, resume or TrySignUp can retry.
		isInSignUp = false;
		// サーバー接続時のエラー
		if (err.message != null && err.message.IndexOf ("host") >= 0) {
		} else if (!string.IsNullOrEmpty (err.message) && !string.IsNullOrEmpty (err.result_code)) {


			ShowDialog (err);

			// A blocking alert offers a single button: with a URL, Yes opens the page; without
			// one, No quits the app. The remaining button is centred at x 0.
			if (err.show_alert == true) {
				// TitleButtonScript.Update reads this flag, and while it is true the Escape key
				// quits the app.
				Storeddata.ShowAlert = true;
				if (err.url_flg == true) {
					YesButton.gameObject.SetActive (true);
					YesText.text = err.url_button;
					YesButton.onClick.RemoveAllListeners ();
					YesButton.onClick.AddListener (() => {
						OpenURLPage (err);
					});

					NoButton.gameObject.SetActive (false);
					// Yes takes No's y and z so that the lone button sits where the pair normally
					// sits.
					YesButton.transform.localPosition = new Vector3 (0, NoButton.transform.localPosition.y, NoButton.transform.localPosition.z);


				} else {
					YesButton.gameObject.SetActive (false);
					NoButton.gameObject.SetActive (true);
					CancelText.text = err.cancel_button;
					NoButton.onClick.RemoveAllListeners ();
					NoButton.onClick.AddListener (Quit);

					NoButton.transform.localPosition = new Vector3 (0, NoButton.transform.localPosition.y, NoButton.transform.localPosition.z);

				}

			} else if (err.show_alert == false) {
				Storeddata.ShowAlert = false;
				if (err.url_flg == true) {
					YesButton.gameObject.SetActive (true);
					YesText.text = err.url_button;
					YesButton.onClick.RemoveAllListeners ();
					YesButton.onClick.AddListener (() => {
						OpenURLPage (err);
					});

					NoButton.gameObject.SetActive (true);
					NoButton.onClick.RemoveAllListeners ();
					NoButton.onClick.AddListener (HideDialog);
					CancelText.text = err.cancel_button;

				} else {
					YesButton.gameObject.SetActive (false);
					NoButton.gameObject.SetActive (true);
					NoButton.onClick.RemoveAllListeners ();
					NoButton.onClick.AddListener (HideDialog);
					// Falls back to a fixed label when the server sends no cancel text.
					if (string.IsNullOrEmpty (err.cancel_button)) {
						CancelText.text = "キャンセル";
					} else {
						CancelText.text = err.cancel_button;
					}
					NoButton.transform.localPosition = new Vector3 (0, NoButton.transform.localPosition.y, NoButton.transform.localPosition.z);
				}
			}
		}
	}

	public void OpenURLPage(GarvevikWWWERROR err){
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
		Application.OpenURL (err.url);
	}

	public void OpenDialog (){
		SampleSoundManager.Instance.PlaySE( 1 );
		Dialog.SetActive (true);
	}

	public void ShowDialog (GarvevikWWWERROR err){
		MaitenanceText.text = err.message;
		SampleSoundManager.Instance.PlaySE( 1 );
		Dialog.SetActive (true);
	}
	public void HideDialog (){
		SampleSoundManager.Instance.PlaySE( 3, 0.7f );
		Dialog.SetActive (false);
		// Undoes the centring that OnError applies, putting No back at x -50 and Yes at x 305.
		// Both use No's y and z.
		NoButton.transform.localPosition = new Vector3 (-50, NoButton.transform.localPosition.y, NoButton.transform.localPosition.z);
		YesButton.transform.localPosition = new Vector3 (305, NoButton.transform.localPosition.y, NoButton.transform.localPosition.z );
	}

	public void Quit(){
		SampleSoundManager.Instance.PlaySE( 3, 0.7f );
		Application.Quit ();
	}

	#endregion エラー

	#region サインアップのコールバック

	//Callback
	public static void OnSignUp (IDictionary jsonList)
	{
		// Clears the pending flag first. A result_code of "0" or "1" both count as success and
		// store the returned user_id; any other reply leaves the id empty, so a later call
		// retries.
		isInSignUp = false;
		if (jsonList != null && (jsonList ["result_code"].ToString ().Equals ("0") || jsonList ["result_code"].ToString ().Equals ("1"))) {
			SaveDataManager.user_id = jsonList ["user_id"].ToString ();
		}
	}

	#endregion サインアップのコールバック

	/// <summary>
	/// Reports 100% for each condition that holds, on every call, with no record of earlier
	/// reports. It covers stages 1–6 fully cleared, stages 1–6 with all missions cleared,
	/// clear-count bonuses 1–4, and four total-score thresholds.
	/// </summary>
	public static void CheckAchievements(){
		if (MyDataManager.GetStageAllCleared (1) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.STAGE1CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllCleared (2) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.STAGE2CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllCleared (3) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.STAGE3CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllCleared (4) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.STAGE4CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllCleared (5) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.STAGE5CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllCleared (6) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.STAGE6CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllMissionCleared (1) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE1CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllMissionCleared (2) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE2CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllMissionCleared (3) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE3CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllMissionCleared (4) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE4CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllMissionCleared (5) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE5CLEAR, 100, null);
		}
		if (MyDataManager.GetStageAllMissionCleared (6) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE6CLEAR, 100, null);
		}
		if (MyDataManager.GetClearCountBonus (1) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.HANIWA1, 100, null);
		}
		if (MyDataManager.GetClearCountBonus (2) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.HANIWA2, 100, null);
		}
		if (MyDataManager.GetClearCountBonus (3) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.HANIWA3, 100, null);
		}
		if (MyDataManager.GetClearCountBonus (4) == true) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.HANIWA4, 100, null);
		}
		// The thresholds add up: a total of 53000 reports HIGH0 and HIGH1 but not HIGH2 (57500) or
		// HIGH3 (58300).
		if ( MyDataManager.TOTAL_SCORE_SUM >= 45000 ) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.HIGH0, 100, null);
		}
		if ( MyDataManager.TOTAL_SCORE_SUM >= 52500 ) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.HIGH1, 100, null);
		}
		if ( MyDataManager.TOTAL_SCORE_SUM >= 57500 ) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.HIGH2, 100, null);
		}
		if ( MyDataManager.TOTAL_SCORE_SUM >= 58300 ) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.HIGH3, 100, null);
		}
		if ( MyDataManager.ULTIMATE_CLEAR == true ) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.COMPLETE, 100, null);
		}
		// A visit value of 2 is the state that TitleButtonScript.Update writes once the site has
		// been shown.
		if ( MyDataManager.DORTEDOR_VISIT == 2 ) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.DORTEDORVISIT, 100, null);
		}
		if ( MyDataManager.GARVEVIK_VISIT == 2 ) {
			SocialManager.Instance.ReportProgress (ThiefGameCenterID.CHOGEVISIT, 100, null);
		}
	}

}
