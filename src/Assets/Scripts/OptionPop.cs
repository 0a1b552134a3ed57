/*
 * Drives the pause/option popup for a stage scene, handling the Escape key, loss of focus and app
 * pause, and it can also force a stage clear. The static backkeyStatus decides what Escape does.
 * OptionPoping freezes time, shows the option canvas and sets backkeyStatus to 1 (game over) or 2
 * (normal pause). Start resets it to 0. An active ThiefManager dialog takes priority over every
 * backkeyStatus case. Goal writes maximum scores and mission flags, reports progress to
 * SocialManager and loads GoalScene or Ending.
 */
using AssemblyCSharp;
using Garvevik;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OptionPop : MonoBehaviour
{
	/// <summary>
	/// Disabled in Start and enabled only by OptionPoping; its parent object carries the ConfigUI
	/// that Update and OnApplicationFocus call into.
	/// </summary>
	public Canvas option;
	public UnityEngine.UI.Button configButton;
	public GameObject Number;
	/// <summary>
	/// Static, so every instance shares one value. 0 means Escape opens the pause, 1 returns to
	/// stage select, 2 calls ConfigUI.Restartloading, and 3 hides Number and reopens the pause.
	/// </summary>
	public static int backkeyStatus;
	GameObject Readyobj;
	GameObject GoObj;
    public GameObject ThiefManagerDialog;
    public Canvas ThiefManageCanvas;

    public static Transform instance = null;

	void Start()
	{
		option.enabled = false;
		instance = transform;
		backkeyStatus = 0;

        // Find returns null when the path is absent, which is why Update null-checks this before
        // use.
        ThiefManagerDialog = GameObject.Find ("ThiefManager/UICanvas (1)/DialogManager");

        // Looked up by scene path once here; OptionPoping later fades their SpriteRenderers to
        // transparent.
        Readyobj = GameObject.Find ("Main Camera/READY");
		GoObj = GameObject.Find ("Main Camera/GO");
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (ThiefManagerDialog != null && ThiefManagerDialog.activeInHierarchy) {
                // With ShowAlert set, Escape on the dialog quits the application; otherwise it
                // only plays a sound and closes the dialog.
                if (Storeddata.ShowAlert) {
                    Application.Quit ();
                } else {
                    // サウンド再生
                    SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (3, 0.7f);
                    ThiefManagerDialog.SetActive (false);
                }
            } else if (backkeyStatus == 0) { // itemWindowからの遷移
				if (!PlayerStatus.isTutorial) {
					OptionPoping (false);
				}
			} else if (backkeyStatus == 1) { // GameOverからの遷移
				// サウンド再生
				SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (3, 0.7f);
				// OptionPoping set timeScale to 0, so it must be restored before loading, or the
				// stage select scene would start frozen.
				Time.timeScale = 1;
                SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
                SceneManager.LoadScene("StgSelectScene");
			} else if (backkeyStatus == 2) { // (ゴール前提GameOver含まない)プレイ中（GA,時間制限など）
				option.transform.parent.GetComponent<ConfigUI>().Restartloading();
			} else if (backkeyStatus == 3) { // READY中、GO中非考慮
				// サウンド再生
				SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (2, 0.7f);
				// Number is hidden before the pause reopens; OptionPoping then changes
				// backkeyStatus from 3 to 2.
				Number.SetActive (false);
				OptionPoping (false);
			}
		}
	}

	void OnApplicationFocus (bool focusStatus)
	{
		// Only losing focus acts; regaining focus does nothing, so the game stays paused until the
		// player resumes it.
		if (!focusStatus) {
			if (backkeyStatus == 0) { // itemWindowからの遷移
				if (!PlayerStatus.isTutorial) {
					// The ConfigUI countdown is stopped before the pause reopens, so the countdown
					// does not continue while the app is in the background.
					option.transform.parent.GetComponent<ConfigUI> ().StopCountDown ();
					OptionPoping (false);
				}
			} else if (backkeyStatus == 3) { // READY中、GO中考慮
				Number.SetActive (false);
				option.transform.parent.GetComponent<ConfigUI> ().StopCountDown ();
				OptionPoping (false);
			}
		}
	}

	void OnApplicationPause (bool pauseStatus)
	{
		// Mirrors OnApplicationFocus but does not call StopCountDown.
		if (pauseStatus) {
			if (backkeyStatus == 0) { // itemWindowからの遷移
				if (!PlayerStatus.isTutorial) {
					OptionPoping (false);
					Debug.Log ("backkeyStatus == 0:OnApplicationPause");
				}
			} else if (backkeyStatus == 3) { // READY中、GO中考慮
				Number.SetActive (false);
				OptionPoping (false);
			}
		}
	}

	public void OptionPoping (bool isGameOver = false)
	{
		// Until the stage name fade-out has finished, the call does nothing at all, not even the
		// READY/GO fade.
		if (!CameraMove.isStageNameFadeOut) {
			return;
		}
		
		if (Readyobj.activeInHierarchy) {
			// Only alpha is set to 0 and RGB is kept, so the sprite stays active but becomes
			// invisible.
			Readyobj.GetComponent<SpriteRenderer> ().color = new Color (Readyobj.GetComponent<SpriteRenderer> ().color.r, Readyobj.GetComponent<SpriteRenderer> ().color.g, Readyobj.GetComponent<SpriteRenderer> ().color.b, 0.0f);
		}
		if (GoObj.activeInHierarchy) {
			GoObj.GetComponent<SpriteRenderer> ().color = new Color (GoObj.GetComponent<SpriteRenderer> ().color.r, GoObj.GetComponent<SpriteRenderer> ().color.g, GoObj.GetComponent<SpriteRenderer> ().color.b, 0.0f);
		}

		// Tutorial and goal exit only after READY/GO have already been made transparent.
		if (PlayerStatus.isTutorial) {
			return;
		}

		if (PlayerStatus.isGoal) {
			return;
		}

		// サウンド再生
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (2, 0.7f);
		// Freezes time-scaled updates until something sets timeScale back to 1.
		Time.timeScale = 0;

		option.enabled = true;

		if (isGameOver) {
			backkeyStatus = 1;
		} else {
			backkeyStatus = 2;
		}


		if (isGameOver) {
			// Relies on the canvas layout: child 1's child 0 holds the title Text, and child 1's
			// child 2 is hidden for game over.
			option.transform.GetChild (1).GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = "ゲームオーバー";
			option.transform.GetChild (1).GetChild (2).gameObject.SetActive (false);
		}

		configButton.interactable = false;
	}

	//チート関数
	public void CoinGADebug()
	{
		Goal ();
	}

	void Goal ()
	{
		// Score if every coin and good action is collected, for example coinMax 50 and gaMax 5
		// give 50*20 + 5*180 - 200 = 1700.
		int maxScore = CoinManagerScript.coinMax * 20 + GoodActinManager.gaMax * 180 - 200;

		//タイムチェック用
		PlayerStatus.isGoal = true;

		//スコア用変数を設定
		ScoreManagerScript.goodActionCount = GoodActinManager.gaMax;
		CoinManagerScript.coinCount = CoinManagerScript.coinMax;
		ScoreManagerScript.score = maxScore;

		ScoreManagerScript.trans.GetComponent<ScoreManagerScript> ().ScoreJudge();

		// Mission 1 of the current ministage is marked cleared on every call; missions 2 and 3
		// depend on current_high_score.
		MyDataManager.SetMissionCleared (true, Storeddata.StageNum, Storeddata.MinistageNum, 1);
		MyDataManager.GetHasTreasure (Storeddata.StageNum, Storeddata.MinistageNum, 1);

		// Stage 1-1 uses fixed thresholds instead of the maxScore formula.
		if (Storeddata.StageNum == 1 && Storeddata.MinistageNum == 1) {
			// スコア達成度判定
			if ((int)MyDataManager.current_high_score >= 976) {
				MyDataManager.SetMissionCleared (true, Storeddata.StageNum, Storeddata.MinistageNum, 2);
			}
			
			if ((int)MyDataManager.current_high_score == 1220) {
				MyDataManager.SetMissionCleared(true, Storeddata.StageNum, Storeddata.MinistageNum, 3);
				// 全てのステージを達成 
				if ((bool)MyDataManager.GetMissionCleared(Storeddata.StageNum, 1, 3) &&
				    (bool)MyDataManager.GetMissionCleared(Storeddata.StageNum, 2, 3) &&
				    (bool)MyDataManager.GetMissionCleared(Storeddata.StageNum, 3, 3)) {

                    SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.ALLSTAGE1CLEAR, 100.0, null);
				}
			}
			
		} else {
			// スコア達成度判定
			if ((int)MyDataManager.current_high_score >= (maxScore * 0.8f)) {
				MyDataManager.SetMissionCleared (true, Storeddata.StageNum, Storeddata.MinistageNum, 2);
			}
			
			// スコア獲得度判定
			if ((int)MyDataManager.current_high_score == maxScore) {
				MyDataManager.SetMissionCleared(true, Storeddata.StageNum, Storeddata.MinistageNum, 3);
				// 全てのステージを達成 
				if ((bool)MyDataManager.GetMissionCleared(Storeddata.StageNum, 1, 3) &&
				    (bool)MyDataManager.GetMissionCleared(Storeddata.StageNum, 2, 3) &&
				    (bool)MyDataManager.GetMissionCleared(Storeddata.StageNum, 3, 3)) {

					// Stage numbers 1 to 6 each map to their own ALLSTAGE ID; any other number
					// reports nothing.
					if (Storeddata.StageNum == 2) {
                        SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.ALLSTAGE2CLEAR, 100.0, null);
					} else if (Storeddata.StageNum == 3) {
                        SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.ALLSTAGE3CLEAR, 100.0, null);
					} else if (Storeddata.StageNum == 4) {
                        SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.ALLSTAGE4CLEAR, 100.0, null);
					} else if (Storeddata.StageNum == 5) {
                        SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.ALLSTAGE5CLEAR, 100.0, null);
					} else if (Storeddata.StageNum == 6) {
                        SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.ALLSTAGE6CLEAR, 100.0, null);
					} else if (Storeddata.StageNum == 1) {
                        SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.ALLSTAGE1CLEAR, 100.0, null);
					}
				}
			}
		}
		
		Storeddata.LastSceneData = Application.loadedLevelName;
		Storeddata.CurrentSceneData = "GoalScene";

		// Stage 6-3 loads Ending and returns early, so the ministage 3 block below, which would
		// report STAGE6CLEAR again, is skipped.
		if (Storeddata.StageNum == 6 && Storeddata.MinistageNum == 3) {
            SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
            SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.STAGE6CLEAR, 100.0, null);
            SceneManager.LoadScene("Ending");
			return;
		}

		if (Storeddata.MinistageNum == 3) {
			if (Storeddata.StageNum == 1) {
                SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.STAGE1CLEAR, 100.0, null);
			} else if (Storeddata.StageNum == 2) {
                SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.STAGE2CLEAR, 100.0, null);
			} else if (Storeddata.StageNum == 3) {
                SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.STAGE3CLEAR, 100.0, null);
			} else if (Storeddata.StageNum == 4) {
                SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.STAGE4CLEAR, 100.0, null);
			} else if (Storeddata.StageNum == 5) {
                SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.STAGE5CLEAR, 100.0, null);
			} else if (Storeddata.StageNum == 6) {
                SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress(ThiefGameCenterID.STAGE6CLEAR, 100.0, null);
			}
		}
        SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
        SceneManager.LoadScene("GoalScene");
	}
}
