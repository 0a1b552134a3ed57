/*
 * Plays the menu scenes end to end through the host. A test that needs saved data calls Saved
 * first, starts the engine at a scene with Start, advances frames with Wait and sends input with
 * Run or Click. It then checks active objects, UI text and sprites, static game state and the
 * engine's log lines. Saved must come before Start, because the file is read when the engine
 * starts. DataDir stays the same for the whole test, so a second Start reads what the first run
 * saved. Flags that Start resets, such as Storeddata's, are set after Start and before the first
 * Wait.
 */
using System;
using System.IO;
using System.Linq;
using AndroidJava;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>Helpers of the menu tests: saved data from an earlier play, clicks, what a scene shows.</summary>
	public abstract class MenuTest : GameTest
	{
		/// <summary>Saved data from an earlier play, as key/value pairs.</summary>
		protected void Saved (params object[] kv)
		{
			// DataDir does not exist before the first Start, so it is created here.
			Directory.CreateDirectory (DataDir);
			// Keys are escaped as PlayerPrefs.Save escapes them, but values are written as they
			// stand, which suits the numbers and plain ids passed here. kv alternates key and
			// value, so ("CLEAR_COUNT_KEY", 6) gives CLEAR_COUNT_KEY, a tab, then 6. An odd last
			// item is dropped by kv.Length / 2.
			File.WriteAllLines (Path.Combine (DataDir, "PlayerPrefs.txt"), Enumerable.Range (0, kv.Length / 2).Select (i => Uri.EscapeDataString ((string)kv[2 * i]) + "\t" + kv[2 * i + 1]));
		}
		/// <summary>
		/// Run gives null when the click went through. Tests of locked buttons call Run directly
		/// and expect a non-null reply instead.
		/// </summary>
		protected static void Click (string name) { Assert.Null (Run ("click " + name)); }
		/// <summary>
		/// True if any object of that name is active, so an inactive duplicate does not hide an
		/// active one.
		/// </summary>
		protected static bool Active (string name) { return Engine.AllObjects.Any (g => g.name == name && g.activeInHierarchy); }
		protected static Button Btn (string name) { return Obj (name).GetComponent<Button> (); }
		protected static string TextOf (string name) { return Obj (name).GetComponent<Text> ().text; }
		protected static string SpriteOf (string name) { return Obj (name).GetComponent<Image> ().sprite.name; }
		/// <summary>
		/// Counts lines that contain the text, so a longer line that includes it, such as a
		/// progress report followed by its value, also counts.
		/// </summary>
		protected static int Count (string text) { return Engine.LogLines.Count (l => l.Contains (text)); }
	}

	/// <summary>The title, stage select, treasure house, how-to-play, recording, ads and notifications on the menu scenes, and the error paths they rest on.</summary>
	public class MenuTests : MenuTest
	{

		[Fact]
		public void TapToStartShowsLoadingAndLoadsStageSelect ()
		{
			Start ();
			Wait (5);
			// onClick is invoked directly, with no frame before the check, so NowLoading is seen
			// before stage select is loaded one frame later.
			Btn ("TapToStart").onClick.Invoke ();
			Assert.True (Active ("NowLoading"));
			Wait (1);
			Assert.Equal ("StgSelectScene", Scene);
			Assert.Equal (0, SampleSoundManager.Instance.BGMIndexInPlaying);
		}

		[Fact]
		public void SoundOffIsSavedAndKeptAfterRestart ()
		{
			Start ();
			Wait (2);
			Click ("SoundOff");
			Assert.Equal (0f, AudioListener.volume);
			// The second Start reruns the game on the same DataDir, so the muted volume has to
			// come back from the saved setting.
			Start ();
			Wait (2);
			Assert.Equal (0f, AudioListener.volume);
			Click ("SoundOn");
			Assert.Equal (1f, AudioListener.volume);
			Assert.True (MyDataManager.Sound_Option);
		}

		[Fact]
		public void BackKeyAndOptionPopsOpenAndCloseAndQuitQuits ()
		{
			Start ();
			Wait (2);
			// Escape does not show the pop at once: it is still hidden 5 frames later and up 25
			// frames after that.
			Run ("key escape");
			Wait (5);
			Assert.False (Active ("BackKeyPop"));
			Wait (25);
			Assert.True (Active ("BackKeyPop"));
			Wait (30);
			// A second escape closes the pop: 20 frames in it has moved more than 50 units down,
			// and 40 frames later it is gone.
			Run ("key escape");
			Wait (20);
			Assert.True (Obj ("BackKeyPop").transform.localPosition.y < -50f);
			Wait (40);
			Assert.False (Active ("BackKeyPop"));
			Click ("OptionOpen");
			Wait (30);
			Assert.True (Active ("Option"));
			Click ("OptionClose");
			Wait (60);
			Assert.False (Active ("Option"));
			Click ("OptionOpen");
			Wait (60);
			// Opening and closing the contact pop leaves Option open, so the next escape closes
			// Option. The escape after that brings the back-key pop again, whose quit button ends
			// the game.
			Click ("ContactPop");
			Click ("CloseContactPop");
			Run ("key escape");
			Wait (60);
			Assert.False (Active ("Option"));
			Run ("key escape");
			Wait (30);
			Click ("BackKeyQuit");
			Wait (10);
			Assert.True (Engine.Quitted);
		}

		[Fact]
		public void ContactWithoutServerShowsFailedPopClosedByEscape ()
		{
			Start ();
			Wait (2);
			Click ("OptionOpen");
			Wait (30);
			Click ("ContactPop");
			// Start's default server address gets no reply, so the contact request fails, the
			// failed pop shows and no address is opened.
			Click ("ContactButton");
			Wait (10);
			Assert.True (Active ("ContactFailed"));
			Assert.False (Logged ("open url"));
			Run ("key escape");
			Wait (20);
			Assert.False (Active ("ContactFailed"));
		}

		[Fact]
		public void GooglePlaySignsInReportsProgressAndShowsBoards ()
		{
			// A saved visit count of 1 becomes 2 on start. Its progress report is refused exactly
			// once while signed out, then sent once after signing in, along with stage 1's clear
			// at 100.
			Saved ("Stage1_ALL_CLEAR_KEY", 1, "DORTEDOR_VISIT_KEY", 1);
			Start ();
			Wait (5);
			Assert.Equal (1, Count ("social refused, signed out: progress: " + ThiefGameCenterID.DORTEDORVISIT));
			Assert.Equal (2, (int)MyDataManager.DORTEDOR_VISIT);
			Click ("GoogleButton");
			Assert.True (Logged ("social: signed in"));
			Assert.Equal (1, Count ("social progress: " + ThiefGameCenterID.DORTEDORVISIT));
			Assert.True (Logged ("social progress: " + ThiefGameCenterID.STAGE1CLEAR + " 100"));
			Assert.False (Active ("GoogleButton"));
			Click ("JissekiButton");
			Click ("RankingButton");
			Assert.True (Logged ("social: achievements shown") && Logged ("social: leaderboard shown"));
		}

		[Fact]
		public void NoServerLeavesGuestWithoutDialog ()
		{
			Start ();
			// Thirty frames let the failed server request end. The player stays a guest with an
			// empty user id and no dialog.
			Wait (30);
			Assert.Equal ("ID : Guest", TextOf ("IDText"));
			Assert.False (Active ("DialogManager"));
			Assert.Equal ("", Garvevik.SaveDataManager.user_id);
		}

		[Fact]
		public void StageSelectGrantsTreasuresAndShowsTheInfoPopThenEscapesToTitle ()
		{
			// With 1500 on 1-1, missions 1 and 2 done and 6 clears, the test expects treasure
			// 1-1-1, stage 1's clear-count bonus, two lit stars and one black star.
			Saved ("Stage1_1_HIGHSCORE_KEY", 1500, "stage1_1_1_MISSION_KEY", 1, "stage1_1_2_MISSION_KEY", 1, "CLEAR_COUNT_KEY", 6);
			Start ("StgSelectScene");
			Wait (2);
			Assert.True (MyDataManager.GetHasTreasure (1, 1, 1));
			Assert.True (MyDataManager.GetClearCountBonus (1));
			Click ("Stage1Button");
			Click ("Minipage1Button");
			Assert.Equal ("廃工場-1", TextOf ("StageTitleText"));
			Assert.Equal ("1500", TextOf ("BestScore"));
			Assert.Equal ("Image/01", SpriteOf ("TreasureBox"));
			Assert.Equal (new[] { "Image/ResultStar", "Image/ResultStar", "Image/ResultStarBlack" }, new[] { "Star1", "Star2", "Star3" }.Select (SpriteOf));
			foreach (var open in new[] { "SelectStagePop", "MiniStagePop1" })
			{
				Run ("key escape");
				Wait (20);
				Assert.False (Active (open));
			}
			Run ("key escape");
			Wait (20);
			Assert.Equal ("TitleScene", Scene);
		}

		[Fact]
		public void LockedStagesAndMiniStagesCannotBeOpened ()
		{
			// Only 1-1 has a score, so stage 2 stays locked and its click is refused. 1-2 is open,
			// while 1-3 stays locked and its refused click opens no pop.
			Saved ("Stage1_1_HIGHSCORE_KEY", 1500);
			Start ("StgSelectScene");
			Wait (2);
			Assert.NotNull (Run ("click Stage2Button"));
			Assert.False (Active ("MiniStagePop2"));
			Click ("Stage1Button");
			Assert.True (Btn ("Minipage2Button").interactable);
			Assert.NotNull (Run ("click Minipage3Button"));
			Assert.False (Active ("SelectStagePop"));
		}

		[Fact]
		public void ReturnFromAStageOpensItsPop ()
		{
			Start ("StgSelectScene");
			// Set after Start, which resets these flags, and before the first frame, so stage
			// select opens the returned stage's pop and sets MinistageNum to 2.
			Storeddata.StageNum = 2;
			Storeddata.StageClearBackFlag = true;
			Wait (2);
			Assert.True (Active ("MiniStagePop2"));
			Assert.Equal (2, Storeddata.MinistageNum);
			Start ("StgSelectScene");
			Storeddata.StageNum = 3;
			Storeddata.StagePauseBackFlag = true;
			Wait (2);
			Assert.True (Active ("MiniStagePop3"));
		}

		[Fact]
		public void InfoPopStartLoadsOpeningFor11AndTheStageOtherwise ()
		{
			Saved ("Stage1_1_HIGHSCORE_KEY", 1500);
			Start ("StgSelectScene");
			Wait (2);
			Click ("Stage1Button");
			Click ("Minipage1Button");
			// Starting 1-1 goes to Opening with no frame waited. Starting 1-2 goes through
			// NowLoading and loads its scene two frames later.
			Click ("SelectStage");
			Assert.Equal ("Opening", Scene);
			Start ("StgSelectScene");
			Wait (2);
			Click ("Stage1Button");
			Click ("Minipage2Button");
			Btn ("SelectStage").onClick.Invoke ();
			Assert.True (Active ("NowLoading"));
			Wait (2);
			Assert.Equal ("Stage12Scene", Scene);
		}

		[Fact]
		public void TreasureHouseShowsEarnedSlotsPagesAndInfo ()
		{
			Saved ("stage1_1_1_TREASURE_KEY", 1);
			Start ("TreasureHouseScene");
			Wait (2);
			Assert.Equal ("Image/01", SpriteOf ("TreasureButton1"));
			// Three Next buttons page from page 1 to page 4, and the Back buttons return in the
			// reverse order.
			foreach (var b in new[] { "NextFrameButton1", "NextFrameButton2", "NextFrameButton3" }) Click (b);
			Assert.True (Active ("TreasurePage4") && !Active ("TreasurePage1"));
			foreach (var b in new[] { "BackFrameButton3", "BackFrameButton2", "BackFrameButton1" }) Click (b);
			Assert.True (Active ("TreasurePage1") && !Active ("TreasurePage4"));
			Click ("TreasureButton1");
			Assert.Equal ("機密文書", TextOf ("TreasureNameText"));
			Assert.Equal ("廃工場-1をクリア", TextOf ("TreasureCondition"));
			Assert.Equal ("見たことがない文字で書かれている", TextOf ("TreasureInfoText"));
			Assert.Equal ("Image/01", SpriteOf ("TreasureImage"));
			Run ("key escape");
			Wait (20);
			Assert.False (Active ("TreasureInformation"));
			Run ("key escape");
			Wait (20);
			Assert.Equal ("StgSelectScene", Scene);
		}

		[Fact]
		public void TreasureNotYetEarnedIsLocked ()
		{
			Start ("TreasureHouseScene");
			Wait (2);
			Assert.Equal ("Image/Unknown", SpriteOf ("TreasureButton2"));
			// The unearned slot shows the Unknown sprite and refuses the click, so no info panel
			// opens.
			Assert.NotNull (Run ("click TreasureButton2"));
			Assert.False (Active ("TreasureInformation"));
		}

		[Fact]
		public void HowToPlayPagesBothWaysThenStageSelect ()
		{
			Start ("HowToPlayScene");
			Wait (2);
			// NextPaga buttons step from HowTo1 to HowTo3 and BackPaga buttons step back. Escape
			// leaves for stage select, not the title.
			Click ("NextPaga1");
			Click ("NextPaga2");
			Assert.True (Active ("HowTo3") && !Active ("HowTo2"));
			Click ("BackPaga2");
			Click ("BackPaga1");
			Assert.True (Active ("HowTo1") && !Active ("HowTo2"));
			Run ("key escape");
			Wait (20);
			Assert.Equal ("StgSelectScene", Scene);
		}

		[Fact]
		public void RecordingTurnsOnAndOffAndShares ()
		{
			Start ("StgSelectScene");
			Wait (2);
			Click ("Stage1Button");
			Click ("Minipage1Button");
			Click ("RecordButton");
			Click ("RecordOffBtn");
			Assert.True (Garvevik.LobiManager.recording && Garvevik.LobiManager.isRec && Active ("RecordOnBtn"));
			Click ("RecorgWatch");
			Assert.True (Logged ("recording watch view shown"));
			Click ("RecordOnBtn");
			Assert.False (Garvevik.LobiManager.isRec);
			Assert.Equal ("跳べ！怪盗少女", Garvevik.LobiManager.lastSharedTitle);
			// On the KamcordTest scene, On mutes the listener while recording. Off restores volume
			// 1 and shares the recording as test.
			Click ("KamcordTest");
			Click ("On");
			Assert.True (Garvevik.LobiManager.recording && AudioListener.volume == 0f);
			Click ("Off");
			Assert.True (!Garvevik.LobiManager.recording && AudioListener.volume == 1f && Logged ("recording shared: test"));
		}

		[Fact]
		public void RecordButtonHiddenWhenRecordingIsUnsupported ()
		{
			Start ("StgSelectScene");
			// Set after Start and before the first frame, so the info pop is built without the
			// record button and SelectStage is centred at x 0.
			Garvevik.LobiManager.supported = false;
			Wait (2);
			Click ("Stage1Button");
			Click ("Minipage1Button");
			Assert.False (Active ("RecordButton"));
			Assert.Equal (0f, Obj ("SelectStage").transform.localPosition.x);
		}

		[Fact]
		public void AdminButtonsWipeSetAndOpen ()
		{
			Saved ("Stage1_1_HIGHSCORE_KEY", 1500);
			Start ("StgSelectScene");
			Wait (2);
			// DeleteAllData and Delete each empty PlayerPrefs. BackDoorButton reloads stage
			// select, so its load line appears twice, and it sets a high score of 1 on mini-stage
			// 3 of stages 1 to 6.
			Click ("DeleteAllData");
			Assert.Empty (PlayerPrefs.All);
			Click ("BackDoorButton");
			Assert.Equal (2, Engine.LogLines.Count (l => l == "scene loaded: StgSelectScene"));
			Assert.True (Enumerable.Range (1, 6).All (n => MyDataManager.GetHighScore (n, 3) == 1));
			Click ("Set100ClearButton");
			Assert.Equal (100, (int)MyDataManager.CLEAR_COUNT);
			Click ("Delete");
			Assert.Empty (PlayerPrefs.All);
			Click ("KamcordTest");
			Assert.Equal ("KamcordTest", Scene);
			Start ("StgSelectScene");
			Wait (2);
			// StageDebugScene is not in the build, so the load is only logged and the scene stays
			// stage select.
			Click ("ToDebugStage");
			Assert.True (Logged ("scene not in the build: StageDebugScene"));
			Assert.Equal ("StgSelectScene", Scene);
			Start ("TreasureHouseScene");
			Wait (2);
			Click ("backdoor");
			Assert.True (Enumerable.Range (1, 40).All (i => Btn ("TreasureButton" + i).interactable));
		}

		[Fact]
		public void AdsAndAnalyticsFollowTheScenes ()
		{
			Saved ("USER_ID_KEY", "123456789");
			// A new process: the game's cached Java class goes, so the SDK is initialised again.
			typeof (OmotePlugin).GetField ("SharedClass", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue (null, null);
			// The saved user id is sent as the conversion on start, and resuming raises the
			// session count from 1 to 2. The title's popup and top banner change to the top banner
			// plus the Zucks banner on stage select, then to a bottom-left banner in the treasure
			// house.
			Start ();
			Wait (3);
			Assert.Equal (new[] { "123456789" }, OmotenashiUnity.conversions);
			Assert.Equal (1, OmotenashiUnity.sessions);
			Assert.Equal (new[] { "POPUP", "BANNER TOP" }, OmotenashiUnity.ads.Select (a => a.kind));
			Assert.True (Logged ("ad: zucks interstitial shown"));
			Run ("pause off");
			Assert.Equal (2, OmotenashiUnity.sessions);
			Click ("TapToStart");
			Wait (3);
			Assert.True (Logged ("ad: omote POPUP removed") && Logged ("ad: zucks interstitial hidden") && Logged ("ad: zucks banner shown"));
			Assert.Equal (new[] { "BANNER TOP" }, OmotenashiUnity.ads.Select (a => a.kind));
			Assert.True (Camera.main.transform.position.y > 0.5f && Camera.main.orthographicSize > 7f);
			Click ("TreasureHouseButton");
			Wait (2);
			Assert.Equal (new[] { "BANNER BOTTOM_LEFT" }, OmotenashiUnity.ads.Select (a => a.kind));
			Assert.True (Logged ("ad: zucks banner hidden"));
		}

		[Fact]
		public void OmoteSampleMenuReachesTheSdk ()
		{
			Start ("Main");
			Wait (1);
			// Deleting ads before any is shown must not throw, which would leave an exception line
			// in the log.
			Click ("delete ads");
			Assert.False (Logged ("exception"));
			// Each label is an OnGUI button of the sample scene. After showAd, 7 ads are held, and
			// the delete buttons later clear the ads, the viewer id and the install id.
			foreach (var label in new[] { "sendConversion", "sendSession", "sendLtv", "sendEvent", "showAd" }) Click (label);
			Assert.Equal (new[] { "AZ12345678" }, OmotenashiUnity.conversions);
			Assert.Equal (1, OmotenashiUnity.sessions);
			var ltv = OmotenashiUnity.ltvs.Single ().Value;
			Assert.Equal ("1000/3/USD", ltv["LTV_PARAM_PRICE"] + "/" + ltv["LTV_PARAM_QUANTITY"] + "/" + ltv["LTV_PARAM_CURRENCY"]);
			Assert.Single (OmotenashiUnity.events);
			Assert.Equal (7, OmotenashiUnity.ads.Count);
			foreach (var label in new[] { "delete appViewerId", "delete ads", "delete installId", "Next Scene" }) Click (label);
			Assert.Empty (OmotenashiUnity.ads);
			Assert.Null (OmotenashiUnity.appViewerId);
			Assert.Null (OmotenashiUnity.installId);
			Assert.True (Logged ("scene not in the build: next_scene"));
			Assert.Equal ("Main", Scene);
		}

		[Fact]
		public void PauseSchedulesTheReminderAndResumeCancelsIt ()
		{
			Start ();
			Wait (2);
			Run ("pause on");
			var n = CyPushBridgeUnityPlugin.scheduled.Single ();
			Assert.Equal ("怪盗少女と共に、夜の街を駆け抜けろ!!/72h/3", n.text + "/" + n.label + "/" + n.id);
			// The due time is in Unix seconds, 72 × 3600 = 259200 after pausing. The range allows
			// up to a minute between scheduling and this check.
			Assert.InRange (n.seconds - DateTimeOffset.UtcNow.ToUnixTimeSeconds (), 72 * 3600 - 60, 72 * 3600);
			Run ("pause off");
			Assert.Empty (CyPushBridgeUnityPlugin.scheduled);
		}

		/// <summary>
		/// MainMenuScene is not in the build, so for GoalToMainMenu only the log line shows that
		/// the button worked.
		/// </summary>
		[Theory]
		[InlineData ("GoalToMainMenu", "scene not in the build: MainMenuScene")]
		[InlineData ("SceneLoading", "scene loaded: HowToPlayScene")]
		[InlineData ("SceneLoad", "scene loaded: StgSelectScene")]
		public void NavigationButtonsLoadTheirScenes (string button, string logged)
		{
			Start ();
			Wait (2);
			Click (button);
			Assert.True (Logged (logged));
		}
	}
}
