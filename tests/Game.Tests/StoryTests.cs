/*
 * Drives the story scenes and the result screen: Opening and Ending with their tweened panels and
 * skips, and GoalScene's totals, treasure pop-ups, sharing and navigation. Clear builds the state
 * a finished stage leaves behind. It starts StageCleared, writes Storeddata and MyDataManager
 * values, then loads GoalScene, so result tests go through it rather than starting GoalScene
 * directly. Show returns the engine's description of an object, and tests match fragments of it
 * such as position, alpha, text and whether it is usable.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using Garvevik;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Opening, Result and Ending, and the rules of the result screen.</summary>
	public class StoryTests : GameTest
	{
		static string Show (string name) { return Run ("show " + name); }

		/// <summary>Arrives at the result screen as a goal leaves it: the stage just cleared, its totals and the saved progress.</summary>
		void Clear (int stage, int ministage, int clearCount = 1, int scoreSum = 1000, bool stageAllMissions = false)
		{
			// The values are written after StageCleared has started and before GoalScene loads, so
			// the result screen starts with them.
			Start ("StageCleared");
			Storeddata.StageNum = stage;
			Storeddata.MinistageNum = ministage;
			Storeddata.LastSceneData = "Stage" + stage + ministage + "Scene";
			Storeddata.maxCoin = 12;
			Storeddata.maxGoodAction = 7;
			// Each ministage up to this one gets high score 900 + m and mission 1, or all three
			// missions when stageAllMissions is set. For example, ministage 2 writes 901 and 902.
			for (int m = 1; m <= ministage; m++)
			{
				MyDataManager.SetHighScore (900 + m, stage, m);
				for (int p = 1; p <= 3; p++) MyDataManager.SetMissionCleared (stageAllMissions || p == 1, stage, m, p);
			}
			MyDataManager.CLEAR_COUNT = clearCount;
			MyDataManager.TOTAL_SCORE_SUM = scoreSum;
			Application.LoadLevel ("GoalScene");
			Wait (2);
		}

		[Fact]
		public void OpeningPanelsTweenInThenStage11TapsSkipEscapeGoesToStageSelect ()
		{
			Start ("Opening");
			// At frame 90 the panels are mid-tween. They rest by frame 390, panel 6 has faded in
			// by 450, and by 490 the scene has moved to Stage11.
			Wait (90);
			Assert.Contains ("at (-6.47, 2.7)", Show ("OpeningPanel1"));
			Assert.Contains ("at (3.74, -12)", Show ("OpeningPanel5"));
			Assert.Contains ("alpha 0,", Show ("OpeningPanel6"));
			Wait (300);
			Assert.Contains ("at (3.74, -2.6)", Show ("OpeningPanel5"));
			Wait (60);
			Assert.Contains ("alpha 1,", Show ("OpeningPanel6"));
			Assert.Equal ("Opening", Scene);
			Wait (40);
			Assert.Equal ("Stage11Scene", Scene);

			Start ("Opening");
			Wait (5);
			// Taps skip ahead: two keep the opening, the third leaves it.
			Run ("tap");
			Run ("tap");
			Assert.Equal ("Opening", Scene);
			Run ("tap");
			Wait (1);
			Assert.Equal ("Stage11Scene", Scene);

			Start ("Opening");
			Wait (5);
			// "tap 5" within one frame only advances to phase 1.
			Run ("tap 5");
			Wait (5);
			Assert.Equal ("Opening", Scene);
			Assert.Equal (1, Obj ("Opening").GetComponent<Opening> ().phase);

			Start ("Opening");
			Run ("key escape");
			Assert.Equal ("StgSelectScene", Scene);
		}

		[Fact]
		public void ResultTotalsPopThenButtonsTweetOncePerSecondRecordingSharedStageSelect ()
		{
			// Five clears earn the treasure for that count. Recording runs until the treasure box
			// closes and is neither stopped nor shared before that.
			Clear (1, 1, 5);
			LobiManager.Rec ();
			LobiManager.isRec = true;
			Assert.Contains ("text \"/ 7\"", Show ("GATotalText"));
			Assert.Contains ("text \"/ 12\"", Show ("CoinTotalText"));
			Assert.Contains ("not usable", Show ("Tweet"));
			Assert.Contains ("TotalScore: 1000", Show ("TotalScoreText"));
			Wait (60);
			Assert.Contains ("text \"銅のはにわを手に入れた！\"", Show ("TreasureMessageText"));
			Assert.Contains ("text \"5回ステージクリア\"", Show ("TreasureConditionText"));
			Assert.Contains ("not usable", Show ("ReplaySceneLoading"));
			Assert.False (Logged ("recording stopped"));

			// Closing with escape hides the box, enables the buttons and stops and shares the
			// recording.
			Run ("key escape");
			Wait (15);
			Assert.Contains ("inactive", Show ("TreasureBox"));
			foreach (var b in new[] { "Tweet", "ReplaySceneLoading", "MainMenuSceneLoading" }) Assert.Contains (", usable", Show (b));
			Assert.True (Logged ("recording stopped") && Logged ("recording shared: 跳べ！怪盗少女"));
			Assert.False (LobiManager.isRec);

			// Two quick clicks post one tweet and a click 60 frames later posts a second, giving
			// two in all.
			Run ("click Tweet");
			Run ("click Tweet");
			Wait (60);
			Run ("click Tweet");
			var tweets = Engine.LogLines.Where (l => l.StartsWith ("native: tweet")).ToList ();
			Assert.Equal (2, tweets.Count);
			Assert.Equal ("native: tweet 【跳べ！怪盗少女】 廃工場-1をクリア！ #ゲームスタジオ #跳べ怪盗少女 https://www.game.example/product/kaitou (screenshot)", tweets[0]);

			// Leaving 1-1 for stage select selects ministage 2.
			Run ("click MainMenuSceneLoading");
			Wait (1);
			Assert.Equal ("StgSelectScene", Scene);
			Assert.Equal (2, Storeddata.MinistageNum);
		}

		[Fact]
		public void ResultTreasuresPopInOrderEachSavedWithItsAchievement ()
		{
			// Clear count 100, score sum 58300 and all missions in every stage unlock every
			// treasure. They pop in the listed order and each must be closed before the next. The
			// nine with an achievement report progress 100.
			Clear (1, 3, 100, 58300, true);
			Social.localUser.Authenticate (null);
			for (int s = 2; s <= 6; s++) MyDataManager.SetStageAllMissionCleared (true, s);
			Wait (60);
			var expected = new[] {
				("04", "オーパーツ", null), ("25", "成金の表札", null),
				("31", "銅のはにわ", "HANIWA1"), ("32", "銀のはにわ", "HANIWA2"), ("33", "金のはにわ", "HANIWA3"),
				("34", "手錠", null), ("35", "骨けいぼう", "HANIWA4"),
				("36", "銅の像", "HIGH0"), ("37", "銀の像", "HIGH1"), ("38", "金の像", "HIGH2"), ("39", "白金の像", "HIGH3"),
				("40", "ビビとユスティ", "COMPLETE") };
			foreach (var (image, name, achievement) in expected)
			{
				Assert.Contains ("sprite Image/" + image, Show ("TreasureImage"));
				Assert.Contains ("text \"" + name + "を手に入れた！\"", Show ("TreasureMessageText"));
				Assert.Contains ("not usable", Show ("ReplaySceneLoading"));
				if (achievement != null) Assert.True (Logged ("social progress: YOUR_ACHIEVEMENT_ID_" + achievement + " 100"), achievement);
				Run ("click TreasureClosing");
			}
			Assert.Contains ("inactive", Show ("TreasureBox"));
			Assert.Contains (", usable", Show ("ReplaySceneLoading"));
			Assert.Equal (9, Engine.LogLines.Count (l => l.StartsWith ("social progress:")));

			// Each unlock is saved in the preferences file as the key, a tab and 1.
			var saved = File.ReadAllText (Path.Combine (DataDir, "PlayerPrefs.txt"));
			foreach (var key in new[] { "Stage1_ALL_CLEAR_KEY", "Stage1_ALL_MISSION_CLEAR_KEY", "CLRER_COUNT_BONUS5_KEY", "SCORE_SUM_BONUS4_KEY", "ULTIMATE_CLEAR_KEY" })
				Assert.Contains (key + "\t1", saved);
		}

		[Fact]
		public void ResultReplayReloadsLastStageNextLoadsNextMiniStageOrNextStage ()
		{
			// Replay reloads LastSceneData. Next goes to the next ministage, and after ministage 3
			// it goes to ministage 1 of the next stage.
			Clear (2, 2);
			Wait (60);
			Run ("click ReplaySceneLoading");
			Wait (1);
			Assert.Equal ("Stage22Scene", Scene);

			Clear (2, 2);
			Run ("click NextScecneLoading");
			Wait (1);
			Assert.Equal ("Stage23Scene", Scene);

			Clear (2, 3);
			Run ("click NextScecneLoading");
			Wait (1);
			Assert.Equal ("Stage31Scene", Scene);
			Assert.Equal (3, Storeddata.StageNum);
			Assert.Equal (1, Storeddata.MinistageNum);
		}

		[Fact]
		public void EndingPanelsAndMessageThenGoalSceneTapsSkipEscapeGoesToGoalScene ()
		{
			Start ("Ending");
			// Panels rest by frame 290, the letters and picture have faded in by 470, and by 540
			// the scene is GoalScene.
			Wait (290);
			Assert.Contains ("at (3.63, -2.35)", Show ("EndingPanel4"));
			Assert.Contains ("alpha 0,", Show ("LetterT"));
			Wait (180);
			Assert.Contains ("alpha 1, at (-3.5, 0)", Show ("LetterT"));
			Assert.Contains ("alpha 1", Show ("EndingPicture"));
			Assert.Equal ("Ending", Scene);
			Wait (70);
			Assert.Equal ("GoalScene", Scene);

			Start ("Ending");
			// Each tap completes the current step and the third leaves for GoalScene.
			Run ("tap");
			Wait (10);
			Assert.Contains ("at (4.13, 3)", Show ("EndingPanel2"));
			Run ("tap");
			Wait (80);
			Assert.Contains ("at (0.5, 0)", Show ("LetterK"));
			Run ("tap");
			Wait (1);
			Assert.Equal ("GoalScene", Scene);

			Start ("Ending");
			// "tap 5" within one frame does not leave the scene.
			Run ("tap 5");
			Wait (5);
			Assert.Equal ("Ending", Scene);

			Start ("Ending");
			// Escape leads to GoalScene within 15 frames.
			Run ("key escape");
			Wait (15);
			Assert.Equal ("GoalScene", Scene);
		}
	}
}
