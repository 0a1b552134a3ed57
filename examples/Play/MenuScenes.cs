// Builders of the menu scenes: each holds only the objects its scripts look up or are given, in the names and
// child order they expect, with the public fields set as the Inspector would and buttons wired to the script
// methods (a button is named after the method it calls).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>Builders of TitleScene, StgSelectScene, TreasureHouseScene, HowToPlayScene, KamcordTest and the Omote SDK sample menu (Main).</summary>
	public static class MenuScenes
	{
		/// <summary>
		/// Pairs each scene name with the builder of its objects; scripts load scenes by these
		/// names, as ConfigUI loads StgSelectScene.
		/// </summary>
		public static void Register ()
		{
			Engine.Register ("TitleScene", Title);
			Engine.Register ("StgSelectScene", StgSelect);
			Engine.Register ("TreasureHouseScene", TreasureHouse);
			Engine.Register ("HowToPlayScene", HowToPlay);
			Engine.Register ("KamcordTest", KamcordTestScene);
			Engine.Register ("Main", OmoteSample);
		}

		/// <summary>A button with a Text child, as Unity's UI button is made.</summary>
		static Button Labelled (string name, Transform parent, string textName, string text, out Text label)
		{
			var b = Build.Button (name, parent);
			// The label becomes the button's only child and is handed back through label, so the
			// caller can give it to the script.
			label = Build.Text (textName, b.transform, text);
			return b;
		}

		static void Background (Transform parent)
		{
			// Build.Sprite loads the sprite by the object's name, so this backdrop uses
			// Image/MenuBackground; a null parent leaves it at the scene root.
			Build.Sprite ("MenuBackground", parent).gameObject.AddComponent<MenuBackground> ();
		}

		public static void Title ()
		{
			var cam = Build.MainCamera ();
			cam.gameObject.AddComponent<TitleCameraController> ();
			Background (null);
			// The title's airship bobs and flaps its wing; the title picture fits the screen.
			var ship = Build.Sprite ("TitleShip", null, 7.5f, 3.23f);
			// ShipMove is given the ship's transform and the wing's; the wing is a child at the
			// ship's origin, so it moves with the ship.
			var shipMove = ship.gameObject.AddComponent<ShipMove> ();
			shipMove.transform = ship.transform;
			shipMove.wingTransform = Build.Sprite ("Wing", ship.transform).transform;
			Build.Sprite ("TitleLogo", null).gameObject.AddComponent<EtoE> ();

			// The server connection, kept across scenes, with its maintenance / notice dialog.
			var manager = Build.Obj ("ThiefManager");
			// The dialog's canvas is a child of the ThiefManager object, so it goes wherever that
			// object goes; the dialog itself starts inactive.
			var ui1 = Build.Canvas ("UICanvas (1)", manager.transform);
			var dialog = Build.Obj ("DialogManager", ui1.transform, 0f, 0f, false);
			var maintenance = Build.Text ("MaitenanceText", dialog.transform);
			Text yesText, cancelText;
			// YesText starts empty while the No button's label is fixed here; both sit 150 units
			// below the dialog's origin, Yes at x 305 and No at x -50.
			var yes = Labelled ("YesButton", dialog.transform, "YesText", "", out yesText);
			yes.transform.localPosition = new Vector3 (305f, -150f, 0f);
			var no = Labelled ("NoButton", dialog.transform, "CancelText", "キャンセル", out cancelText);
			no.transform.localPosition = new Vector3 (-50f, -150f, 0f);
			var tm = manager.AddComponent<ThiefManager> ();
			tm.Dialog = dialog;
			tm.MaitenanceText = maintenance;
			tm.YesButton = yes;
			tm.YesText = yesText;
			tm.NoButton = no;
			tm.CancelText = cancelText;

			var push = Build.Obj ("PushScheduler");
			push.AddComponent<PushScheduler> ();
			push.AddComponent<CyPush> ();
			Build.Obj ("OmoteCanvas").AddComponent<OmoteCanvas> ();
			Build.Obj ("OnResume").AddComponent<OnResume> ();
			Build.Obj ("ZucksAdInterstitial").AddComponent<ZucksAdStartShowInterstitial> ();

			// The ID and version texts live on a separate canvas, and all three are given to
			// TitleButtonScript at the end.
			var info = Build.Canvas ("InfoCanvas");
			var idText = Build.Text ("IDText", info.transform);
			var versionText = Build.Text ("versionText", info.transform);

			var ui = Build.Canvas ("UICanvas");
			var title = Build.Obj ("TitleButton", ui.transform).AddComponent<TitleButtonScript> ();
			Build.Button ("TapToStart", ui.transform, title.TapToStart);
			// A button is named after the method it calls, so SoundOnButton holds the one calling
			// SoundOff and SoundOffButton the one calling SoundOn; keep that pairing.
			title.SoundOnButton = Build.Button ("SoundOff", ui.transform, title.SoundOff);
			title.SoundOffButton = Build.Button ("SoundOn", ui.transform, title.SoundOn);
			title.OptionButton = Build.Button ("OptionOpen", ui.transform, title.OptionOpen);
			title.GoogleBtn = Build.Button ("GoogleButton", ui.transform, title.GoogleButton).gameObject;
			Build.Button ("JissekiButton", ui.transform, title.JissekiButton);
			Build.Button ("RankingButton", ui.transform, title.RankingButton);
			// ToMenuButton sits on its own object under the canvas, and the SceneLoad button calls
			// that instance.
			Build.Button ("SceneLoad", ui.transform, Build.Add<ToMenuButton> (Build.Obj ("ToMenuButton", ui.transform)).SceneLoad);
			var load = Build.Add<LoadSceneName> (Build.Obj ("LoadSceneName", ui.transform));
			// The scene name is set here as the Inspector field would be, before the SceneLoading
			// button is wired to it.
			load.loadSceneName = "HowToPlay";
			Build.Button ("SceneLoading", ui.transform, load.SceneLoading);
			var goal = Build.Sprite ("GoalToMainMenu", ui.transform).gameObject;
			goal.AddComponent<BoxCollider2D> ();
			goal.AddComponent<GoalToMainMenu> ();

			title.BlackPanel = Build.Image ("BlackPanel", ui.transform).gameObject;
			// The option pop's four buttons and OptionClose are its children; OptionClose becomes
			// BackButton, and the pop itself becomes Option once they exist.
			var option = Build.Obj ("Option", ui.transform);
			option.AddComponent<TitleOption> ();
			title.BackButton = Build.Button ("OptionClose", option.transform, title.OptionClose).gameObject;
			Build.Button ("PolicyButton", option.transform, title.PolicyButton);
			Build.Button ("CopyrightButton", option.transform, title.CopyrightButton);
			Build.Button ("ReviewButton", option.transform, title.ReviewButton);
			Build.Button ("ContactPop", option.transform, title.ContactPop);
			title.Option = option;
			var call = Build.Obj ("CallPop", ui.transform);
			Build.Button ("ContactButton", call.transform, title.ContactButton);
			Build.Button ("CloseContactPop", call.transform, title.CloseContactPop);
			title.CallPop = call;
			var back = Build.Obj ("BackKeyPop", ui.transform);
			Build.Button ("BackKeyQuit", back.transform, title.BackKeyQuit);
			Build.Button ("CloseBackKeyPop", back.transform, title.CloseBackKeyPop);
			title.BackKeyPop = back;
			// ContactFailed starts inactive and carries its message text, fixed at build time.
			var failed = Build.Obj ("ContactFailed", ui.transform, 0f, 0f, false);
			Build.Text ("ContactFailedText", failed.transform, "通信に失敗しました");
			Build.Button ("CloseContactFailed", failed.transform, title.CloseContactFailed);
			title.contactFailed = failed;
			title.NowLoadingObj = Build.Image ("NowLoading", ui.transform).gameObject;

			title.UICanvas = ui;
			title.CamaraObj = cam.gameObject;
			// ThiefManagerObj gets the DialogManager object built above, not the ThiefManager
			// object.
			title.ThiefManagerObj = dialog;
			title.IDText = idText;
			title.versionText = versionText;
			title.InfoCanvas = info;
		}

		/// <summary>
		/// Six stage names; stage n uses index n - 1, and mini-stage m of it is labelled name-m,
		/// e.g. the second stage's third is Stages[1] + "-3".
		/// </summary>
		static readonly string[] Stages = { "廃工場", "大聖堂", "時計塔", "大橋", "王宮", "水晶宮" };

		public static void StgSelect ()
		{
			var cam = Build.MainCamera ();
			cam.gameObject.AddComponent<OpCamera> ();
			Background (null);
			Build.Obj ("OmoteCanvas").AddComponent<OmoteCanvas> ();
			Build.Obj ("OnResume").AddComponent<OnResume> ();
			Build.Obj ("ZucksAdBanner").AddComponent<ZucksAdStartShowBanner> ();
			// The ship's body is a child sprite with ShipAnime at the parent's origin, so the
			// parent alone places the ship at (5, 2).
			var airship = Build.Obj ("SelectShip", null, 5f, 2f);
			Build.Sprite ("SelectShipBody", airship.transform).gameObject.AddComponent<ShipAnime> ();

			var ui = Build.Canvas ("Canvas");
			var manager = Build.Obj ("StageSelectManager", ui.transform);
			// StgSelectScript, StageSelectButtonScript and StageSelectBgm share one object, and
			// the buttons below are wired to methods of the first two.
			var stg = manager.AddComponent<StgSelectScript> ();
			var sel = manager.AddComponent<StageSelectButtonScript> ();
			manager.AddComponent<StageSelectBgm> ();

			// Index n - 1 holds the method for stage button n; mini-stage button m always calls
			// entry m - 1 of miniButtons, whatever its stage.
			UnityEngine.Events.UnityAction[] stageButtons = { stg.Stage1Button, stg.Stage2Button, stg.Stage3Button, stg.Stage4Button, stg.Stage5Button, stg.Stage6Button };
			UnityEngine.Events.UnityAction[] miniButtons = { stg.Minipage1Button, stg.Minipage2Button, stg.Minipage3Button };
			var stagesObj = Build.Obj ("Stages", ui.transform);
			for (int n = 1; n <= 6; n++)
			{
				// Buttons go into StageButtonList in stage order, so index 0 is Stage1Button; each
				// has a StageName text as its only child.
				var b = Build.Button ("Stage" + n + "Button", stagesObj.transform, stageButtons[n - 1]);
				Build.Text ("StageName", b.transform, Stages[n - 1]);
				stg.StageButtonList.Add (b);
			}
			Build.Button ("TreasureHouseButton", ui.transform, sel.TreasureHouseButton);
			Build.Button ("HowToPlay", ui.transform, sel.HowToPlay);
			Build.Button ("ToTitleScene", ui.transform, sel.ToTitleScene);

			// Debug buttons of the development build.
			var debug = Build.Obj ("Debug", ui.transform);
			Build.Button ("DeleteAllData", debug.transform, stg.DeleteAllData);
			Build.Button ("Delete", debug.transform, Build.Add<deleter> (Build.Obj ("deleter", debug.transform)).Delete);
			Build.Button ("BackDoorButton", debug.transform, stg.BackDoorButton);
			Build.Button ("Set100ClearButton", debug.transform, stg.Set100ClearButton);
			Build.Button ("KamcordTest", debug.transform, stg.KamcordTest);
			Build.Button ("ToDebugStage", debug.transform, sel.ToDebugStage);
			var result = debug.AddComponent<ResultDebug> ();
			result.TotalScoreText = Build.Text ("TotalScoreText", debug.transform);
			result.ClearCountText = Build.Text ("ClearCountText", debug.transform);

			var pops = new List<GameObject> ();
			for (int n = 1; n <= 6; n++)
			{
				var pop = Build.Obj ("MiniStagePop" + n, ui.transform);
				Build.Text ("StageName", pop.transform, Stages[n - 1]);
				for (int m = 1; m <= 3; m++)
				{
					var b = Build.Button ("Minipage" + m + "Button", pop.transform, miniButtons[m - 1]);
					Build.Text ("MiniStageName", b.transform, Stages[n - 1] + "-" + m);
					// Each mini-stage button gets three stars after its MiniStageName child, all
					// in one flat list: star k of mini-stage m of stage n is at 9(n-1) + 3(m-1) +
					// k-1, so stage 2, mini-stage 3, star 1 is index 15.
					for (int k = 1; k <= 3; k++) stg.StageMinistarList.Add (Build.Image ("MiniStar" + k, b.transform));
					// MiniStageList is flat as well, at 3(n-1) + m-1, e.g. index 5 for stage 2,
					// mini-stage 3.
					stg.MiniStageList.Add (b);
				}
				// One close button per pop, all calling MinipageCloseButton; list index n - 1
				// belongs to pop n.
				stg.MinistageCloseButtonList.Add (Build.Button ("MinipageCloseButton", pop.transform, stg.MinipageCloseButton));
				pops.Add (pop);
			}
			stg.MiniStagePop1 = pops[0]; stg.MiniStagePop2 = pops[1]; stg.MiniStagePop3 = pops[2];
			stg.MiniStagePop4 = pops[3]; stg.MiniStagePop5 = pops[4]; stg.MiniStagePop6 = pops[5];

			// The info pop of a mini-stage: title, best score, treasure, three stars; start and record.
			var info = Build.Obj ("SelectStagePop", ui.transform);
			stg.StageTitleText = Build.Text ("StageTitleText", info.transform);
			stg.BestScore = Build.Text ("BestScore", info.transform);
			stg.TreasureBox = Build.Image ("TreasureBox", info.transform);
			stg.Star1 = Build.Image ("Star1", info.transform);
			stg.Star2 = Build.Image ("Star2", info.transform);
			stg.Star3 = Build.Image ("Star3", info.transform);
			// The start and record buttons sit side by side 200 below the pop's origin, start at x
			// 150 and record at x -150.
			stg.StartButton = Build.Button ("SelectStage", info.transform, sel.SelectStage);
			stg.StartButton.transform.localPosition = new Vector3 (150f, -200f, 0f);
			stg.RecordButton1 = Build.Button ("RecordButton", info.transform, stg.RecordButton);
			stg.RecordButton1.transform.localPosition = new Vector3 (-150f, -200f, 0f);
			Build.Button ("CloseSelectStagePop", info.transform, stg.CloseSelectStagePop);
			stg.SelectStagePop = info;

			var record = Build.Obj ("RecordPop", ui.transform);
			// Only the on and off buttons are kept as fields; watch, upload and close are reached
			// only through their click handlers.
			stg.RecordOnButton = Build.Button ("RecordOnBtn", record.transform, stg.RecordOnBtn);
			stg.RecordOffButton = Build.Button ("RecordOffBtn", record.transform, stg.RecordOffBtn);
			Build.Button ("RecorgWatch", record.transform, stg.RecorgWatch);
			Build.Button ("Upload", record.transform, stg.Upload);
			Build.Button ("RecordPopClose", record.transform, stg.RecordPopClose);
			stg.RecordPop = record;

			sel.BlackPanel = Build.Image ("BlackPanel", ui.transform).gameObject;
			sel.NowLoadingObj = Build.Image ("NowLoading", ui.transform).gameObject;
		}

		public static void TreasureHouse ()
		{
			Build.MainCamera ().gameObject.AddComponent<OpCamera> ();
			Background (null);
			Build.Obj ("OmoteStage").AddComponent<OmoteStage> ();
			Build.Obj ("StageSelectBgm").AddComponent<StageSelectBgm> ();

			var ui = Build.Canvas ("Canvas");
			var th = Build.Obj ("TreasureHouse", ui.transform).AddComponent<TreasureHouseScript> ();
			th.TreasureDefault = Resources.Load<Sprite> ("Image/Unknown");
			th.BlackPanel = Build.Image ("BlackPanel", ui.transform).gameObject;
			var pages = new GameObject[4];
			for (int p = 0; p < 4; p++)
			{
				var page = pages[p] = Build.Obj ("TreasurePage" + (p + 1), ui.transform);
				// Ten treasure buttons per page, numbered across pages and given no click listener
				// here; TreasureButtonList index is 10p + i - 1, so TreasureButton11, the first on
				// page 2, is index 10.
				for (int i = 1; i <= 10; i++) th.TreasureButtonList.Add (Build.Button ("TreasureButton" + (10 * p + i), page.transform));
				// Pages after the first get a back button and pages before the last a next button:
				// page 3 (p = 2) gets BackFrameButton2 and NextFrameButton3. The cast gives the
				// conditional a delegate type, since a method group has none.
				if (p > 0) Build.Button ("BackFrameButton" + p, page.transform, p == 1 ? th.BackFrameButton1 : p == 2 ? (UnityEngine.Events.UnityAction)th.BackFrameButton2 : th.BackFrameButton3);
				if (p < 3) Build.Button ("NextFrameButton" + (p + 1), page.transform, p == 0 ? th.NextFrameButton1 : p == 1 ? (UnityEngine.Events.UnityAction)th.NextFrameButton2 : th.NextFrameButton3);
			}
			th.TreasurePage1 = pages[0]; th.TreasurePage2 = pages[1]; th.TreasurePage3 = pages[2]; th.TreasurePage4 = pages[3];
			Build.Button ("ToStageSelect", ui.transform, th.ToStageSelect);
			Build.Button ("backdoor", ui.transform, th.backdoor);

			// The info pop's image and three texts are fields; its close button is reached only
			// through CloseTreasureInfo.
			var info = Build.Obj ("TreasureInformation", ui.transform);
			th.TreasureImage = Build.Image ("TreasureImage", info.transform);
			th.TreasureNameText = Build.Text ("TreasureNameText", info.transform);
			th.TreasureInfoText = Build.Text ("TreasureInfoText", info.transform);
			th.TreasureCondition = Build.Text ("TreasureCondition", info.transform);
			Build.Button ("CloseTreasureInfo", info.transform, th.CloseTreasureInfo);
			th.TreasureInformationobj = info;
			th.NowLoadingObj = Build.Image ("NowLoading", ui.transform).gameObject;
		}

		public static void HowToPlay ()
		{
			Build.MainCamera ().gameObject.AddComponent<OpCamera> ();
			Background (null);
			Build.Obj ("StageSelectBgm").AddComponent<StageSelectBgm> ();
			Build.Obj ("ZucksAdRelativeBanner").AddComponent<ZucksAdStartShowRelativeBanner> ();

			var ui = Build.Canvas ("Canvas");
			var how = Build.Obj ("HowTo", ui.transform).AddComponent<HowToScript> ();
			// Each page is an image under the canvas with its paging buttons as children, so the
			// buttons show and hide with their page; the first page has only Next and the last
			// only Back.
			how.HowTo1 = Build.Image ("HowTo1", ui.transform).gameObject;
			Build.Button ("NextPaga1", how.HowTo1.transform, how.NextPaga1);
			how.HowTo2 = Build.Image ("HowTo2", ui.transform).gameObject;
			Build.Button ("BackPaga1", how.HowTo2.transform, how.BackPaga1);
			Build.Button ("NextPaga2", how.HowTo2.transform, how.NextPaga2);
			how.HowTo3 = Build.Image ("HowTo3", ui.transform).gameObject;
			Build.Button ("BackPaga2", how.HowTo3.transform, how.BackPaga2);
			// SelectStage hangs on the canvas itself, not on any page.
			Build.Button ("SelectStage", ui.transform, how.SelectStage);
			how.NowLoadingObj = Build.Image ("NowLoading", ui.transform).gameObject;
		}

		/// <summary>The recording test screen that the stage select's debug button opens.</summary>
		public static void KamcordTestScene ()
		{
			Build.MainCamera ();
			var ui = Build.Canvas ("Canvas");
			// KamcordTest sits on its own child of the canvas, and the On and Off buttons call
			// that instance.
			var test = Build.Obj ("KamcordTest", ui.transform).AddComponent<KamcordTest> ();
			Build.Button ("On", ui.transform, test.On);
			Build.Button ("Off", ui.transform, test.Off);
		}

		/// <summary>The Omote SDK's sample scene (App/Main.cs): its Menu draws OnGUI buttons.</summary>
		public static void OmoteSample ()
		{
			Build.MainCamera ();
			Build.Obj ("Menu").AddComponent<Menu> ();
		}
	}
}
