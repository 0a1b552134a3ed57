/*
 * Shows the running score through four NumberController children and turns the final result into
 * saved records. Awake stores those children in statics so the static score setter can push each
 * new value to them. ScoreJudge copies the current score, good actions and coins into
 * MyDataManager and updates the mirror and stored high scores. It then increments the clear count
 * and recomputes the total score reported to the leaderboard.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AssemblyCSharp;
using Garvevik;

public class ScoreManagerScript : MonoBehaviour
{
		//スコアを取得
		public static int goodActionCount = 0;
		public int stagescore;


	    //スコアの処理
		private static int _score = 0;
		public static int score
		{
				get
				{
						return _score;
				}
				set
				{
						// Writes made before Awake has stored the digit controllers are dropped,
						// and _score keeps its old value.
						if (!hasStart) {
								return ;
						}

						if (num1 == null) {
								return ;
						}

						num1.num = value;
						// Each child gets the score divided by a power of ten, so a score of 1234
						// sends 1234, 123, 12 and 1 to children 0 to 3.
						num2.num = value / 10;
						num3.num = value / 100;
						num4.num = value / 1000;
							_score = value;


				}
		}
		static NumberController num1;
		static NumberController num2;
		static NumberController num3;
		static NumberController num4;
		static bool hasStart = false;
		public static Transform trans;

		private int highScore;

		//コインの処理
		public GameObject coinManager;

		//プレイヤーの追跡
		public GameObject player;


	
		void Awake()
		{
				//自分のTransformを格納
				trans = this.transform;
				//各桁管理のクラスを探して格納
				num1 = trans.GetChild(0).GetComponent<NumberController>();
				num2 = trans.GetChild(1).GetComponent<NumberController>();
				num3 = trans.GetChild(2).GetComponent<NumberController>();
				num4 = trans.GetChild(3).GetComponent<NumberController>();

				highScore = (int)MyDataManager.GetHighScore(Storeddata.StageNum,Storeddata.MinistageNum);
				score = 0;
				goodActionCount = 0;
				hasStart = true;
		}
		void OnLevelWasLoaded(){
								
		}
		// 最初のフレーム更新の直前に呼ばれる
		void Start ()
		{

		}


	// 一定間隔で呼ばれる
	void FixedUpdate ()
		{
		}

	public void ScoreJudge(){
		MyDataManager.current_high_score = score;
		MyDataManager.current_GA = goodActionCount;
		MyDataManager.current_Coin = CoinManagerScript.coinCount;


		// The mirror is written before the sum below reads the mirrors.
		MyDataManager.SetHighScoreMirror (score, Storeddata.StageNum, Storeddata.MinistageNum);

		Storeddata.maxCoin = CoinManagerScript.coinMax;
		Storeddata.maxGoodAction = GoodActinManager.gaMax;
		NewRecord();

		MyDataManager.CLEAR_COUNT++;
		//スコアの合算を計算するところ
		MyDataManager.TOTAL_SCORE_SUM = 0;
		// Adds up 18 mirror scores: mini-stages 1 to 3 on each of stages 1 to 6.
		for(int i = 1; i <=  3; i++)
		{
			for(int j = 1; j <=  6; j++)			//ステージ数一種類ごとに足し合わせていく
			{
				MyDataManager.TOTAL_SCORE_SUM += (int)MyDataManager.GetHighScoreMirror(j,i);

			}
		}

		//ランキングの更新
		SingletonMonoBehaviour<SocialManager>.Instance.ReportScore (ThiefGameCenterID.leaderboard00, (int)MyDataManager.TOTAL_SCORE_SUM, null);
			
	}

		public void NewRecord()
		{
				// Replaces the stored high score only when the new score is strictly greater, so a
				// tie leaves it unchanged.
				if (MyDataManager.current_high_score > MyDataManager.GetHighScore(Storeddata.StageNum,Storeddata.MinistageNum))
				{
						//最新ハイスコアがデータマネージャー内にあるハイスコアより大きければ代入する
						MyDataManager.SetHighScore((int)MyDataManager.current_high_score, Storeddata.StageNum, Storeddata.MinistageNum); 
				}

		}
}
