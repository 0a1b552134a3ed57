/*
 * Plays stage scenes frame by frame through key, swipe, tap and click commands. The tests check
 * the runner's state machine, scoring, wire, chaser and mob, pause, tutorial, goal saving and
 * scene animation. P and S read the player's transform and status from static singletons, so they
 * hold only once a stage has started. Movement is driven by Until, which waits for the player to
 * pass an x position taken from StageScenes before the next input is sent. RunToGoal chains these
 * waits into a full run, and Stage clears static state that would otherwise carry over from an
 * earlier test.
 */
using System;
using System.Linq;
using AssemblyCSharp;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>The stage course of examples/Play, played by keys, taps and clicks.</summary>
	public class StageTests : GameTest
	{
		/// <summary>
		/// Null once the player object is destroyed, a case RunToGoal checks for.
		/// </summary>
		static Transform P { get { return SingletonPlayer.self; } }
		/// <summary>
		/// Index 0 is the player; index 1 is read as the chaser's status in the Justy test.
		/// </summary>
		static ActorStatus S { get { return PlayerStatus.value[0]; } }
		/// <summary>
		/// Used with a 0.5 threshold to tell whether a fading sprite is mostly visible.
		/// </summary>
		static float Alpha (string name) { return Host.Alpha (Obj (name).GetComponent<SpriteRenderer> ()); }
		static string PauseText { get { return Obj ("PauseText").GetComponent<Text> ().text; } }
		/// <summary>
		/// PlayerPrefs.GetInt gives 0 for an absent key, so Prefs(key, 0) is also true when nothing
		/// was saved.
		/// </summary>
		static bool Prefs (string key, int value) { return PlayerPrefs.GetInt (key) == value; }

		void Stage (string scene)
		{
			// Both values are static and outlive a scene: a locked input or a leftover good-action
			// count would change the next run's states and score.
			InputManager.Locked = false;
			ScoreManagerScript.goodActionCount = 0;
			Start (scene);
		}
		/// <summary>
		/// Advances one frame at a time until done holds or the frame budget runs out, then checks
		/// once more. It therefore also returns true when the condition first holds on the last
		/// frame; with frames 0 it only checks.
		/// </summary>
		static bool WaitFor (Func<bool> done, int frames = 600)
		{
			for (int i = 0; i < frames && !done (); i++) Wait (1);
			return done ();
		}
		/// <summary>
		/// Allows 3000 frames to pass x; on failure the message gives the position and status where
		/// the run stopped.
		/// </summary>
		static void Until (float x) { Assert.True (WaitFor (() => P.position.x >= x, 3000), "stuck at " + P.position.x + " in " + S); }

		/// <summary>The first two good actions, the wire over the pit, a jump over the obstacle and over the mob, the last two
		/// good actions unless fewer are asked for, then the ship.</summary>
		static void RunToGoal (Action beforeGoal = null, bool allGoodActions = true)
		{
			// Each input is sent a set distance before its marker: a jump 1 before JustX, a slide
			// 1 before SlideJustX, the wire 10 before the hook, jumps 2.5 before the obstacle and
			// 17.4 before the mob.
			Until (StageScenes.JustX - 1f); Run ("key z");
			Until (StageScenes.SlideJustX - 1f); Run ("key x");
			Until (StageScenes.HookX - 10f); Run ("click WireTarget");
			Until (StageScenes.KnockX - 2.5f); Run ("key z");
			Until (StageScenes.MobX - 17.4f); Run ("key z");
			// Passing false leaves only the first two good actions, which the Stage63 test uses
			// for a one-star result.
			if (allGoodActions) {
				Until (StageScenes.SlideJust2X - 1f); Run ("key x");
				Until (StageScenes.Just2X - 1f); Run ("key z");
			}
			// Runs after the last input but before the goal, so a score set here is what the goal
			// sees.
			beforeGoal?.Invoke ();
			// The run is over once the scene changes, the player is gone or its object is
			// inactive, within 900 frames.
			Assert.True (WaitFor (() => Scene != Application.loadedLevelName || P == null || !P.gameObject.activeSelf, 900));
		}

		[Fact]
		public void StageStartShowsNameReadyGoAndUnlocksConfigAt1900 ()
		{
			// The scene name's digits give stage 2 and ministage 3, which are drawn as number
			// sprites.
			Stage ("Stage23Scene");
			Assert.Equal (2, Storeddata.StageNum);
			Assert.Equal (3, Storeddata.MinistageNum);
			Assert.Equal ("Image/Number2", Obj ("PopStageNum").GetComponent<SpriteRenderer> ().sprite.name);
			Assert.Equal ("Image/Number3", Obj ("MiniNum").GetComponent<SpriteRenderer> ().sprite.name);
			// Config stays disabled at frame 60 and is usable by frame 110, once the stage name
			// has faded; READY then GO show before the start count reaches zero and BGM index 1
			// plays.
			Wait (60);
			Assert.False (Obj ("ConfigButton").GetComponent<Button> ().interactable);
			Wait (50);
			Assert.True (CameraMove.isStageNameFadeOut);
			Assert.Contains ("usable", Run ("show ConfigButton"));
			Assert.True (Alpha ("READY") > 0.5f);
			Wait (100);
			Assert.True (Alpha ("GO") > 0.5f);
			Assert.True (WaitFor (() => Camera.main.GetComponent<CameraMove> ().startCount <= 0));
			Assert.Equal (1, SampleSoundManager.Instance.BGMIndexInPlaying);
		}

		[Fact]
		public void InputIgnoredDuringStartCount ()
		{
			Stage ("Stage11Scene");
			// At frame 150 the start count is still running, so the jump key and the swipe are
			// ignored and the player keeps running.
			Wait (150);
			Run ("key z");
			Run ("swipe up");
			Assert.Equal (ActorStatus.RUN, S);
			Assert.True (WaitFor (() => Camera.main.GetComponent<CameraMove> ().startCount <= 0));
			Run ("key z");
			Assert.Equal (ActorStatus.JUMP, S);
		}

		[Fact]
		public void RunJumpDoubleJumpSlide ()
		{
			Stage ("Stage11Scene");
			// At x 55 the runner moves at about 10 units a second. A jump gives upward velocity
			// above 20, and a second press 15 frames later gives the spinning double jump.
			Until (55f);
			Assert.Equal (ActorStatus.RUN, S);
			Assert.Equal (10f, P.GetComponent<Rigidbody2D> ().velocity.x, 1);
			Run ("key z");
			Assert.Equal (ActorStatus.JUMP, S);
			Assert.True (P.GetComponent<Rigidbody2D> ().velocity.y > 20f);
			Wait (15);
			Run ("key z");
			Assert.Equal (ActorStatus.DOUBLE_JUMP, S);
			Assert.True (P.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Spin"));
			Assert.True (WaitFor (() => S == ActorStatus.RUN, 120));
			Wait (20);
			// A swipe down slides at over 15 units a second and returns to RUN within 60 frames;
			// swipe up acts like the z key.
			Run ("swipe down");
			Assert.Equal (ActorStatus.SLIDE, S);
			Assert.True (P.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("sraiding0"));
			Assert.True (P.GetComponent<Rigidbody2D> ().velocity.x > 15f);
			Assert.True (WaitFor (() => S == ActorStatus.RUN, 60));
			Wait (20);
			Run ("swipe up");
			Assert.Equal (ActorStatus.JUMP, S);
		}

		[Fact]
		public void NoSlideInProhibitAreaUntilPermitted ()
		{
			Stage ("Stage11Scene");
			// Eight units before ProhibitX the slide key is ignored, and from PermitX slides work
			// again.
			Until (StageScenes.ProhibitX - 8f);
			Run ("key x");
			Assert.Equal (ActorStatus.RUN, S);
			Until (StageScenes.PermitX);
			Run ("key x");
			Assert.Equal (ActorStatus.SLIDE, S);
			// An area built at run time ahead of the player blocks slides the same way once the
			// player reaches x 94.
			Build.Add<ProhibitSlidingArea> (Build.Box ("ProhibitSlidingArea2", Obj ("Stage").transform, 96f, 3f, 8f, 6f, null, true).gameObject);
			Until (94f);
			Run ("key x");
			Assert.Equal (ActorStatus.RUN, S);
		}

		[Fact]
		public void ClimbTheStepAndKnockBackAtTheObstacle ()
		{
			Stage ("Stage11Scene");
			// With no input the runner reaches the step and is placed 1.5 left of StepX at
			// StepTop. It then runs on top, more than 1.9 above StepTop.
			Assert.True (WaitFor (() => S == ActorStatus.CLIMB, 1200));
			Assert.Equal (new Vector2 (StageScenes.StepX - 1.5f, StageScenes.StepTop), (Vector2)P.position);
			Assert.True (WaitFor (() => S == ActorStatus.RUN, 60));
			Assert.True (P.position.x > StageScenes.StepX && P.position.y > StageScenes.StepTop + 1.9f);
			Until (StageScenes.HookX - 10f);
			// Crossing the pit by wire and never jumping means hitting the obstacle. The player is
			// knocked back more than 1 unit in 10 frames, then thrown into a jump.
			Run ("click WireTarget");
			Assert.True (WaitFor (() => S == ActorStatus.KNOCK_BACK, 400));
			float x = P.position.x;
			Wait (10);
			Assert.True (P.position.x < x - 1f);
			Assert.True (WaitFor (() => S == ActorStatus.JUMP, 60));
			Assert.True (P.GetComponent<Rigidbody2D> ().velocity.y > 20f);
		}

		[Fact]
		public void GoodActionsScoreComboCounterAndExcellent ()
		{
			Stage ("Stage11Scene");
			Wait (5);
			// This stage counts at most 4 good actions.
			Assert.Equal (4, GoodActinManager.gaMax);
			Until (StageScenes.JustX - 1f);
			// A jump 1 before JustX is a good action: long-jump state and animation, 100 points, a
			// good-action count of 1, Excellent shown, and the player still rising 20 frames
			// later.
			Run ("key z");
			Assert.Equal (ActorStatus.LONG_JUST, S);
			Assert.True (P.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Long_00slow"));
			Assert.Equal (100, ScoreManagerScript.score);
			Assert.Equal (1, GoodActinManager.gaCount);
			Wait (5);
			Assert.True (Alpha ("Excellent0") > 0.5f);
			float y = P.position.y;
			Wait (20);
			Assert.True (P.position.y > y);
			Assert.True (WaitFor (() => S == ActorStatus.RUN, 60));
			Until (StageScenes.SlideJustX - 1f);
			// The second good action in a row adds 120, so the total is 220 and the hundreds digit
			// sprite shows 2.
			Run ("key x");
			Assert.Equal (ActorStatus.SLIDE, S);
			Assert.True (P.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("GoodSliding_01"));
			Assert.Equal (220, ScoreManagerScript.score);
			Assert.Equal (2, GoodActinManager.gaCount);
			Assert.Equal (2, ScoreManagerScript.goodActionCount);
			Assert.Equal ("Image/Number2", Obj ("ScoreDigit2").GetComponent<SpriteRenderer> ().sprite.name);
		}

		[Fact]
		public void WireStretchesHangsSwingsAndReleases ()
		{
			Stage ("Stage11Scene");
			var tap = Obj ("TapButton").GetComponent<Animator> ();
			Until (StageScenes.HookX - 10f);
			// The tap button animates only while the hook is in reach, and stops after the swing.
			Assert.True (tap.GetBool ("on"));
			// A tap anywhere in TapArea fires the wire, which stretches and then hangs. The chain
			// is longest when the player hangs and shortens as the player swings. Release is a
			// double jump with upward velocity above 5, the player lands past PitEnd, and the
			// chain goes back to zero length.
			Run ("click TapArea");
			Assert.Equal (ActorStatus.WIRE_STRETCH, S);
			Assert.True (WaitFor (() => S == ActorStatus.HUNG, 60));
			var chain = Obj ("Chain").GetComponent<ChainLength> ();
			float longest = chain.length;
			Assert.True (longest > 2f);
			Wait (5);
			Assert.True (chain.length < longest);
			Assert.True (WaitFor (() => S == ActorStatus.DOUBLE_JUMP, 120));
			Assert.True (P.GetComponent<Rigidbody2D> ().velocity.y > 5f);
			Assert.True (WaitFor (() => S == ActorStatus.RUN, 120));
			Assert.True (P.position.x > StageScenes.PitEnd);
			Assert.False (tap.GetBool ("on"));
			Assert.True (WaitFor (() => chain.length == 0f, 60));
		}

		[Fact]
		public void JustyFollowsHisBoxesAndCatchesThenGameOverEscapes ()
		{
			Stage ("Stage11Scene");
			// The arrow shows within 30 frames and Justy runs at speed 21. Its status turns to
			// SLIDE near the step and JUMP near the pit, and it catches the player. That plays
			// BGM2 and the game-over pause, where time is stopped, resume is hidden and escape
			// goes to stage select.
			var justy = Obj ("Justy");
			Wait (30);
			Assert.True (Alpha ("JustyArrow") > 0.5f);
			Assert.True (WaitFor (() => justy.transform.position.x > StageScenes.StepX - 11f, 1500));
			Assert.Equal (21f, justy.GetComponent<EnemyPlayer> ().speed);
			Assert.True (WaitFor (() => PlayerStatus.value[1] == ActorStatus.SLIDE, 60));
			Until (StageScenes.HookX - 10f);
			Run ("click WireTarget");
			Assert.True (WaitFor (() => justy.transform.position.x > StageScenes.PitX - 2f, 600));
			Assert.True (PlayerStatus.value[1] == ActorStatus.JUMP);
			Assert.True (WaitFor (() => S == ActorStatus.CATCH, 900));
			Assert.True (Logged ("audio play: Sound/BGM2"));
			Assert.True (WaitFor (() => PauseText == "ゲームオーバー", 200));
			Assert.Equal (0f, Time.timeScale);
			Assert.False (Obj ("ResumeButton").activeSelf);
			Run ("key escape");
			Wait (1);
			Assert.Equal ("StgSelectScene", Scene);
		}

		[Fact]
		public void FallingIntoThePitIsGameOver ()
		{
			// Without the wire the runner falls into the pit, ending below y 0 past PitX, and no
			// high score is kept.
			Stage ("Stage11Scene");
			Assert.True (WaitFor (() => PauseText == "ゲームオーバー", 1400));
			Assert.True (P.position.y < 0f && P.position.x > StageScenes.PitX);
			Assert.True (Logged ("audio play: Sound/BGM2"));
			Assert.Equal (0, (int)MyDataManager.current_high_score);
		}

		[Fact]
		public void MobCatchesWhenNotJumpedOver ()
		{
			// Not jumping 17.4 before the mob lets it catch the player and sets Mob.isCaught.
			Stage ("Stage11Scene");
			Until (StageScenes.HookX - 10f); Run ("click WireTarget");
			Until (StageScenes.KnockX - 2.5f); Run ("key z");
			Assert.True (WaitFor (() => S == ActorStatus.CATCH, 300));
			Assert.True (Mob.isCaught);
			Assert.True (WaitFor (() => PauseText == "ゲームオーバー", 300));
		}

		[Fact]
		public void PauseCountdownFocusAndStageSelect ()
		{
			Stage ("Stage32Scene");
			Wait (200);
			// Config stops time. Escape starts a countdown with backkeyStatus 3: Count2 shows,
			// Count1 follows 70 frames later, and by frame 190 time runs again with the status
			// back at 0.
			Run ("click ConfigButton");
			Assert.Equal (0f, Time.timeScale);
			Assert.Contains ("shown", Run ("show Option"));
			Assert.Contains ("not usable", Run ("show ConfigButton"));
			Run ("key escape");
			Assert.Equal (3, OptionPop.backkeyStatus);
			Assert.Equal ("Image/Count2", Obj ("Number").GetComponent<SpriteRenderer> ().sprite.name);
			Wait (70);
			Assert.Equal ("Image/Count1", Obj ("Number").GetComponent<SpriteRenderer> ().sprite.name);
			Assert.Equal (0f, Time.timeScale);
			Wait (120);
			Assert.Equal (1f, Time.timeScale);
			Assert.Equal (0, OptionPop.backkeyStatus);
			Assert.Contains ("usable", Run ("show ConfigButton"));
			// With no pause shown there is no resume button. Losing focus pauses with
			// backkeyStatus 2, and Stage Select restores time and sets the pause-back flag.
			Assert.Equal ("nothing to click: ResumeButton", Run ("click ResumeButton"));
			Run ("focus off");
			Assert.Equal (0f, Time.timeScale);
			Assert.Equal (2, OptionPop.backkeyStatus);
			Run ("click StageSelectButton");
			Assert.Equal ("StgSelectScene", Scene);
			Assert.True (Storeddata.StagePauseBackFlag);
			Assert.Equal (1f, Time.timeScale);
		}

		[Fact]
		public void GoalSavesScoreStarsAndFliesToGoalScene ()
		{
			Stage ("Stage21Scene");
			// Authenticating the local user lets the goal post the score to the leaderboard.
			Social.localUser.Authenticate (null);
			RunToGoal ();
			Assert.True (Logged ("audio play: Sound/BGM3"));
			Assert.True (WaitFor (() => Scene == "GoalScene", 400));
			// 4 good actions in a row: 100 + 120 + 140 + 160 = 520, the top score 4 * 180 - 200
			Assert.True (Prefs ("Stage2_1_HIGHSCORE_KEY", 520) && Prefs ("Stage2_1_HIGHSCORE_MIRROR_KEY", 520));
			// After a first clear the clear count is 1 and the score sum equals this run's score;
			// all three missions are cleared.
			Assert.True (Prefs ("CLEAR_COUNT_KEY", 1) && Prefs ("TOTAL_SCORE_SUM_KEY", 520));
			Assert.Equal (520, Social.Scores[ThiefGameCenterID.leaderboard00]);
			Assert.True (MyDataManager.GetMissionCleared (2, 1, 1) && MyDataManager.GetMissionCleared (2, 1, 2) && MyDataManager.GetMissionCleared (2, 1, 3));
			Assert.Equal ("GoalScene", Storeddata.CurrentSceneData);
			Assert.Equal ("Stage21Scene", Storeddata.LastSceneData);
		}

		[Fact]
		public void MaxScoreGivesThirdStarAndStageThreeClearsTheStage ()
		{
			Stage ("Stage43Scene");
			Social.localUser.Authenticate (null);
			Wait (5);
			// The debug call jumps straight to the goal with the top score. On ministage 3 this
			// also reports the stage-clear achievement.
			OptionPop.instance.GetComponent<OptionPop> ().CoinGADebug ();
			Wait (1);
			Assert.Equal ("GoalScene", Scene);
			Assert.True (MyDataManager.GetMissionCleared (4, 3, 2) && MyDataManager.GetMissionCleared (4, 3, 3));
			Assert.True (Prefs ("Stage4_3_HIGHSCORE_KEY", 520));
			Assert.True (Logged ("social progress: " + ThiefGameCenterID.STAGE4CLEAR + " 100"));
		}

		[Fact]
		public void Stage11ScoreThresholds ()
		{
			Stage ("Stage11Scene");
			// The score is forced just before the goal: 975 clears only mission 1, and 1220 clears
			// missions 2 and 3.
			RunToGoal (() => ScoreManagerScript.score = 975);
			Assert.True (MyDataManager.GetMissionCleared (1, 1, 1));
			Assert.False ((bool)MyDataManager.GetMissionCleared (1, 1, 2));
			// Start rather than Stage, so the input lock and good-action count are not reset
			// between the two runs.
			Start ("Stage11Scene");
			RunToGoal (() => ScoreManagerScript.score = 1220);
			Assert.True (MyDataManager.GetMissionCleared (1, 1, 2) && MyDataManager.GetMissionCleared (1, 1, 3));
		}

		[Fact]
		public void Stage63GoesToEndingAndTwoGoodActionsEarnOneStar ()
		{
			Stage ("Stage63Scene");
			Social.localUser.Authenticate (null);
			// Only two good actions; the last ministage of stage 6 leads to Ending instead of
			// GoalScene.
			RunToGoal (null, false);
			Assert.True (WaitFor (() => Scene != "Stage63Scene", 400));
			Assert.Equal ("Ending", Scene);
			Assert.True (Logged ("social progress: " + ThiefGameCenterID.STAGE6CLEAR + " 100"));
			// 220 is under 80 % of the top score 520
			Assert.True (MyDataManager.GetMissionCleared (6, 3, 1));
			Assert.False (MyDataManager.GetMissionCleared (6, 3, 2) || MyDataManager.GetMissionCleared (6, 3, 3));
		}

		[Fact]
		public void TutorialPausesAtEachMarker ()
		{
			Stage ("Stage13Scene");
			// The tutorial stops time at each marker and only the shown action resumes it: x at
			// the jump prompt changes nothing, while z jumps.
			Assert.True (WaitFor (() => Time.timeScale == 0f, 1000));
			Assert.Contains ("active", Run ("show Prompt0"));
			Run ("key x");
			Assert.Equal (0f, Time.timeScale);
			Run ("key z");
			Assert.Equal (ActorStatus.LONG_JUST, S);
			Assert.True (WaitFor (() => Time.timeScale == 0f, 300));
			Assert.Equal ("Prompt1: active, sprite Image/TutorialSlide, at (0, 0)", Run ("show Prompt1"));
			Run ("swipe down");
			Assert.Equal (ActorStatus.SLIDE, S);
			Assert.True (WaitFor (() => Time.timeScale == 0f, 600));
			Assert.Contains ("TutorialWire", Run ("show Prompt2"));
			Run ("click WireTarget");
			// Firing the wire resumes time at once.
			Assert.Equal (ActorStatus.WIRE_STRETCH, S);
			Assert.Equal (1f, Time.timeScale);
			Assert.True (WaitFor (() => Time.timeScale == 0f, 600));
			Run ("key z");
			Assert.True (WaitFor (() => Time.timeScale == 0f, 60));
			Assert.Equal (ActorStatus.JUMP, S);
			Run ("swipe up");
			Assert.Equal (ActorStatus.DOUBLE_JUMP, S);
			Assert.True (WaitFor (() => Time.timeScale == 0f, 600));
			Run ("key z");
			Assert.True (WaitFor (() => Time.timeScale == 0f, 600));
			// Escape at a prompt ends tutorial mode and resumes, but a later prompt still stops
			// time.
			Run ("key escape");
			Assert.Equal (1f, Time.timeScale);
			Assert.False (PlayerStatus.isTutorial);
			Assert.True (WaitFor (() => Time.timeScale == 0f, 600));
			Assert.Contains ("タップしてね\"", Run ("show Prompt7"));
			// The last prompt ignores an immediate tap; a tap 60 frames later resumes time and
			// hides it.
			Run ("tap");
			Assert.Equal (0f, Time.timeScale);
			Wait (60);
			Run ("tap");
			Assert.Equal (1f, Time.timeScale);
			Assert.Contains ("(hidden)", Run ("show Prompt7"));
		}

		[Fact]
		public void ScenesAnimateBackgroundsShipsLightsAndTaps ()
		{
			Stage ("Stage41Scene");
			// Stage 4 uses Background3. The middle ground texture is scaled by widthR, and the
			// ground by 235 / 9.68 ≈ 24.28 after two frames. The score and good-action managers
			// are parented to the camera.
			Assert.False (Obj ("DebugObj").activeSelf);
			Assert.Empty (Obj ("TapArea").GetComponent<UnityEngine.UI.GraphicCast> ().Vertices ());
			Assert.Equal ("Image/Background3", Obj ("BackgroundSprite").GetComponent<SpriteRenderer> ().sprite.name);
			var bg = Obj ("Background").transform;
			var ship = Obj ("ShipHontai").transform;
			var light = Obj ("SerchLight1").transform;
			var mid = Obj ("MiddlegroundSprite");
			Assert.Equal (mid.GetComponent<MiddlegroundRepeat> ().widthR, mid.GetComponent<Renderer> ().material.mainTextureScale.x);
			Wait (2);
			Assert.Equal (235f / 9.68f, Obj ("GroundA").GetComponent<Renderer> ().material.mainTextureScale.x, 2);
			Assert.Equal (Camera.main.transform, Obj ("ScoreManager").transform.parent);
			Assert.Equal (Camera.main.transform, Obj ("GoodActinManager").transform.parent);
			float bgx = bg.position.x, shipy = ship.position.y, rot = light.eulerAngles.z;
			// By x 80 the background has kept to the camera's height and moved right, the ship has
			// bobbed and the searchlight has turned; a tap spawns a particle clone.
			Until (80f);
			Assert.Equal (Camera.main.transform.position.y, bg.position.y);
			Assert.True (bg.position.x > bgx);
			Assert.NotEqual (shipy, ship.position.y);
			Assert.NotEqual (rot, light.eulerAngles.z);
			Run ("tap");
			Assert.Contains (Engine.AllObjects, g => g.name == "TapParticle(Clone)");
			// The ships in the title and stage select scenes also move within 30 frames.
			foreach (var (scene, name) in new[] { ("TitleScene", "TitleShip"), ("StgSelectScene", "SelectShip") }) {
				Start (scene);
				Wait (1);
				float y = Obj (name).transform.position.y;
				Wait (30);
				Assert.NotEqual (y, Obj (name).transform.position.y);
			}
		}
	}
}
