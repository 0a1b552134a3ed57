/*
 * Runs the result screen. Start fills in the totals, hides the award popup and disables the
 * buttons. Each call to TreasureHandle then shows at most one newly earned award: it marks the
 * award's saved flag, loads a numbered sprite and its text, shows the popup and saves. Closing the
 * popup through TreasureClosing calls TreasureHandle again, so pending awards appear one after
 * another, and only when none is left are the buttons enabled. Replay, next stage and stage select
 * all load their scene through the NowLoading coroutine, which records the target scene first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Garvevik;
using AssemblyCSharp;

public class ResultScript: MonoBehaviour 
{
	/// <summary>
	/// Minimum number of seconds between accepted Tweet calls.
	/// </summary>
	private const float clickTimeThreshold = 1f;
	public GameObject NowLoadingObj;
	string nowScene;

	//リザルト上に表示するテキスト
	string GetMessage="を手に入れた！";

	//星4つ目のHUD
	public Image ShiningStar1;
	public Image ShiningStar2;
	public Image ShiningStar3;

	//スコアの計算結果
	public Text GATotalText;
	public Text CoinTotalText;

	public Canvas TreasureBox;				//写真を入れる段ボールの絵
	public Image TreasureImage;				//取った秘宝のスプライト
	public Text TreasureMessageText;		//取った秘宝の名前
	public Text TreasureConditionText;		//取った秘宝の入手条件

	//ゲッターからとれるそれぞれの秘宝のリスト
	public string[] TreasureArray;
	/// <summary>
	/// Filled in Start from ClearManagerScript. Both arrays are indexed by award number minus one,
	/// so they need at least 40 entries for the final award.
	/// </summary>
	string[] TreasureConditionArray;
	string nextStageString;

	//段ボールを出しているかどうかのフラグ
	public bool PopUpFlagClone;
	/// <summary>
	/// True while an award popup is open. Update uses it to decide whether Escape closes the popup
	/// or leaves for stage select.
	/// </summary>
	public bool PopUpFlag;

	//ボタン
	public Button TweetButton;
	public Button ReplayButton;
	public Button StageSelectButton;

	//ツイート用	
	public string TwitterText = "【跳べ！怪盗少女】";
	public string TwitterTag = "ゲームスタジオ,跳べ怪盗少女";
	public string TwitterURL = "https://www.game.example/product/kaitou";

	/// <summary>
	/// Indexed by StageNum - 1 in Tweet, so StageNum must be 1 to 6.
	/// </summary>
	private string[] StageNameArray = {"廃工場", "大聖堂", "時計塔", "大橋", "王宮", "水晶宮"};
	private SNSShare snsShare;
	private float buttonClickedTime;

// Use this for initialization
void Start () 
{
		// Starts BGM track 3 only when it is not already playing, so music carried over from
		// before does not restart.
		if (SingletonMonoBehaviour<SampleSoundManager>.Instance.BGMIndexInPlaying != 3) {
			SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM (3, true, 0.4f);
		}
		//ロード中のUI
		NowLoadingObj.SetActive (false);

		//スコアの計算結果
		GATotalText.text = "/ " + Storeddata.maxGoodAction.ToString();
		CoinTotalText.text = "/ " + Storeddata.maxCoin.ToString();

		snsShare = SNSShare.GetInstance();

		TreasureBox.gameObject.SetActive(false);
		ShiningStar1.enabled = false;
		ShiningStar2.enabled = false;
		ShiningStar3.enabled = false;

		// The buttons stay disabled until TreasureHandle finds no pending award.
		TweetButton.interactable = false;
		ReplayButton.interactable = false;
		StageSelectButton.interactable = false;

		// Both arrays come from a ClearManagerScript on the same GameObject, which must be present
		// when Start runs.
		TreasureArray = GetComponent<ClearManagerScript> ().Treasures;
		TreasureConditionArray = GetComponent<ClearManagerScript> ().TreasureConditionArray;



}

// Update is called once per frame	
void Update () 
{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			if (PopUpFlag)
			{
					// Both actions run 0.2 seconds later through Invoke, which calls the method by
					// its name.
					Invoke ("TreasureClosing", 0.2f);
			} 
			else 
			{
					Invoke ("MainMenuSceneLoading", 0.2f);
			}
		}
}

public void ReplaySceneLoading () 
{
		// Disabled first so that a second tap cannot start another load.
		ReplayButton.interactable = false;

		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (2, 0.7f);
		StartCoroutine ("NowLoading", Storeddata.LastSceneData);
}


public void NextScecneLoading()
{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (2, 0.7f);
		// Advances the mini-stage and rolls over after 3. From stage 2, mini-stage 3, the counter
		// reaches 4, is reset to 1 and StageNum becomes 3, which gives the scene name
		// Stage31Scene.
		Storeddata.MinistageNum++;

		if (Storeddata.MinistageNum == 4) {
			Storeddata.MinistageNum = 1;
			Storeddata.StageNum++;
		}

		//遷移
		nextStageString = "Stage" + Storeddata.StageNum + Storeddata.MinistageNum + "Scene";

		StartCoroutine("NowLoading",nextStageString);
}

public void TreasureClosing()
{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (3, 0.7f);
		TreasureHandle ();
}

public void TreasureHandle(){
		//ステージ内のミニステージをすべてクリアしたら
		if(!MyDataManager.GetStageAllCleared(Storeddata.StageNum) && MyDataManager.GetHighScore(Storeddata.StageNum,1) != 0 && MyDataManager.GetHighScore(Storeddata.StageNum,2) != 0 && MyDataManager.GetHighScore(Storeddata.StageNum,3) != 0)
		{
			// Reached when the stage is not yet marked fully cleared and all three of its
			// mini-stages have a nonzero high score. The branches below are tested in order and
			// only the first match runs. Each branch sets its flag before saving, which keeps it
			// from matching again.
			MyDataManager.SetStageAllCleared(true,Storeddata.StageNum);

			// The award number is 4 times the stage. Stage 2 gives 8, which is loaded as Image/08
			// with text index 7. Stage 3 gives 12, which is loaded as Image/12.
			int treasureNum = 4 * Storeddata.StageNum;

			// Numbers below 10 get a leading zero to match two-digit sprite names.
			if(treasureNum < 10)
			{
				TreasureImage.sprite = Resources.Load<Sprite>("Image/0" + treasureNum.ToString());
			}
			else
			{
				TreasureImage.sprite = Resources.Load<Sprite>("Image/" + treasureNum.ToString());
			}

			TreasureMessageText.text = TreasureArray[treasureNum - 1] +GetMessage;
			TreasureConditionText.text = TreasureConditionArray[treasureNum - 1];
			TreasureBox.gameObject.SetActive(true);
			PopUpFlag = true;
			SaveDataManager.Save();
		}
		else if(MyDataManager.GetMissionCleared(Storeddata.StageNum,1,3) && MyDataManager.GetMissionCleared(Storeddata.StageNum,2,3) && MyDataManager.GetMissionCleared(Storeddata.StageNum,3,3)  && !MyDataManager.GetStageAllMissionCleared(Storeddata.StageNum) )
		{
			// Reached when mission 3 is cleared on all three mini-stages and the stage's
			// all-mission flag is still false.
			MyDataManager.SetStageAllMissionCleared(true, Storeddata.StageNum);

			// Stages 1 to 6 map to awards 25 to 30. For example, stage 1 gives 25, which loads
			// sprite Image/25 and text index 24.
			var treasureNum = 24 + Storeddata.StageNum;

			TreasureImage.sprite = Resources.Load<Sprite>("Image/" + treasureNum.ToString());

			TreasureMessageText.text =  TreasureArray[treasureNum - 1]+ GetMessage;
			TreasureConditionText.text = TreasureConditionArray[treasureNum - 1];
			TreasureBox.gameObject.SetActive(true);
			PopUpFlag = true;
			SaveDataManager.Save();
		}
		else if(!MyDataManager.GetClearCountBonus(1) && MyDataManager.CLEAR_COUNT >= 5)
		{	
			// Clear-count awards use thresholds of 5, 15, 30, 50 and 100, with sprites 31 to 35
			// and array indices 30 to 34. With a count of 20 and no bonus taken, one call shows
			// the award for 5 and the next call shows the award for 15.
			MyDataManager.SetClearCountBonus (true, 1);
			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.HANIWA1, 100, null);

			TreasureImage.sprite = Resources.Load<Sprite> ("Image/31");

			TreasureMessageText.text =  TreasureArray[30]+ GetMessage;
			TreasureConditionText.text = TreasureConditionArray[30];
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save();
		}
		else if(!MyDataManager.GetClearCountBonus(2) && MyDataManager.CLEAR_COUNT >= 15)
		{	
			MyDataManager.SetClearCountBonus (true, 2);
			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.HANIWA2, 100, null);

			TreasureImage.sprite = Resources.Load<Sprite> ("Image/32");

			TreasureMessageText.text =  TreasureArray[31]+ GetMessage;
			TreasureConditionText.text = TreasureConditionArray[31];
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save();
		}
		else if(!MyDataManager.GetClearCountBonus(3) && MyDataManager.CLEAR_COUNT >= 30)
		{	
			MyDataManager.SetClearCountBonus (true, 3);
			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.HANIWA3, 100, null);

			TreasureImage.sprite = Resources.Load<Sprite> ("Image/33");

			TreasureMessageText.text =  TreasureArray[32]+ GetMessage;
			TreasureConditionText.text = TreasureConditionArray[32];
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save ();
		}
		else if(!MyDataManager.GetClearCountBonus(4) && MyDataManager.CLEAR_COUNT >= 50)
		{	
			MyDataManager.SetClearCountBonus (true, 4);


			TreasureImage.sprite = Resources.Load<Sprite> ("Image/34");

			TreasureMessageText.text =  TreasureArray[33]+ GetMessage;
			TreasureConditionText.text = TreasureConditionArray[33];
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save ();
		}
		else if(!MyDataManager.GetClearCountBonus(5) && MyDataManager.CLEAR_COUNT >= 100)
		{	
			MyDataManager.SetClearCountBonus (true, 5);

			TreasureImage.sprite = Resources.Load<Sprite> ("Image/35");

			TreasureMessageText.text =  TreasureArray[34]+GetMessage;
			TreasureConditionText.text = TreasureConditionArray[34];
			TreasureBox.gameObject.SetActive (true);
			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.HANIWA4, 100, null);
			PopUpFlag = true;
			SaveDataManager.Save ();
		}
		else if(!MyDataManager.GetScoreSumBonus(1) && MyDataManager.TOTAL_SCORE_SUM >= 45000)
		{	
			// Total-score awards use thresholds of 45000, 52500, 57500 and 58300, with sprites 36
			// to 39 and indices 35 to 38.
			MyDataManager.SetScoreSumBonus (true, 1);

			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.HIGH0, 100, null);


			TreasureImage.sprite = Resources.Load<Sprite> ("Image/36");

			TreasureMessageText.text =  TreasureArray[35]+GetMessage;
			TreasureConditionText.text = TreasureConditionArray[35];
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save ();
		}
		else if(!MyDataManager.GetScoreSumBonus(2) && MyDataManager.TOTAL_SCORE_SUM >= 52500)
		{	
			MyDataManager.SetScoreSumBonus (true, 2);
			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.HIGH1, 100, null);


			TreasureImage.sprite = Resources.Load<Sprite> ("Image/37");

			TreasureMessageText.text =  TreasureArray[36]+GetMessage;
			TreasureConditionText.text = TreasureConditionArray[36];
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save ();
		}
		else if(!MyDataManager.GetScoreSumBonus(3) && MyDataManager.TOTAL_SCORE_SUM >= 57500)
		{	
			MyDataManager.SetScoreSumBonus (true, 3);


			TreasureImage.sprite = Resources.Load<Sprite> ("Image/38");

			TreasureMessageText.text =  TreasureArray[37]+GetMessage;
			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.HIGH2, 100, null);
			TreasureConditionText.text = TreasureConditionArray[37];
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save ();
		}
		else if(!MyDataManager.GetScoreSumBonus(4) && MyDataManager.TOTAL_SCORE_SUM >= 58300)
		{	
			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.HIGH3, 100, null);
			MyDataManager.SetScoreSumBonus (true, 4);

			TreasureImage.sprite = Resources.Load<Sprite> ("Image/39");

			TreasureMessageText.text =  TreasureArray[38]+GetMessage;
			TreasureConditionText.text = TreasureConditionArray[38];
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save ();
		}
		else if(!MyDataManager.ULTIMATE_CLEAR && MyDataManager.GetScoreSumBonus(4) &&  MyDataManager.GetClearCountBonus(5) && MyDataManager.GetStageAllMissionCleared(1) && MyDataManager.GetStageAllMissionCleared(2) && MyDataManager.GetStageAllMissionCleared(3) && MyDataManager.GetStageAllMissionCleared(4) && MyDataManager.GetStageAllMissionCleared(5) &&  MyDataManager.GetStageAllMissionCleared(6) )
		{
			// The final award needs the last score bonus, the last clear-count bonus and
			// all-mission clears on all six stages. It is kept by its own flag rather than a bonus
			// slot.
			MyDataManager.ULTIMATE_CLEAR = true;

			TreasureImage.sprite = Resources.Load<Sprite> ("Image/40");

			TreasureMessageText.text =  TreasureArray[39]+GetMessage;
			TreasureConditionText.text = TreasureConditionArray[39];
			SingletonMonoBehaviour<SocialManager>.Instance.ReportProgress (ThiefGameCenterID.COMPLETE, 100, null);
			TreasureBox.gameObject.SetActive (true);
			PopUpFlag = true;
			SaveDataManager.Save ();
		}
		else
		{
			// No award was pending. The popup is hidden, the three buttons become usable and
			// PopUpFlag is cleared, so Escape now leads to stage select.
			TreasureBox.gameObject.SetActive(false);

			TweetButton.interactable = true;
			ReplayButton.interactable = true;
			StageSelectButton.interactable = true;
			PopUpFlag = false;

			if(LobiManager.isRec){				//録画してたら終了
				LobiManager.Stop ();
				LobiManager.ShowView("跳べ！怪盗少女","■怪盗少女の新感覚脱出ランゲーム！■\n▼怪盗少女の大脱出！\n「世界の中心」と謳われる街で、日夜華麗に盗みを働く怪盗少女「ビビ」。そしてビビを追いかける、エリート警官の「ユスティ」。夜の街を舞台に二人の激しい(!?)戦いが今幕を開ける！",
					0, string.Empty, null);
				// Clearing the flag means a later call does not stop the recording or show the
				// view again.
				LobiManager.isRec=false;
			}
		}
}

public void MainMenuSceneLoading()
{
		StageSelectButton.interactable = false;
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (2, 0.7f);
		// The flag is set for every stage except 6-3, the last mini-stage.
		if (Storeddata.StageNum != 6 || Storeddata.MinistageNum != 3) {
			Storeddata.StageClearBackFlag = true;				//このフラグで、ステージクリアから帰ってきたかどうかで処理を分ける
		}
		StartCoroutine ("NowLoading", "StgSelectScene");
}

/// <summary>
/// ロード中の処理
/// </summary>
/// <param name="StgName">Stage name.</param>
IEnumerator NowLoading (string StgName)
{

		NowLoadingObj.SetActive (true);
		Storeddata.CurrentSceneData = StgName;			//結果からステージ遷移か、タイトルに戻るかの処理で必要

		// A sign-up attempt is made before every scene load started from this screen.
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();

		// The coroutine ends when the asynchronous load completes; the loading UI is not hidden
		// here.
		AsyncOperation async = Application.LoadLevelAsync (StgName);
		yield return async;
}



public void Tweet(){
		// Ignores calls that come too soon after the last accepted one. With buttonClickedTime at
		// 5.0, a call at 5.6 returns early because 5.0 + 1 > 5.6, while a call at 6.1 goes
		// through.
		if (buttonClickedTime + clickTimeThreshold > Time.time) {
			return;
		}
		buttonClickedTime = Time.time;
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (2, 0.7f);
		// Builds the prefix, the stage name and a stage-mini-stage label such as 2-3, then shares
		// the text together with a screenshot.
		var tweetText = TwitterText + " " + StageNameArray[Storeddata.StageNum-1] + "-" + Storeddata.MinistageNum + "をクリア！";
		snsShare.TwitterShareWithScreenshot (tweetText, TwitterURL, TwitterTag);
}

}
