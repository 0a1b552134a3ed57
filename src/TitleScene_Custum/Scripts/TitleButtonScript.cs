/*
 * Drives the title screen: the sound toggle, the options popup and its links, the contact form,
 * Google login with achievements and leaderboard, Escape key handling, and the async load of the
 * stage select scene. PopUpFlag records which popup is open (1 options, 2 back-key, 3 contact),
 * and Update sends Escape to the matching close method. Popups open and close through coroutines
 * that slide them with iTween between y -1000 and y -25 and switch BlackPanel and InfoCanvas. The
 * contact form shares ThiefManager.isInSignUp, so it never starts a sign-up while another is
 * pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using AssemblyCSharp;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Garvevik;

// タイトルボタン用スクリプト
public class TitleButtonScript : MonoBehaviour
{
	#region フィールド

	//サウンドのボタン
	public Button SoundOnButton;
	public Button SoundOffButton;
	public Button OptionButton;
	//バックキー用
	public GameObject BackKeyPop; 
	//電話ボタンポップ用
	public GameObject CallPop;
	//オプク用
	public GameObject Option;
	//読み込み中用
	public GameObject NowLoadingObj;
	//オプク後ろの黒
	public GameObject BlackPanel;
	//Canvasを参照
	public GameObject UICanvas;
	//戻るボタンのオブジェクト
	public GameObject BackButton;
	//カメラオブジェクト
	public GameObject CamaraObj;

	//ポップか通常かの判定
	public int PopUpFlag;

	//グーグルボタンを消すため設置
	public GameObject GoogleBtn;

	//リザルトからきたとうこうかつやつ
	bool SceneTransitionFlag;

	//きぎょうサイトが表示されたかどうか
	public int DortedorVisitFlag;
	//運営サイトが表示されたかどうか
	public int GarvevikVisitFlag;


	/// <summary>
	/// If this object is active, Escape hides it before any popup is handled.
	/// </summary>
	public GameObject ThiefManagerObj;

	public GameObject contactFailed;

	public Text IDText;
	public Text versionText;

	public GameObject InfoCanvas;

	#endregion

	#region 初期化
	// Use this for initialization
	void Start ()
	{
		// Sound_Option true means sound on; only the matching button stays visible, and when sound
		// is off the mute is applied right away.
		if(MyDataManager.Sound_Option == true){
			SoundOffButton.gameObject.SetActive(false);
		}else{
			SoundOnButton.gameObject.SetActive(false);
			SoundManager.IsMute = true;
			SoundManager.Instance.SetVolumeMute();
		}

		// Allows exactly one start tap until the scene is reloaded.
		SceneTransitionFlag = true;

		//いらにゃいもの達を消す。
		Option.transform.localPosition = new Vector3 (0, -1000, 0);
		// Parks Option at the same off-screen y -1000 that the slide coroutines use, then hides
		// every popup.
		Option.SetActive (false);
		BlackPanel.SetActive (false);
		BackKeyPop.SetActive (false);
		CallPop.SetActive (false);
		NowLoadingObj.SetActive (false);
		BackKeyPop.SetActive (false);
		
		
		// Starts title BGM index 0 only when BGMIndexInPlaying is -1.
		if(SampleSoundManager.Instance.BGMIndexInPlaying == -1)
		SampleSoundManager.Instance.PlayBGM (0, true, 0.3f);

		//グーグルログインされているかどうか。googleのボタンを消すか
		if (SocialManager.Instance.isLogin) {
			GoogleBtn.SetActive (false);
		} else {
			GoogleBtn.SetActive (true);
		}
		// Checks the login state every 0.3 s for the life of this component, because a login can
		// finish outside GoogleButton's callback.
		StartCoroutine (checkGpgLogin ());

		// Copied so that Update can spot a visit value of 1 and promote it once.
		DortedorVisitFlag = MyDataManager.DORTEDOR_VISIT;
		GarvevikVisitFlag = MyDataManager.GARVEVIK_VISIT;
	}
	IEnumerator checkGpgLogin(){
		while(true){
			if (SocialManager.Instance.isLogin) {
				GoogleBtn.SetActive (false);
			} else {
				GoogleBtn.SetActive (true);
			}
			yield return new WaitForSeconds(0.3f);
		}
	}
	//入力を受け付けない間は常に黒いやつを起動
	void Update ()
	{
		// Both labels are rebuilt every frame, so a user_id stored by a sign-up callback shows up
		// with no extra call.
		versionText.text = "Version : " + Application.version;
		IDText.text = GetIDText();

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// While a blocking server alert is up, Escape quits the app instead of closing
			// anything.
			if (Storeddata.ShowAlert){
				BackKeyQuit();
				return;
			}
			// Checked in order: ThiefManager object, contact-failed popup, then PopUpFlag. Only
			// the first match acts.
			if (ThiefManagerObj != null && ThiefManagerObj.activeInHierarchy
			    ){
				SampleSoundManager.Instance.PlaySE( 3, 0.7f );
				ThiefManagerObj.SetActive(false);
			}else if(contactFailed.activeSelf){
				// Each close runs 0.2 s later through Invoke, which calls the named method.
				Invoke ("CloseContactFailed", 0.2f);
			}else if (PopUpFlag == 3) {
				Invoke ("CloseContactPop", 0.2f);
			} else if (PopUpFlag == 2) {
				Invoke ("CloseBackKeyPop", 0.2f);
			} else if (PopUpFlag == 1) {
				Invoke ("OptionClose", 0.2f);
			} else if (PopUpFlag == 4) {
				// Flag 4 only plays a sound, and flags 5 and 6 ignore Escape; with no popup open
				// (0), the back-key popup opens.
				SampleSoundManager.Instance.PlaySE( 3, 0.7f );
			} else if (PopUpFlag == 5 || PopUpFlag == 6){
				
			}else {
				PopUpFlag = 2;
				Invoke ("OpenBackKeyPop", 0.2f);
			}
		}

		// A value of 1 becomes 2 only once: it is saved and reported here, and CheckAchievements
		// looks for 2.
		if (GarvevikVisitFlag == 1) {
			GarvevikVisitFlag = 2;
			MyDataManager.GARVEVIK_VISIT = 2;
			SocialManager.Instance.ReportProgress(ThiefGameCenterID.CHOGEVISIT, 100, null);
		}
		if (DortedorVisitFlag == 1) {
			DortedorVisitFlag = 2;
			MyDataManager.DORTEDOR_VISIT = 2;
			SocialManager.Instance.ReportProgress(ThiefGameCenterID.DORTEDORVISIT, 100, null);
		}

	}

	private string GetIDText(){
		System.Text.StringBuilder builder = new System.Text.StringBuilder(string.Empty);
		string userId = SaveDataManager.user_id.ToString();
		if (!string.IsNullOrEmpty(userId))
		{
			// Expects an id of at least nine characters, shown as three groups of three; for
			// example "123456789" becomes "ID : 123 456 789".
			builder.AppendFormat("ID : {0} {1} {2}", userId.Substring(0, 3), userId.Substring(3, 3), userId.Substring(6, 3));
		}
		else
		{
			builder.AppendFormat("ID : Guest");
		}

		return builder.ToString();
	}


	#endregion

	#region 画面タップでゲームスタート

	public void TapToStart()
	{
		SampleSoundManager.Instance.PlaySE( 0 );

		//トランジション貼ってた用
		if (SceneTransitionFlag) {
			// Clearing the flag stops repeated taps from starting a second scene load.
			StartCoroutine("NowLoading");
			SceneTransitionFlag = false;
		}
	}

	#endregion 画面タップでゲームスタート

	#region サウンド切り替え
	//サウンドオーン
	public void SoundOn()
	{
		// Saves the choice before changing the mute state, so it carries over to the next launch.
		MyDataManager.Sound_Option = true;
		SaveDataManager.Save();
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );

		SoundOnButton.gameObject.SetActive (true);
		SoundOffButton.gameObject.SetActive (false);
		SoundManager.IsMute = false;
		SoundManager.Instance.SetVolumeMute();
	}

	//サウンドオフ
	public void SoundOff()
	{
		MyDataManager.Sound_Option = false;
		SaveDataManager.Save();
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );

		SoundOnButton.gameObject.SetActive (false);
		SoundOffButton.gameObject.SetActive (true);
		SoundManager.IsMute = true;
		SoundManager.Instance.SetVolumeMute();
	}

	#endregion サウンド切り替え

	#region オプションを開く
	//オプション開く
	public void OptionPop()
	{
		SampleSoundManager.Instance.PlaySE( 1 );
		// Shows Option at once with no slide or black panel, and hides the button that opened it.
		OptionButton.gameObject.SetActive(false);
		Option.SetActive (true);

	}

	#endregion オプションを開く

	#region オプションを閉じる
	//オプションを閉じるやつ
	public void OptionClose()
	{
		SampleSoundManager.Instance.PlaySE( 3, 0.7f );
		// The coroutine slides Option off and deactivates it after 0.5 s; it also resets
		// PopUpFlag, which is set to 0 here right away.
		StartCoroutine ("ClosePopUpCoroutine", Option);
		OptionButton.enabled = true;
		PopUpFlag = 0;
	}

	#endregion フィールド

	#region オプションからオプションを開く
	//オプションからオプションを開く
	public void OptionOpen()
	{
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
		// Opening through the coroutine disables OptionButton and marks the options popup as open
		// for Escape handling.
		StartCoroutine ("OpenPopUpCoroutine", Option);
		OptionButton.enabled = false;
		PopUpFlag = 1;
	}

	#endregion オプションやつらを開く

	#region オプションのURLは同じ

	//規約
	public void PolicyButton()
	{
		Application.OpenURL(ServerManager.GetKiyakuURL());
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
	}
	
	//著作権
	public void CopyrightButton()
	{
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
		Application.OpenURL(ServerManager.GetCopyRightURL());

	}

	//コンタクトポップ
	public void ContactPop()
	{
		CallPop.SetActive(true);
		BackButton.SetActive (false);
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );

		//ブラックパネルの参照をコールポップにして、コールポップを閉じても黒画面残るバグを防ぐ
		BlackPanel.transform.parent = Option.transform;
		// While the contact popup is open, Escape calls CloseContactPop.
		PopUpFlag = 3;
	}

	//ContactPopCloseが消えたため
	//コンタクトポップを閉じる
	public void CloseContactPop()
	{
		// Returns to 1 because the options popup is still open under the contact popup.
		PopUpFlag = 1;
		
		SampleSoundManager.Instance.PlaySE( 3, 0.7f );

		BackButton.SetActive (true);
		CallPop.SetActive(false);
		// Moves BlackPanel back under UICanvas, undoing the reparent done in ContactPop.
		BlackPanel.transform.parent = UICanvas.transform;
	}

	//コンタクトボタン
	public void ContactButton()
	{
		// With no id and a reachable network, it signs up first and opens the form from the
		// callback. With an id, or when offline, it opens the form at once, and the id part may be
		// empty. A tap while another sign-up is pending does nothing.
		if(string.IsNullOrEmpty(SaveDataManager.user_id) && Application.internetReachability != NetworkReachability.NotReachable){
			if (ThiefManager.isInSignUp == false) {
				ThiefManager.isInSignUp = true;
				ServerAPI.SignUp (OnSignUpForContact, OnSignUpErrorForContact);
			}
		}else{
			ContactButtonActual();
		}
		
	}

	//Callback
	public void OnSignUpForContact (IDictionary jsonList)
	{
		ThiefManager.isInSignUp = false;
		// Applies the same success codes as ThiefManager.OnSignUp; any other reply shows the
		// contact-failed popup, which Escape can close.
		if (jsonList != null && (jsonList ["result_code"].ToString ().Equals ("0") || jsonList ["result_code"].ToString ().Equals ("1"))) {
			SaveDataManager.user_id = jsonList ["user_id"].ToString ();
			ContactButtonActual();
		} else {
			contactFailed.SetActive(true);
		}
	}
	public void OnSignUpErrorForContact (GarvevikWWWERROR err)
	{
		ThiefManager.isInSignUp = false;
		contactFailed.SetActive(true);
	}

	void ContactButtonActual(){
		// Each value is URL-escaped because it is added as a query parameter.
		string userID = WWW.EscapeURL(SaveDataManager.user_id);
		string device = WWW.EscapeURL(SystemInfo.deviceModel);
		string OS = WWW.EscapeURL(SystemInfo.operatingSystem);
		string app = WWW.EscapeURL(Garvevik.Native.GetAppVersion());


		string endPoint = "https://inquiry.example/inquiry/game/form.php?game_id=game041";
		
		var url = endPoint + "&entry_id=" + userID
			+ "&entry_os=" + OS
				+ "&entry_model=" + device
				+ "&entry_appli=" + app;
		Application.OpenURL(url);

		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
	}

	//グーグルボタン
	public void GoogleButton()
	{
		NowLoadingObj.SetActive(true);

		SampleSoundManager.Instance.PlaySE( 2, 0.7f );

		// The loading overlay stays up until the login callback runs, whether it succeeds or
		// fails.
		SocialManager.Instance.Login(delegate(bool isSuccessed) {

			// ローディング画像を消す（ログインが失敗/成功しても消す）
			NowLoadingObj.SetActive(false);

			if (!isSuccessed) {
				Native.ShowDialog( "ログイン失敗", "ログインに失敗しました。", null, string.Empty );
			}else{
				GoogleBtn.SetActive(false);
				ThiefManager.CheckAchievements();
			}
		});
	}
	//実績ボタン
	public void JissekiButton()
	{
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );

		// GameCenter系マネージャーを取得（絶対にNULLではない）
		SocialManager gameCenterMgr = SocialManager.Instance;

		// ログインしていないかどうかを判定
		if( !gameCenterMgr.isLogin )
		{
			// ローディング画像を表示
			NowLoadingObj.SetActive(true);

			// ログインしていないので、なんだっけ
			bool isCallBackIsCalled = false;
			gameCenterMgr.Login( delegate(bool isSuccessed) {
				// The local flag makes the callback body run at most once, even if Login invokes
				// it again.
				if( !isCallBackIsCalled )
				{
					isCallBackIsCalled = true;

					// ログインが成功したか？
					if( isSuccessed )
					{
						// 【成功】
						gameCenterMgr.ShowAchievements();
						GoogleBtn.SetActive(false);
						ThiefManager.CheckAchievements();
					}
					else
					{
						// 【失敗】
						Native.ShowDialog( "ログイン失敗", "ログインに失敗しました。", null, string.Empty );
					}
					
					// ローディング画像を消す
					NowLoadingObj.SetActive(false);
				}
			} );
		}
		else
		{
			// ログイン済みなのでアチーブメント画面を開く
			gameCenterMgr.ShowAchievements();
		}
	}

	//データボタン
	public void DataButton()
	{
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
	}

	//レビューボタン
	public void ReviewButton()
	{
		// The URL comes back asynchronously and is opened in OnGetReviewURL.
		ServerAPI.GetReviewURL (OnGetReviewURL,null);
		
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
	}
	
	//Callback
	public static void OnGetReviewURL (IDictionary jsonList)
	{
		// Opens the returned URL only when result_code is "0".
		if (jsonList != null && jsonList ["result_code"].ToString ().Equals ("0")) {
			string url = jsonList["url"].ToString ();
			Application.OpenURL( url );
		}

	}

	//ランキングボタン
	public void RankingButton()
	{
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );

		// GameCenter系マネージャーを取得（絶対にNULLではない）
		SocialManager gameCenterMgr = SocialManager.Instance;
		
		// ログインしていないかどうかを判定
		if( !gameCenterMgr.isLogin )
		{
			
			// ローディング画像を表示
			NowLoadingObj.SetActive(true);

			// ログインしていないので、なんだっけ
			bool isCallBackIsCalled = false;
			gameCenterMgr.Login( delegate(bool isSuccessed) {
				// Same run-once guard as JissekiButton; on success it shows the leaderboard
				// instead of achievements.
				if( !isCallBackIsCalled )
				{
					isCallBackIsCalled = true;
					
					// ログインが成功したか？
					if( isSuccessed )
					{
						// 【成功】
						gameCenterMgr.ShowLeaderBoard();
						GoogleBtn.SetActive(false);
						ThiefManager.CheckAchievements();
					}
					else
					{
						// 【失敗】
						Native.ShowDialog( "ログイン失敗", "ログインに失敗しました。", null, string.Empty );
					}

					// ローディング画像を消す
					NowLoadingObj.SetActive(false);
				}
			} );
		}
		else
		{
			// ログイン済みなのでランキング画面を開く
			gameCenterMgr.ShowLeaderBoard();
		}
	}

	#endregion フィールド

	#region バックキー用ポップ

	//バックキーアクション
	public void BackKeyQuit()
	{
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
		// The coroutine waits 0.1 s after a sound effect and then quits.
		StartCoroutine ("DeathWithshortLag");

	}

	//バックキーのポップを閉じる
	public void CloseBackKeyPop()
	{
		SampleSoundManager.Instance.PlaySE( 3, 0.7f );
		StartCoroutine ("ClosePopUpCoroutine",BackKeyPop);
	}

	//バックキーのポップを開く
	public void OpenBackKeyPop()
	{
		// Set before the coroutine's 0.2 s delay, so Escape in that window already counts as
		// closing this popup.
		PopUpFlag = 2;
		
		StartCoroutine ("OpenPopUpCoroutine", BackKeyPop);
	}

	//問い合わせ失敗のポップを閉じる
	public void CloseContactFailed()
	{
		contactFailed.SetActive(false);
	}

	#endregion バックキーのポップ

	#region アプリケーションを閉じる

	// アプリケーションを閉じる
	IEnumerator DeathWithshortLag()
	{
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
		
		yield return new WaitForSeconds (0.1f);
		Application.Quit();	//Applicationを閉じます
		yield return null;
	}

	#endregion アプリケーションを閉じる

	#region ポップを閉じる
	//ポップを閉じるコルーチン
	IEnumerator ClosePopUpCoroutine(GameObject gameObj)
	{
		
		#region 黒画面↴
		//いつもブラックパネルのpopが消えるの遅いからこうした
		iTween.MoveTo (gameObj, iTween.Hash("y", -1000, "time", 1.5f, "islocal", true));
		#endregion
		// The iTween slide runs for 1.5 s, but the object is deactivated after 0.5 s, so only part
		// of the slide is seen.
		yield return  new WaitForSeconds(0.5f);

		gameObj.SetActive (false);
		BlackPanel.SetActive (false);
		InfoCanvas.SetActive(true);
		// Every close ends with no popup marked as open, whichever popup was closed.
		PopUpFlag = 0;
		yield return null;
	}
	#endregion ポップを閉じる

	#region ポップを開く
	//ポップを開くコルーチン
	IEnumerator OpenPopUpCoroutine(GameObject gameObj)
	{
		SampleSoundManager.Instance.PlaySE( 2, 0.7f );
		//コルーチンをしたのは閉じる音と同じ時間に開く音が聞こえないようにし、被らせない為
		yield return  new WaitForSeconds(0.2f);
		// The open sound plays 0.2 s after the click sound.
		SampleSoundManager.Instance.PlaySE( 1 );
		// Resets to the off-screen start each time, so the slide always runs from -1000 to -25
		// over 0.5 s.
		gameObj.transform.localPosition = new Vector3 (0, -1000, 0);

		gameObj.SetActive (true);

		iTween.MoveTo (gameObj, iTween.Hash("y", -25, "time", 0.5f, "islocal", true));

		#region 黒画面↴
		// Mirrors the close coroutine: the black panel comes up and InfoCanvas hides while a popup
		// is open.
		BlackPanel.SetActive (true);
		InfoCanvas.SetActive(false);
		#endregion

		yield return null;
	}
	#endregion ポップを開く
	
	#region 読み込み中

	// ステージ選択シーンの読み込み
	IEnumerator NowLoading()
	{
		NowLoadingObj.SetActive(true);
		// A device that still has no id gets one more sign-up attempt while the next scene loads.
		ThiefManager.Instance.TrySignUp ();

		AsyncOperation async;
		
		// シーンの読み込み
		async = Application.LoadLevelAsync ("StgSelectScene");
		
		// 読み込み完了してもすぐには遷移しない設定
		async.allowSceneActivation = false;
		
		// 読み込みの進捗が90％になるまで待機
		while (async.progress < 0.9f) {
			// With allowSceneActivation false, Unity holds progress at 0.9 until activation is
			// allowed, so the loop waits for that value and no higher.
			yield return new WaitForEndOfFrame ();
		}
		
		// 読み込みが終わったら遷移する
		async.allowSceneActivation = true;
		
		yield return null;
	}

	#endregion 読み込み中
}
