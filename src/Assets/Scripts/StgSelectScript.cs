/*
 * Runs the stage-select screen: it turns saved progress into unlocked bonuses, locked buttons and
 * star icons, then drives a stack of popups (stage popup, then stage detail, then recording popup)
 * that the player opens and closes. Awake settles the saved flags first so that Start, which runs
 * later, reads up-to-date values when it builds the sprites, stars and button locks. The selected
 * stage and ministage live in static Storeddata fields, so they survive scene loads. Other scenes
 * set those fields and return flags, and Start uses them to reopen the right popup. PopUpInt
 * records the topmost popup so that Escape can close it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;

namespace AssemblyCSharp {
	/// <summary>
	/// Static values shared across scenes. StageNum and MinistageNum are 1-based and index arrays
	/// after subtracting 1. The two BackFlag fields are set elsewhere and are cleared by
	/// StgSelectScript.Start once used.
	/// </summary>
	public class Storeddata
	{
		public static int CoinCount;
		public static int StageNum = 1;
		public static int MinistageNum = 1;
		/// <summary>
		/// Forty treasure names, one for each of the ItemMax sprite slots.
		/// </summary>
		public static string Treasure1 = "機密文書";
		public static string Treasure2 = "謎の飛行物体";
		public static string Treasure3 = "光線銃";
		public static string Treasure4 = "オーパーツ";
		public static string Treasure5 = "タリスマン";
		public static string Treasure6 = "天使の像";
		public static string Treasure7 = "力の石";
		public static string Treasure8 = "ガラスのランプ";
		public static string Treasure9 = "伝説のルアー";
		public static string Treasure10 = "黄色いアヒル";
		public static string Treasure11 = "カンテラ";
		public static string Treasure12 = "海の声";
		public static string Treasure13 = "懐中時計";
		public static string Treasure14 = "大きな古時計";
		public static string Treasure15 = "時計の歯車";
		public static string Treasure16 = "砂時計";
		public static string Treasure17 = "王の錫杖";
		public static string Treasure18 = "王のマント";
		public static string Treasure19 = "王の冠";
		public static string Treasure20 = "王の金歯";
		public static string Treasure21 = "ブルードレス";
		public static string Treasure22 = "ブルーリップ";
		public static string Treasure23 = "ブルークラウン";
		public static string Treasure24 = "セブンスパール";
		public static string Treasure25 = "成金の表札";
		public static string Treasure26 = "時計の針";
		public static string Treasure27 = "ロゼッタ石";
		public static string Treasure28 = "金の十字架";
		public static string Treasure29 = "衛兵の帽子";
		public static string Treasure30 = "水晶樹の種";
		public static string Treasure31 = "銅のはにわ";
		public static string Treasure32 = "銀のはにわ";
		public static string Treasure33 = "金のはにわ";
		public static string Treasure34 = "手錠";
		public static string Treasure35 = "骨へいぼう";
		public static string Treasure36 = "銅の像";
		public static string Treasure37 = "銀の像";
		public static string Treasure38 = "金の像";
		public static string Treasure39 = "白金の像";
		public static string Treasure40 = "ビビとユスティ";

		public static bool theworld;
		public static string CurrentSceneData;
		public static string LastSceneData;
		public static int maxCoin;
		public static int maxGoodAction;
		public static bool ShowAlert;

		public static bool StageClearBackFlag;
		public static bool StagePauseBackFlag;
	}
}

public class StgSelectScript : MonoBehaviour {

	public UnityEngine.UI.Image TreasureBox;
	public UnityEngine.UI.Text StageTitleText;

	public UnityEngine.UI.Image Star1;
	public UnityEngine.UI.Image Star2;
	public UnityEngine.UI.Image Star3;

	public GameObject MiniStagePop1;
	public GameObject MiniStagePop2;
	public GameObject MiniStagePop3;
	public GameObject MiniStagePop4;
	public GameObject MiniStagePop5;
	public GameObject MiniStagePop6;

	public UnityEngine.UI.Button RecordOnButton;
	public UnityEngine.UI.Button RecordOffButton;
	public UnityEngine.UI.Button RecordButton1;
	public UnityEngine.UI.Button StartButton;

	private Sprite DarkStarSprite;
	private Sprite ShiningStarSprite;
	private Sprite TreasureDefault;
	public List<UnityEngine.UI.Button> MiniStageList = new List<UnityEngine.UI.Button>();
	public List<UnityEngine.UI.Button> StageButtonList = new List<UnityEngine.UI.Button>();
	public List<UnityEngine.UI.Button> MinistageCloseButtonList = new List<UnityEngine.UI.Button>();
	public List<UnityEngine.UI.Image> StageMinistarList = new List<UnityEngine.UI.Image>();
	private List<UnityEngine.UI.Image> StarList = new List<UnityEngine.UI.Image>();
	private List<GameObject> MiniStagePopList = new List<GameObject>();
	public GameObject SelectStagePop;
	public GameObject RecordPop;
	public UnityEngine.UI.Text BestScore;
	private Sprite[] TreasureSpriteArray;
	/// <summary>
	/// Cache of saved mission results indexed [stage, ministage, mission], each 0-based, filled
	/// once in Start.
	/// </summary>
	private bool[,,] MissionClearedBoolList = new bool[6, 3,3];
	private string StageName = string.Empty;
	private int ItemMax = 40;
	/// <summary>
	/// Topmost open popup: 0 none, 1 stage popup, 2 stage detail, 3 recording popup; Update reads
	/// it to decide what Escape closes.
	/// </summary>
	private int PopUpInt;

	/// <summary>
	/// Taken from this same GameObject in Start; Update and BackToTitle call it, so both need Start
	/// to have run first.
	/// </summary>
	private StageSelectButtonScript StageSelectButtonScriptClone;

	/// <summary>
	/// Indexed by StageNum - 1, so StageNum must be 1 to 6.
	/// </summary>
	private string[] StageTitleArray = new string[]{"廃工場", "大聖堂", "時計塔", "大橋", "王宮", "水晶宮"};


	void Awake()
	{
		// Any ministage with a saved high score above zero counts as played, and this marks its
		// treasure slot 1 as owned.
		for (int i = 1; i < 7; i++)
		{
			for (int j = 1;j<4;j++)
			{
				if (MyDataManager.GetHighScore(i, j) > 0)
				{
					MyDataManager.SetHasTreasure(true, i, j, 1);
				}
			}
		}

		// Each bonus is only set when it is still false, so it is granted once and never cleared.
		// For example, a total of 53000 unlocks score bonuses 1 and 2 but not 3.
		if (MyDataManager.GetScoreSumBonus(1) == false && MyDataManager.TOTAL_SCORE_SUM >= 45000)
		{
			MyDataManager.SetScoreSumBonus(true, 1);
		}
		if (MyDataManager.GetScoreSumBonus(2) == false && MyDataManager.TOTAL_SCORE_SUM >= 52500)
		{
			MyDataManager.SetScoreSumBonus(true, 2);
		}
		if (MyDataManager.GetScoreSumBonus(3) == false && MyDataManager.TOTAL_SCORE_SUM >= 57500)
		{
			MyDataManager.SetScoreSumBonus(true, 3);
		}
		if (MyDataManager.GetScoreSumBonus(4) == false && MyDataManager.TOTAL_SCORE_SUM >= 58300)
		{
			MyDataManager.SetScoreSumBonus(true, 4);
		}
		if (MyDataManager.GetClearCountBonus(1) == false && MyDataManager.CLEAR_COUNT >= 5)
		{
			MyDataManager.SetClearCountBonus(true, 1);
		}
		if (MyDataManager.GetClearCountBonus(2) == false && MyDataManager.CLEAR_COUNT >= 15)
		{
			MyDataManager.SetClearCountBonus(true, 2);
		}
		if (MyDataManager.GetClearCountBonus(3) == false && MyDataManager.CLEAR_COUNT >= 30)
		{
			MyDataManager.SetClearCountBonus(true, 3);
		}
		if (MyDataManager.GetClearCountBonus(4) == false && MyDataManager.CLEAR_COUNT >= 50)
		{
			MyDataManager.SetClearCountBonus(true, 4);
		}
		if (MyDataManager.GetClearCountBonus(5) == false && MyDataManager.CLEAR_COUNT >= 100)
		{
			MyDataManager.SetClearCountBonus(true, 5);
		}

		for (int i = 1; i < 7; i++)
		{
			// A stage counts as all-cleared once all three ministages have a non-zero high score;
			// the all-missions flag checks only mission 3 of each ministage.
			if (MyDataManager.GetHighScore(i, 1) != 0 && MyDataManager.GetHighScore(i, 2) != 0 && MyDataManager.GetHighScore(i, 3) != 0 && MyDataManager.GetStageAllCleared(i)==false)
			{
				MyDataManager.SetStageAllCleared(true, i);
			}
			if (MyDataManager.GetMissionCleared(i, 1, 3) == true && MyDataManager.GetMissionCleared(i, 2, 3) == true && MyDataManager.GetMissionCleared(i, 3, 3) == true && MyDataManager.GetStageAllMissionCleared(i) == false)
			{
				MyDataManager.SetStageAllMissionCleared(true, i);
			}
		}
		// Needs the top score bonus, the 100-clear bonus and the all-missions flag on all six
		// stages.
		if (MyDataManager.ULTIMATE_CLEAR == false && MyDataManager.GetScoreSumBonus(4) && MyDataManager.GetClearCountBonus(5) && MyDataManager.GetStageAllMissionCleared(1) && MyDataManager.GetStageAllMissionCleared(2) && MyDataManager.GetStageAllMissionCleared(3) && MyDataManager.GetStageAllMissionCleared(4) && MyDataManager.GetStageAllMissionCleared(5) && MyDataManager.GetStageAllMissionCleared(6))
		{
			MyDataManager.ULTIMATE_CLEAR = true;
		}

		// Zero would make the StageNum - 1 and MinistageNum lookups in the popup code index -1.
		if (Storeddata.StageNum == 0)
		{
			Storeddata.StageNum = 1;
		}

		if (Storeddata.MinistageNum == 0)
		{
			Storeddata.MinistageNum = 1;
		}
	}
	// Use this for initialization
	void Start () {
		// Without the recording service the record button is hidden and the start button is moved
		// to x = 0 to centre it.
		if (Garvevik.LobiManager.IsEnabled() == false)
		{
			RecordButton1.gameObject.SetActive(false);
			StartButton.transform.localPosition = new Vector3(0, StartButton.transform.localPosition.y, StartButton.transform.localPosition.z);
		}

		MiniStagePop1.SetActive (false);
		MiniStagePop2.SetActive(false);
		MiniStagePop3.SetActive(false);
		MiniStagePop4.SetActive(false);
		MiniStagePop5.SetActive(false);
		MiniStagePop6.SetActive(false);
		SelectStagePop.SetActive(false);
		RecordPop.SetActive(false);
		RecordOnButton.gameObject.SetActive(false);
		// RecordOnButton is shown while recording is running (pressing it stops), and
		// RecordOffButton when it is not.
		if (Garvevik.LobiManager.isRec)
		{
			RecordOffButton.gameObject.SetActive(false);
			RecordOnButton.gameObject.SetActive(true);
		}

		DarkStarSprite = Resources.Load<Sprite>("Image/ResultStarBlack");
		ShiningStarSprite = Resources.Load<Sprite>("Image/ResultStar");
		TreasureDefault = Resources.Load<Sprite>("Image/Unknown");		

		MiniStagePopList.Add(MiniStagePop1);
		MiniStagePopList.Add(MiniStagePop2);
		MiniStagePopList.Add(MiniStagePop3);
		MiniStagePopList.Add(MiniStagePop4);
		MiniStagePopList.Add(MiniStagePop5);
		MiniStagePopList.Add(MiniStagePop6);

		TreasureSpriteArray = Enumerable.Repeat(TreasureDefault, ItemMax).ToArray();

		// Builds paths "Image/01" to "Image/09" for i 0 to 8, then "Image/10" to "Image/40".
		for (int i = 0; i < ItemMax;i++ )
		{
			if (i < 9)
			{
				TreasureSpriteArray[i] = Resources.Load<Sprite>("Image/0" + (i + 1).ToString());
			}
			else
			{
				TreasureSpriteArray[i] = Resources.Load<Sprite>("Image/" + (i + 1).ToString());
			}
		}

		StarList.Add(Star1);
		StarList.Add(Star2);
		StarList.Add(Star3);

		for (int i = 0; i < 6;i++ )
		{
			for (int j = 0; j < 3;j++ )
			{
				for (int k = 0; k < 3; k++)
				{
					MissionClearedBoolList[i,j,k] = MyDataManager.GetMissionCleared(i + 1, j + 1, k +1);
				}
			}
		}

		for (int i = 0; i < 6;i++ )
		{
			for (int j = 0; j < 3;j++ )
			{
				for (int k = 0;k <3 ;k++ )
				{
					if (MissionClearedBoolList[i,j,k])
					{
						// Flat index 9 per stage, 3 per ministage, 1 per mission, so
						// StageMinistarList needs 54 entries; stage 2, ministage 3, mission 1 is
						// 9*1 + 3*2 + 0 = 15.
						StageMinistarList[9 * i + 3 * j + k].sprite = ShiningStarSprite;
					}
					else
					{
						StageMinistarList[9 * i + 3 * j + k].sprite = DarkStarSprite;
					}
				}
			}
		}

		// Starts at 1, so stage 1's button is never locked. StageButtonList[i] is the button for
		// stage i + 1, and it stays locked until stage i's third ministage has a score.
		for (int i = 1;i < 6; i++)
		{
			if (MyDataManager.GetHighScore(i, 3) == 0)
			{
				StageButtonList[i].interactable = false;
			}
		}

		StageSelectButtonScriptClone = GetComponent<StageSelectButtonScript>();

		if (Storeddata.StageClearBackFlag)
		{
			Storeddata.StageClearBackFlag = false;
			// After clearing a ministage the selection moves to the next one. After ministage 3 it
			// moves to ministage 1 of the next stage without opening a popup, so stage 2-3 becomes
			// 3-1. Stage 6-3 becomes 6-1 because the stage is capped at 6. Any other clear reopens
			// the same stage's popup with the next ministage selected.
			if (Storeddata.MinistageNum == 3)
			{
				Storeddata.MinistageNum = 1;
				if (Storeddata.StageNum < 6)
				{
					Storeddata.StageNum++;
				}
			}
			else
			{
				Storeddata.MinistageNum++;
				switch (Storeddata.StageNum)
				{
					case (1) :
						Stage1Button();
						break;
					case (2) :
						Stage2Button(); 
						break;
					case (3) :
						Stage3Button(); 
						break;
					case (4) :
						Stage4Button(); 
						break;
					case (5) :
						Stage5Button(); 
						break;
					case (6) :
						Stage6Button(); 
						break;
					default :
						break;
				}
			}
		}
		// Returning from pause reopens the current stage's popup.
		if (Storeddata.StagePauseBackFlag)
		{
			Storeddata.StagePauseBackFlag = false;
			switch (Storeddata.StageNum)
			{
				case (1) :
					Stage1Button();
					break;
				case (2) :
					Stage2Button(); 
					break;
				case (3) :
					Stage3Button(); 
					break;
				case (4) :
					Stage4Button(); 
					break;
				case (5) :
					Stage5Button(); 
					break;
				case (6) :
					Stage6Button(); 
					break;
				default :
					break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is ignored while the loading overlay is active. Otherwise it closes only the
		// topmost popup, after a 0.2 s delay, or goes to the title scene when no popup is open.
		if (Input.GetKeyDown(KeyCode.Escape) && StageSelectButtonScriptClone.NowLoadingObj.activeInHierarchy == false)
		{
			switch (PopUpInt)
			{
				case 0 :
					Invoke("BackToTitle", 0.2f);
					break;
				case 1 :
					Invoke("MinipageCloseButton", 0.2f);
					break;
				case 2 :
					Invoke("CloseSelectStagePop", 0.2f);
					break;
				case 3:
					Invoke("RecordPopClose", 0.2f);
					break;
				default :
					break;
			}
		}
	}

	public void CallButtonSound()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
	}

	/// <summary>
	/// Stage1Button to Stage6Button differ only in the stage number and the list index (stage - 1).
	/// Each one locks the ministages not yet reached before showing the popup and sets PopUpInt to
	/// 1.
	/// </summary>
	public void Stage1Button()
	{
		Storeddata.StageNum = 1;
		MinistageCloseButtonList[0].gameObject.SetActive(true);
		CheckCleared();
		MiniStagePop1.SetActive(true);
		PopUpInt = 1;
	}

	public void Stage2Button()
	{
		Storeddata.StageNum = 2;
		MinistageCloseButtonList[1].gameObject.SetActive(true);
		CheckCleared();
		MiniStagePop2.SetActive(true);
		PopUpInt = 1;
	}

	public void Stage3Button()
	{
		Storeddata.StageNum = 3;
		MinistageCloseButtonList[2].gameObject.SetActive(true);
		CheckCleared();
		MiniStagePop3.SetActive(true);
		PopUpInt = 1;
	}

	public void Stage4Button()
	{
		Storeddata.StageNum = 4;
		MinistageCloseButtonList[3].gameObject.SetActive(true);
		CheckCleared();
		MiniStagePop4.SetActive(true);
		PopUpInt = 1;
	}

	public void Stage5Button()
	{
		Storeddata.StageNum = 5;
		MinistageCloseButtonList[4].gameObject.SetActive(true);
		CheckCleared();
		MiniStagePop5.SetActive(true);
		PopUpInt = 1;
	}

	public void Stage6Button()
	{
		Storeddata.StageNum = 6;
		MinistageCloseButtonList[5].gameObject.SetActive(true);
		CheckCleared();
		MiniStagePop6.SetActive(true);
		PopUpInt = 1;
	}

	/// <summary>
	/// Minipage1Button to Minipage3Button pick a ministage, fill the detail panel, hide the stage
	/// popup's close button so it cannot be used under the detail panel, and mark the detail panel
	/// as topmost.
	/// </summary>
	public void Minipage1Button()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		Storeddata.MinistageNum = 1;
		Information();
		ButtonClose();
		SelectStagePop.SetActive(true);
		PopUpInt = 2;
	}

	public void Minipage2Button()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		Storeddata.MinistageNum = 2;
		Information();
		ButtonClose();
		SelectStagePop.SetActive(true);
		PopUpInt = 2;
	}

	public void Minipage3Button()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		Storeddata.MinistageNum = 3;
		Information();
		ButtonClose();
		SelectStagePop.SetActive(true);
		PopUpInt = 2;
	}

	public void Information()
	{
		// Reads the current Storeddata stage and ministage, so it must be called after both are
		// set.
		BestScore.text = MyDataManager.GetHighScore(Storeddata.StageNum, Storeddata.MinistageNum).ToString();
		StageTitleText.text = StageTitleArray[Storeddata.StageNum-1].ToString() + "-" + Storeddata.MinistageNum.ToString();
		if (MyDataManager.GetHasTreasure(Storeddata.StageNum, Storeddata.MinistageNum, 1))
		{
			// Each stage uses four sprite slots, of which three are used: stage 1 ministage 1
			// gives 4 + 1 - 5 = 0, stage 2 ministage 1 gives 4, and stage 6 ministage 3 gives 22.
			int ItemInt = Storeddata.StageNum * 4 + Storeddata.MinistageNum - 5;

			TreasureBox.sprite = TreasureSpriteArray[ItemInt];
		}
		else
		{
			TreasureBox.sprite = TreasureDefault;
		}
		for (int i = 0; i < 3; i++)
		{
			if (MyDataManager.GetMissionCleared(Storeddata.StageNum, Storeddata.MinistageNum, i + 1))
			{
				StarList[i].sprite = ShiningStarSprite;
			}
			else
			{
				StarList[i].sprite = DarkStarSprite;
			}
		}
	}

	public void ButtonClose()
	{
		// CloseSelectStagePop shows this button again.
		MinistageCloseButtonList[Storeddata.StageNum-1].gameObject.SetActive(false);
	}

	public void MinipageCloseButton()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(3, 0.7f);
		// Hides the current stage's popup, so StageNum must still match the popup that is open.
		MiniStagePopList[Storeddata.StageNum - 1].SetActive(false);
		PopUpInt = 0;
	}

	public void DeleteAllData()
	{
		Garvevik.SaveDataManager.DeleteAll();
	}

	public void CheckCleared()
	{
		// MiniStageList holds three buttons per stage at index 3*(stage-1) + (ministage-1), so
		// this is ministage 2 (3s - 2) and the next check is ministage 3 (3s - 1). Ministage 2
		// stays locked until ministage 1 has a score, and ministage 3 until ministage 2 has one.
		// This method only sets buttons non-interactable; it never unlocks them.
		if (MyDataManager.GetHighScore(Storeddata.StageNum, 1) == 0)
		{
			MiniStageList[3 * Storeddata.StageNum - 2].interactable = false;
		}

		if (MyDataManager.GetHighScore(Storeddata.StageNum, 2) == 0)
		{
			MiniStageList[3 * Storeddata.StageNum - 1].interactable = false;
		}
	}

	public void BackDoorButton()
	{
		// Writes a high score of 1 to all 18 ministages, which passes every "> 0" and "!= 0" check
		// above. Reloading the current scene makes Awake and Start recompute all unlocks from that
		// score.
		for (int i = 1; i < 7; i++)
		{
			for (int j = 1; j < 4; j++)
			{
				MyDataManager.SetHighScore(1, i,j);
			}
		}
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void Set100ClearButton()
	{
		MyDataManager.CLEAR_COUNT = 100;
	}
	public void KamcordTest()
	{
		Application.LoadLevel("KamcordTest");
	}

	public void CloseSelectStagePop()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(3, 0.7f);
		// Undoes ButtonClose and drops PopUpInt back to the stage popup underneath.
		MinistageCloseButtonList[Storeddata.StageNum-1].gameObject.SetActive(true);
		SelectStagePop.SetActive(false);
		PopUpInt = 1;
	}
	public void RecordButton()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		RecordPop.SetActive(true);
		PopUpInt = 3;
	}

	public void RecordPopClose()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(3, 0.7f);
		RecordPop.SetActive(false);
		// The recording popup opens over the detail panel, so closing it makes the detail panel
		// topmost again.
		PopUpInt = 2;
	}

	public void RecordOnBtn()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		// Stops recording before showing the share view, then swaps the buttons to match isRec as
		// Start does.
		Garvevik.LobiManager.Stop();
		Garvevik.LobiManager.isRec = false;
		Garvevik.LobiManager.ShowView("跳べ！怪盗少女", "■怪盗少女の新感覚脱出ランゲーム！■\n▼怪盗少女の大脱出！\n「世界の中心」と謳われる街で、日夜華麗に盗みを働く怪盗少女「ビビ」。そしてビビを追いかける、エリート警官の「ユスティ」。夜の街を舞台に二人の激しい(!?)戦いが今幕を開ける！", 0, string.Empty, null);
		RecordOnButton.gameObject.SetActive(false);
		RecordOffButton.gameObject.SetActive(true);
	}

	public void RecordOffBtn()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		// Starts recording and sets isRec, which Start reads to choose which record button to show
		// after the scene is reloaded.
		Garvevik.LobiManager.Rec();
		Garvevik.LobiManager.isRec = true;
		RecordOffButton.gameObject.SetActive(false);
		RecordOnButton.gameObject.SetActive(true);
	}

	public void RecorgWatch()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		Garvevik.LobiManager.ShowWatchView();
	}

	public void Upload()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		// Opens the same share view as RecordOnBtn but leaves the recording state and buttons as
		// they are.
		Garvevik.LobiManager.ShowView("跳べ！怪盗少女", "■怪盗少女の新感覚脱出ランゲーム！■\n▼怪盗少女の大脱出！\n「世界の中心」と謳われる街で、日夜華麗に盗みを働く怪盗少女「ビビ」。そしてビビを追いかける、エリート警官の「ユスティ」。夜の街を舞台に二人の激しい(!?)戦いが今幕を開ける！", 0, string.Empty, null);
	}

	public void BackToTitle()
	{
		StageSelectButtonScriptClone.ToTitleScene();
	}
}
