/*
 * Runs the treasure gallery screen. Start loads 40 sprites, then asks MyDataManager which
 * treasures are earned, in index ranges. Earned buttons show their sprite; the others show
 * TreasureDefault and are made non-interactable. Each button is wired to OnclickButton with its
 * own index, and that index picks the entries from the parallel name, info, condition and sprite
 * arrays shown in the popup. Escape closes the popup if it is open, and otherwise leaves for stage
 * select through NowLoading.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class TreasureHouseScript : MonoBehaviour {

	public GameObject NowLoadingObj;
	public GameObject TreasureInformationobj;
	public GameObject TreasurePage1;
	public GameObject TreasurePage2;
	public GameObject TreasurePage3;
	public GameObject TreasurePage4;
	public Text TreasureInfoText;
	public Text TreasureNameText;
	public Text TreasureCondition;
	public Image TreasureImage;
    public GameObject BlackPanel;
	/// <summary>
	/// Start indexes buttons 0 to 39, so the list needs at least ItemMax entries, ordered like the
	/// arrays.
	/// </summary>
	public List<Button> TreasureButtonList = new List<Button> ();
	int ItemMax = 40;

	/// <summary>
	/// True while the info popup is open; it decides what Escape does.
	/// </summary>
	bool PopUpflag;

	public string[] TreasureInfoString = {
			"見たことがない文字で書かれている",
			"乗ったら墜落する程度の力で浮いている",
			"引き金を引くと銃口がほんのり光る",
			"古代文明の残した詳細不明のなにか",
			"大聖堂の司祭が持っていたお守り",
			"平和な時にのみ姿を見せるとされる",
			"大聖堂の地下に眠っていた石",
			"ステンドグラスの技法で作られたランプ",
			"当代最高の技術で作られた懐中時計",
			"百年メンテナンス不要な古時計",
			"時計塔の歯車",
			"時間を止める力があるという噂の砂時計",
			"これで釣れば大漁間違いなしとかなんとか",
			"装備すると溺れなくなるアヒルのおもちゃ",
			"水辺で明かりといえばこれ",
			"海の精霊が封じられているとされる宝珠",
			"王位継承権の象徴たる錫杖",
			"王様が外回りの時に着るマント",
			"宝石がちりばめられているので重い王冠",
			"寝ている間に失敬した王様の金歯",
			"水晶宮に飾られていたドレス",
			"水晶の輝きを集めたと称されている口紅",
			"七つの海の頂点に立つ女性の為の冠",
			"七色に光る真珠",
			"廃工場の経営者の成金の表札",
			"世界で初めて印刷された聖書",
			"時計塔の秒針と分針",
			"これも見たことがない文字で書かれている",
			"ビビちゃんお気に入りの衛兵の帽子",
			"水晶宮の大樹の種",
			"どう見てもただの民芸品のはにわ",
			"何故作られたのか分からないはにわ",
			"ビビちゃんも頭を抱えるはにわ",
			"ユスティから失敬した手錠",
			"ビビちゃんは大切な物を盗んでいきました",
			"これを持っていれば初心者卒業！",
			"銀の像は中級者の証",
			"これを持っているあなたは上級者",
			"怪盗少女マスターにのみ与えられる白金像",
			"完全攻略、ありがとうございました！",
			"中に傷がないエメラルドはとても貴重です",
			"青いサファイアは涙型が似合います",
			"黄色に輝くインペリアルトパーズ",
			"永遠の輝きと思いきや叩けば割れたりとか",
			"誰にでもこれにときめいた頃がありました",
			"サファイヤをあしらった銀の指輪",
			"ルビーをあしらった金無垢の指輪",
			"「みてみてー、おひめさまー」…むなしい",
			"魔除けとして作られた銀の首飾り",
			"ちょっと成金趣味な金の首飾り",

		};

	public static string[] TreasureName = {
		"機密文書",
		"謎の飛行物体",
		"光線銃",
		"オーパーツ",
		"タリスマン",
		"天使の像",
		"力の石",
		"ガラスのランプ",
		"懐中時計",
		"大きな古時計",
		"時計の歯車",
		"砂時計",
		"伝説のルアー",
		"黄色いアヒル",
		"カンテラ",
		"海の声",
		"王の錫杖",
		"王のマント",
		"王の冠",
		"王の金歯",
		"ブルードレス",
		"ブルーリップ",
		"ブルークラウン",
		"セブンスパール",
		"成金の表札",
		"聖書",
		"時計の針",
		"ロゼッタ石",
		"衛兵の帽子",
		"水晶樹の種",
		"銅のはにわ",
		"銀のはにわ",
		"金のはにわ",
		"手錠",
		"骨けいぼう",
		"銅の像",
		"銀の像",
		"金の像",
		"白金の像",
		"ビビとユスティ",
	};

	public static string[] TreasureConditionArray = {
		"廃工場-1をクリア",
		"廃工場-2をクリア",
		"廃工場-3をクリア",
		"廃工場を全てクリア",
		"大聖堂-1をクリア",
		"大聖堂-2をクリア",
		"大聖堂-3をクリア",
		"大聖堂を全てクリア",
		"時計塔-1をクリア",
		"時計塔-2をクリア",
		"時計塔-3をクリア",
		"時計塔を全てクリア",
		"大橋-1をクリア",
		"大橋-2をクリア",
		"大橋-3をクリア",
		"大橋を全てクリア",
		"王宮-1をクリア",
		"王宮-2をクリア",
		"王宮-3をクリア",
		"王宮を全てクリア",
		"水晶宮-1をクリア",
		"水晶宮-2をクリア",
		"水晶宮-3をクリア",
		"水晶宮を全てクリア",
		"廃工場を完全クリア",
		"大聖堂を完全クリア",
		"時計塔を完全クリア",
		"大橋を完全クリア",
		"王宮を完全クリア",
		"水晶宮を完全クリア",
		"5回ステージクリア",
		"15回ステージクリア",
		"30回ステージクリア",
		"50回ステージクリア",
		"100回ステージクリア",
		"ハイスコアの合計が45,000点以上",
		"ハイスコアの合計が52,500点以上",
		"ハイスコアの合計が57,500点以上",
		"全ステージでMAXスコアを獲得",
		"他の全てのトレジャーを取得",
	};

	public Sprite TreasureDefault;
	public Sprite[] TreasureSpriteArray;

	// Use this for initialization
	void Start () {
		TreasureInformationobj.SetActive (false);
		TreasurePage2.SetActive (false);
		TreasurePage3.SetActive (false);
		TreasurePage4.SetActive (false);
		// Filled with the default sprite first so the array has ItemMax slots. Each slot is then
		// overwritten by Resources.Load, which returns null when no sprite exists at that path.
		TreasureSpriteArray  = Enumerable.Repeat (TreasureDefault, ItemMax).ToArray();

		for (int i = 1; i <= ItemMax; i++) {
			// File names are padded to two digits: i = 7 loads "Image/07" into slot 6, and i = 12
			// loads "Image/12" into slot 11.
			if (i < 10) {
				TreasureSpriteArray [i-1] = Resources.Load< Sprite>("Image/0" + i.ToString());
			} else {
				TreasureSpriteArray [i-1] = Resources.Load< Sprite>("Image/" + i.ToString());
			}

		}



		// Buttons 1 to 24 come in blocks of four per stage. For i not divisible by 4, the stage is
		// 1 + i/4 and the part is i%4; for example, i = 6 checks stage 2, part 2. Every fourth
		// button, such as i = 8, needs all three parts of stage i/4, here stage 2. Unlocked
		// buttons keep the interactable state set in the scene.
		for (int i = 1; i < 25; i++) {

			if (i % 4 == 0) {
				if (MyDataManager.GetHasTreasure (i / 4, 1, 1)==true &&
					    MyDataManager.GetHasTreasure (i / 4, 2, 1)==true &&
					    MyDataManager.GetHasTreasure (i / 4, 3, 1)==true) {
					TreasureButtonList [i-1].image.sprite = TreasureSpriteArray[i-1];
          
				} else {
					TreasureButtonList [i-1].image.sprite = TreasureDefault; 
					TreasureButtonList [i-1].interactable = false;
				}
			} else {
				if (MyDataManager.GetHasTreasure (1+i / 4, i % 4, 1)==true) {
					TreasureButtonList [i-1].image.sprite = TreasureSpriteArray[i-1];
				} else {
					TreasureButtonList [i-1].image.sprite = TreasureDefault;
					TreasureButtonList [i-1].interactable = false;
				}
			}
   
            
		}

		// ステージ全クリミッション達成
		for (int i = 25; i < 31; i++) {
			// Buttons 25 to 30 map to stages 1 to 6; for example, i = 25 asks about stage 1.
			if (MyDataManager.GetStageAllMissionCleared (i - 24) == true) {
				TreasureButtonList [i-1].image.sprite = TreasureSpriteArray[i-1];
			} else {
				TreasureButtonList [i-1].image.sprite = TreasureDefault;
				TreasureButtonList [i-1].interactable = false;
			}
		}

		// 累計クリアボーナス
		for (int i = 31; i < 36; i++) {
			// Buttons 31 to 35 map to clear-count bonuses 1 to 5.
			if (MyDataManager.GetClearCountBonus (i - 30) == true) {
				TreasureButtonList [i-1].image.sprite = TreasureSpriteArray[i-1];
			} else {
				TreasureButtonList [i-1].image.sprite = TreasureDefault;
				TreasureButtonList [i-1].interactable = false;
			}
		}

		// スコアボーナス
		for (int i = 36; i < 40; i++) {
			// Buttons 36 to 39 map to score-sum bonuses 1 to 4.
			if (MyDataManager.GetScoreSumBonus (i - 35) == true) {
				TreasureButtonList [i - 1].image.sprite = TreasureSpriteArray [i - 1];
			} else {
				TreasureButtonList [i - 1].image.sprite = TreasureDefault;
				TreasureButtonList [i - 1].interactable = false;
			}
		}

        // 完全クリア
		if (MyDataManager.ULTIMATE_CLEAR==true) {
			// The last button, index 39, depends only on the ULTIMATE_CLEAR flag.
			TreasureButtonList [39].image.sprite = TreasureSpriteArray[39];
		} else {
			TreasureButtonList [39].image.sprite = TreasureDefault;
			TreasureButtonList [39].interactable = false;
		}

        for (int i = 0; i < ItemMax; i++) {
			// A per-iteration copy is needed because a for-loop variable is shared across
			// iterations. Capturing i directly would give every listener the final value, 40.
			int button_num = i;
			TreasureButtonList [i].onClick.AddListener (() => OnclickButton (button_num));
        }

		// The loading overlay is hidden only after every button has been set up.
		NowLoadingObj.SetActive (false);
    }

    void Update() {

		if(Input.GetKeyDown(KeyCode.Escape)) {
			if (PopUpflag) {
				// Both actions run by name after a 0.2 second delay.
				Invoke ("CloseTreasureInfo",0.2f);
			} else {
				Invoke ("ToStageSelect",0.2f);
			}
		}
	}

    public void ToStageSelect() {
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(3, 0.7f);
        StartCoroutine ("NowLoading", "StgSelectScene");
    }

    /// <summary>
    /// Pages chain 1 to 4 and back. Each handler hides the page it assumes is showing and shows its
    /// neighbour.
    /// </summary>
    public void NextFrameButton1() {
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        TreasurePage1.SetActive (false);
		TreasurePage2.SetActive (true);
	}
    public void NextFrameButton2() {
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        TreasurePage2.SetActive (false);
		TreasurePage3.SetActive (true);
	}
    public void NextFrameButton3() {
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        TreasurePage3.SetActive (false);
		TreasurePage4.SetActive (true);
	}

    public void BackFrameButton1() {
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		TreasurePage2.SetActive (false);
		TreasurePage1.SetActive (true);
	}
    public void BackFrameButton2() {
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        TreasurePage3.SetActive (false);
		TreasurePage2.SetActive (true);
	}
    public void BackFrameButton3() {
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        TreasurePage4.SetActive (false);
		TreasurePage3.SetActive (true);
	}

    public void TreasureInformation() {
	}

    /// <summary>
    /// i is the button index 0 to 39, used in all four arrays. BlackPanel stays hidden until
    /// CloseTreasureInfo shows it again.
    /// </summary>
    public void OnclickButton(int i) {
        TreasureInfoText.text = TreasureInfoString [i];
        TreasureNameText.text = TreasureName [i];
		TreasureCondition.text = TreasureConditionArray [i];
		TreasureImage.sprite = TreasureSpriteArray [i];
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        TreasureInformationobj.SetActive (true);
    	BlackPanel.SetActive (false);
        PopUpflag = true;
	}

    public void CloseTreasureInfo() {
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(3, 0.7f);
        TreasureInformationobj.SetActive (false);
    	BlackPanel.SetActive (true);
        PopUpflag = false;
	}

	IEnumerator OpenPop () {
		yield return new WaitForSeconds (0.2f);
		TreasureInformationobj.SetActive (true);
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(1);
    }

    /// <summary>
    /// Shows and enables all 40 buttons. Only the buttons change here; nothing is saved.
    /// </summary>
    public void backdoor() {		// 直接開放
        for (int i = 1; i < 41; i++) {
			TreasureButtonList [i-1].image.sprite = TreasureSpriteArray[i-1];
			TreasureButtonList [i-1].interactable = true;
		}
	}

    /// <summary>
    /// Stores the target scene name and calls TrySignUp before loading. While allowSceneActivation
    /// is false, Unity stops progress at 0.9, so the loop waits for that point and then lets the
    /// scene switch.
    /// </summary>
    IEnumerator NowLoading(string StgName) {
		NowLoadingObj.SetActive (true);

		Storeddata.CurrentSceneData = StgName;
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
		AsyncOperation async = Application.LoadLevelAsync (StgName);
		async.allowSceneActivation = false;

		while (async.progress < 0.9f) {
			yield return new WaitForEndOfFrame ();
		}
		async.allowSceneActivation = true;

		yield return null;
	}
}
