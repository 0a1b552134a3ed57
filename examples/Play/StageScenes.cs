// Builders of Stage{1-6}{1-3}Scene: one course for every stage, with the objects the stage scripts look up or
// are given, in the names and child order they expect. Ground top is y = 0; the player runs right from x = 0.
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// Eighteen scene names map to one shared course; the stage and ministage only set the stored
	/// stage numbers (when the stage is the first scene loaded) and switch on the tutorial at 1-3.
	/// </summary>
	public static class StageScenes
	{
		// Landmarks of the course (world x).
		public const float ProhibitX = 80f, PermitX = 76f, JustX = 100f, SlideJustX = 120f, StepX = 140f, StepTop = 3f;
		/// <summary>
		/// The pit is the 8-unit gap between GroundA, ending at PitX = 175, and GroundB, starting
		/// at PitEnd = 183; the wire target hangs at HookX = 176, just past the pit's near edge,
		/// and Justy starts 40 units behind the player.
		/// </summary>
		public const float PitX = 175f, PitEnd = 183f, HookX = 176f, HookY = 10f, KnockX = 200f, MobX = 240f, JustyX = -40f, GoalX = 270f, ShipX = 278f;
		// Past the mob, a second good slide and jump: four good actions in a row make GoalEffect's top score (4 * 180 - 200).
		public const float SlideJust2X = 236f, Just2X = 246f;

		public static void Register ()
		{
			for (int s = 1; s <= 6; s++)
				for (int m = 1; m <= 3; m++)
				{
					// A C# for loop shares one s and m across all iterations, so each lambda must
					// capture its own copy; without these copies every builder would see s = 7, m
					// = 4 after the loops end.
					int stage = s, mini = m;
					// For s = 2, m = 3 this registers "Stage23Scene"; the builder runs when the
					// engine loads that name.
					Engine.Register ("Stage" + s + m + "Scene", () => Course (stage, mini));
				}
		}

		static void Course (int stage, int mini)
		{
			// The game sets the stage numbers before it loads a stage (stage select, result, opening); a stage
			// started directly by the host has no game before it, so the scene's own numbers are used.
			if (Engine.LogLines.Count (l => l.StartsWith ("scene loaded: ")) <= 1) {
				Storeddata.StageNum = stage;
				Storeddata.MinistageNum = mini;
			}
			// Only stage 1-3 gets the tutorial markers and prompts, built last at the end of
			// Course.
			bool tutorial = stage == 1 && mini == 3;

			// Number0 to Number9, so a digit indexes its own sprite; the list is shared by the
			// score digits, the good-action counters, the stage name and the pop-up.
			var numbers = Build.Sprites ("Number", 10);
			var camera = Build.MainCamera (0f, 0f);
			var cameraMove = Build.Add<CameraMove> (camera.gameObject);
			// The returned object is the 3-2-1 countdown, handed to the pause menu as
			// optionPop.Number further down.
			var number3 = CameraChildren (camera.transform, numbers);
			// The pause menu reads the back key before the tutorial does (escape resumes a tutorial prompt).
			var optionManager = Build.Obj ("UIOptionManager");
			var optionPop = Build.Add<OptionPop> (optionManager);

			// The course
			var ground = Build.Obj ("Stage");
			// Ground takes edges, not centres: GroundA spans x -60 to 175 and y -4 to 0, giving a
			// ground top of y = 0.
			Ground ("GroundA", ground.transform, -60f, PitX, -4f, 0f);
			Ground ("GroundB", ground.transform, PitEnd, 330f, -4f, 0f);
			// The step sits on the ground from x 140 to 150, its top at y = 3, with a 2 by 3 climb
			// trigger centred 1.5 units before it at that height.
			Ground ("Step", ground.transform, StepX, StepX + 10f, 0f, StepTop);
			Build.Add<ClimbTrigger> (Build.Box ("ClimbTrigger", ground.transform, StepX - 1.5f, StepTop, 2f, 3f, null, true).gameObject).climbCategory = 0;
			// A 1-wide, 1.5-high obstacle at x 200, with a 3 by 4 knock-back trigger centred half
			// a unit before it.
			Ground ("Obstacle", ground.transform, KnockX, KnockX + 1f, 0f, 1.5f);
			Build.Add<KnockBackTrigger> (Build.Box ("KnockBackTrigger", ground.transform, KnockX - 0.5f, 2f, 3f, 4f, null, true).gameObject);
			// The prohibit area spans x 70 to 90, and the permit area, x 75 to 77, lies inside it.
			Build.Add<ProhibitSlidingArea> (Build.Box ("ProhibitSlidingArea", ground.transform, ProhibitX, 3f, 20f, 6f, null, true).gameObject);
			Build.Add<PermitSlidingArea> (Build.Box ("PermitSlidingArea", ground.transform, PermitX, 3f, 2f, 6f, null, true).gameObject);
			// Category 0 is a jump and 1 a slide, going by the trigger names; the four triggers
			// lie in course order at x 100, 120, 236 and 246.
			Just ("JustTrigger", ground.transform, JustX, 0, 0);
			Just ("SlideJustTrigger", ground.transform, SlideJustX, 1, 1);
			Just ("SlideJustTrigger2", ground.transform, SlideJust2X, 1, 1);
			Just ("JustTrigger2", ground.transform, Just2X, 0, 0);

			var deadLine = Build.Obj ("deadLine");
			// The dead-line points lie at y -2, below the ground top, and reach from the course's
			// left end to its right end at 330.
			foreach (float x in new[] { -60f, 100f, 200f, 330f }) Build.Obj ("Point", deadLine.transform, x, -2f);
			cameraMove.deadLine = deadLine.transform;

			// The goal ship
			var ship = Build.Sprite ("ShipHontai", null, ShipX, 6f).gameObject;
			// A 6 by 6 trigger around the ship at (278, 6); the goal judge is a thin 1 by 20
			// trigger 8 units before it.
			var shipBox = ship.AddComponent<BoxCollider2D> ();
			shipBox.size = new Vector2 (6f, 6f);
			shipBox.isTrigger = true;
			Build.Add<GoalEffect> (ship).bibi = Build.Sprite ("Bibi", ship.transform, 0f, 1f).gameObject;
			Build.Add<Goaljudge> (Build.Box ("Goaljudge", null, GoalX, 5f, 1f, 20f, null, true).gameObject);

			// Vivi and Justy
			GameObject jumpEffect = Engine.Prefab (() => Build.Sprite ("JumpEffect", null).gameObject);
			// Both effect prefabs are made once and shared by Vivi and Justy.
			GameObject runEffect = Engine.Prefab (() => Build.Sprite ("RunEffect", null).gameObject);
			var player = MakePlayer (jumpEffect, runEffect);
			MakeJusty (jumpEffect, runEffect);

			// The wire target over the pit
			var targets = Build.Obj ("TargetManager");
			var targetManager = Build.Add<TargetManager> (targets);
			var target = Build.Sprite ("WireTarget", targets.transform, HookX, HookY).gameObject;
			// Offsets are local to the target at (176, 10), so this 15 by 8 trigger is centred at
			// world (167.5, 4), covering x 160 to 175 and y 0 to 8, up to the pit's near edge.
			Build.Add<TargetTrigger> (Build.Box ("TargetTrigger", target.transform, -8.5f, -6f, 15f, 8f, null, true).gameObject);
			var tap = Build.Obj ("TapButtonRoot", target.transform, -4f, -3f);
			Build.Sprite ("TapIcon", tap.transform);
			var tapButton = Build.Sprite ("TapButton", tap.transform).gameObject;
			tapButton.AddComponent<Animator> ();
			tapButton.AddComponent<TapButton> ();
			// World centre (179, 4), a 4 by 4 trigger over the pit, reported to the player
			// transform given below.
			var wireGood = Build.Box ("WireGoodAction", target.transform, 3f, -6f, 4f, 4f, null, true).gameObject;
			Build.Add<WireGoodAction> (wireGood).player = player.transform;
			var wireTarget = Build.Add<WireTarget> (target);
			wireTarget.goodAction = wireGood;

			// A mob walking towards the player
			var mob = Build.Sprite ("Mob", null, MobX, 1.5f).gameObject;
			var mobBody = mob.AddComponent<Rigidbody2D> ();
			// A kinematic body is moved by its scripts, not by gravity or collisions, so the mob
			// stays at y 1.5, its 3-high box resting on the ground top.
			mobBody.isKinematic = true;
			var mobBox = mob.AddComponent<BoxCollider2D> ();
			mobBox.size = new Vector2 (1.5f, 3f);
			mobBox.isTrigger = true;
			mob.AddComponent<Mob> ();
			mob.AddComponent<MobMove> ();

			// HUD: score, good actions, stage name
			var score = Build.Obj ("ScoreManager");
			// Each digit is 0.5 left of the one before: ScoreDigit1 at local x 0, ScoreDigit4 at
			// -1.5.
			for (int i = 0; i < 4; i++) Digit ("ScoreDigit" + (i + 1), score.transform, numbers, -0.5f * i);
			var scoreManager = Build.Add<ScoreManagerScript> (score);
			Build.Add<ScoreMove> (score);
			scoreManager.player = player.gameObject;
			var coins = Build.Obj ("CoinManager");
			Build.Add<CoinManagerScript> (coins);
			scoreManager.coinManager = coins;
			var ga = Build.Obj ("GoodActinManager");
			// All four counter digits start at local x 0 and show digit 0 until their scripts move
			// or change them.
			foreach (var n in new[] { "GACount10", "GACount1", "GAMax10", "GAMax1" }) Digit (n, ga.transform, numbers, 0f);
			Build.Add<GoodActinManager> (ga);
			Build.Add<GAmove> (ga);
			var stageName = Build.Obj ("StageNameManager");
			foreach (var n in new[] { "StageText", "StageNum", "Hyphen", "MiniNum" }) Build.Sprite (n, stageName.transform);
			Build.Add<StageNameManager> (stageName).numberSprites = numbers;
			Build.Add<StageNameMove> (stageName);

			// Pause menu and the UI
			var uiManager = Build.Obj ("UIManager", optionManager.transform);
			var ui = Build.Canvas ("UI", uiManager.transform);
			var configButton = Build.Button ("ConfigButton", ui.transform, () => optionPop.OptionPoping (false));
			var tapArea = Build.Obj ("TapArea", ui.transform);
			tapArea.AddComponent<GraphicCast> ();
			// TapArea has a Button but no Image, so Host.Click finds it by name and its click goes
			// straight to the target manager.
			tapArea.AddComponent<Button> ().onClick.AddListener (targetManager.OnButtonClick);
			var configUI = Build.Obj ("ConfigUI", uiManager.transform);
			var config = Build.Add<ConfigUI> (configUI);
			var option = Build.Obj ("Option", configUI.transform);
			Build.Image ("PauseBack", option.transform);
			var panel = Build.Obj ("PausePanel", option.transform);
			Build.Text ("PauseText", panel.transform, "ポーズ");
			Build.Button ("StageSelectButton", panel.transform, config.ReturnStageSelect);
			Build.Button ("ResumeButton", panel.transform, config.Restartloading);
			// The pause menu's Canvas goes on Option after its children are built; disabling it
			// hides the menu, and Host.Usable then treats every button under it as not clickable.
			optionPop.option = option.AddComponent<Canvas> ();
			optionPop.configButton = configButton;
			optionPop.Number = number3;

			var input = Build.Add<InputManager> (Build.Obj ("InputManager"));
			input.player = player.gameObject;
			input.CountDown = Build.Text ("CountDown", ui.transform);
			Build.Add<GameBgmScript> (Build.Obj ("GameBgm"));
			Build.Add<OmoteStage> (Build.Obj ("OmoteStage"));
			var tapScript = Build.Add<TapScript> (Build.Obj ("TapEffect"));
			// The tap particle prefab is built only when the engine asks for it, like the jump and
			// run effects.
			tapScript.PrefabEffect = Engine.Prefab (() => { var p = new GameObject ("TapParticle"); p.AddComponent<ParticleSystem> (); return p; });
			tapScript.ParticleColor = new Color (1f, 1f, 0.5f, 1f);
			var debug = Build.Obj ("DebugObj", ui.transform);
			debug.AddComponent<DebugObj> ();
			Build.Button ("GoalDebugButton", debug.transform, optionPop.CoinGADebug);

			// Background
			var bg = Build.Obj ("Background");
			Build.Sprite ("BackgroundSprite", bg.transform);
			var back = Build.Add<StageBackground> (bg);
			// Background0 to Background5, the six backdrops the background script may switch
			// between.
			back.backgrounds = Build.Sprites ("Background", 6);
			back.player = player.transform;
			var mg = Build.Obj ("Middleground");
			Build.Add<MiddlegroundRepeat> (Build.Sprite ("MiddlegroundSprite", mg.transform).gameObject);
			var middle = Build.Add<StageBackground> (mg);
			middle.isMiddle = true;
			middle.player = player.transform;
			var ohashi = Build.Sprite ("Ohashi", null, 120f, -3f).gameObject;
			// The x scale stretches one Ohashi sprite to 96.8 times its width, centred at x 120.
			ohashi.transform.localScale = new Vector3 (96.8f, 1f, 1f);
			ohashi.AddComponent<OhashiRepeat> ();
			Build.Add<SerchLightMove> (Build.Sprite ("SerchLight1", null, 60f, -2f).gameObject);
			Build.Add<SerchLightMove> (Build.Sprite ("SerchLight2", null, 160f, -2f).gameObject);

			if (tutorial) Tutorial (player, ui.transform, configButton);
		}

		/// <summary>
		/// Children are added in a fixed order, numbered in the trailing comments; the returned
		/// object is child 0.
		/// </summary>
		static GameObject CameraChildren (Transform cam, List<Sprite> numbers)
		{
			var number = Build.Sprite ("Number", cam, 0f, 0f).gameObject;                  // 0: the 3-2-1 countdown
			Build.Add<Number3> (number).number = Build.Sprites ("Count", 3);
			number.AddComponent<PutCenter> ();
			Build.Sprite ("GO", cam, 0f, 2f);                                                // 1
			Build.Sprite ("READY", cam, 0f, 2f);                                             // 2
			var clear = Build.Sprite ("StageClear", cam, 0f, 0f, false).gameObject;          // 3
			clear.AddComponent<StageClear> ();
			// Excellent0 to Excellent4 become children 4 to 8, one for each combo count from 1 to
			// 5.
			for (int i = 0; i < 5; i++) Build.Sprite ("Excellent" + i, cam, 0f, 0f);         // 4-8: combo 1-5
			Build.Sprite ("ComboGauge", cam, -15f, 8f).gameObject.AddComponent<Animator> (); // 9
			var pop = Build.Obj ("PopUpStageName", cam, 0f, 3f);                             // 10
			foreach (var n in new[] { "PopStageText", "PopStageNum", "PopHyphen", "PopMiniNum" }) Build.Sprite (n, pop.transform);
			Build.Add<PopUpStageName> (pop).numberSprite = numbers.ToArray ();
			return number;
		}

		/// <summary>A Ground-layer block from x0 to x1, y0 to y1, its texture repeated.</summary>
		static void Ground (string name, Transform parent, float x0, float x1, float y0, float y1)
		{
			// A unit box scaled to the block: GroundA's box is centred at (57.5, -2) and scaled
			// 235 by 4.
			var box = Build.Box (name, parent, (x0 + x1) / 2f, (y0 + y1) / 2f, 1f, 1f, "Ground");
			box.transform.localScale = new Vector3 (x1 - x0, y1 - y0, 1f);
			box.gameObject.AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Image/Ground");
			box.gameObject.AddComponent<GoundRepeat> ();
		}

		static void Just (string name, Transform parent, float x, int category, int id)
		{
			// Centre y 1.16 with height 2.32 puts the trigger's bottom exactly on the ground top
			// at y = 0; it is 5 units wide.
			var just = Build.Box (name, parent, x, 1.16f, 5f, 2.32f, null, true).gameObject;
			just.AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Image/" + name);
			var t = Build.Add<JustTrigger> (just);
			t.category = category;
			t.justId = id;
			t.hasScore = true;
		}

		static void Digit (string name, Transform parent, List<Sprite> numbers, float x)
		{
			var d = Build.Sprite (name, parent, x, 0f).gameObject;
			// Every digit starts by showing 0.
			d.GetComponent<SpriteRenderer> ().sprite = numbers[0];
			Build.Add<NumberController> (d).numbers = numbers;
		}

		/// <summary>Sprites whose pivots step the good-action animation along (dx, dy) world units a frame.</summary>
		static List<Sprite> Pivots (string name, params (float dx, float dy)[] steps)
		{
			var list = new List<Sprite> ();
			// The start pivot is (344.75, 418) / 3.33333, about (103.4, 125.4); the steps add up
			// from there.
			Vector2 pivot = new Vector2 (344.75f, 418f) / 3.33333f;
			for (int i = 0; i < steps.Length; i++)
			{
				// A step of (dx, dy) moves the pivot 30 per unit, and sprite 0 already has its
				// step applied: the first long step (1.2, 1.2) puts it near (139.4, 161.4).
				pivot += new Vector2 (steps[i].dx, steps[i].dy) * 30f;
				var s = Resources.Load<Sprite> ("Image/" + name + "_" + i);
				s.pivot = pivot;
				list.Add (s);
			}
			return list;
		}

		static void Clips (Animator anim)
		{
			// Seven MoveByPivot events at 0.05, 0.15 … 0.65 s, one for each of the seven pivot
			// sprites.
			var moves = Enumerable.Range (0, 7).Select (i => (0.05f + 0.1f * i, "MoveByPivot")).ToList ();
			foreach (var kind in new[] { "Long", "Short" })
				foreach (var id in new[] { "_00slow", "_01", "_02", "_03", "_04", "_05", "_06" })
					anim.AddClip (kind + id, 0.8f, moves.Concat (new[] { (0.75f, "JustEnd") }).ToArray ());
			anim.AddClip ("PlayerClimb", 0.6f, (0.1f, "ClimbByPivot"), (0.2f, "ClimbByPivot"), (0.3f, "ClimbByPivot"), (0.55f, "ClimbEnd"));
			anim.AddClip ("PlayerClimeSmall", 0.5f, (0.1f, "ClimbByPivot"), (0.2f, "ClimbByPivot"), (0.3f, "ClimbByPivot"), (0.45f, "ClimbEnd"));
			anim.AddClip ("PlayerStumble", 0.5f, (0.45f, "StumbleEnd"));
			anim.AddClip ("PlayerKnockBack", 0.5f, (0.45f, "KnockBackEnd"));
			anim.AddClip ("korobu00", 1f, (0.3f, "CaughtFall"));
			anim.AddClip ("oikosare00", 1f);
			anim.AddClip ("Turn_0", 1f);
			// PlayerJump is the start state, though no clip of that name is added here.
			anim.defaultState = "PlayerJump";
		}

		static void GoodActionSprites (GoodActionAnimator ga, string who)
		{
			// A long jump: up and over about 9 units; a short one: 5 units; a climb: up the step.
			var lng = new[] { (1.2f, 1.2f), (1.4f, 0.8f), (1.4f, 0.4f), (1.4f, 0f), (1.4f, -0.4f), (1.4f, -0.8f), (1.2f, -1.2f) };
			// The long steps add up to 9.4 units across, the short ones to 5.4, and the dy values
			// of each cancel out, so a good action ends at its starting height.
			var sht = new[] { (0.7f, 0.6f), (0.8f, 0.4f), (0.8f, 0.2f), (0.8f, 0f), (0.8f, -0.2f), (0.8f, -0.4f), (0.7f, -0.6f) };
			var l = Pivots (who + "Long", lng);
			var s = Pivots (who + "Short", sht);
			// All eight long slots share one list and all seven short slots another.
			ga.long0 = ga.long1 = ga.long2 = ga.long3 = ga.long4 = ga.long5 = ga.long6 = ga.long7 = l;
			ga.short0 = ga.short1 = ga.short2 = ga.short3 = ga.short4 = ga.short5 = ga.short6 = s;
			// Climb0 rises 3 units in total, the step's height; climb1 rises 1.5; climb2 reuses
			// climb0.
			ga.climb0 = Pivots (who + "Climb0", (0f, 1f), (0.5f, 1f), (0.5f, 1f));
			ga.climb1 = Pivots (who + "Climb1", (0f, 0.5f), (0.5f, 0.5f), (0.5f, 0.5f));
			ga.climb2 = ga.climb0;
		}

		static Player MakePlayer (GameObject jumpEffect, GameObject runEffect)
		{
			var go = Build.Sprite ("Player", null, 0f, 2.5f).gameObject;
			go.layer = LayerMask.NameToLayer ("Player");
			var rigid = go.AddComponent<Rigidbody2D> ();
			// Continuous detection keeps a fast player from passing through thin colliders between
			// physics steps.
			rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
			var anim = go.AddComponent<Animator> ();
			Clips (anim);
			var body = Build.Box ("Collider", go.transform, 0f, 0f, 1.5f, 4f, "Player", false, "Player");   // 0: body
			var gun = Build.Sprite ("Gun", go.transform, -0.5f, -0.66f).gameObject;                          // 1: wire gun
			var chain = Build.Sprite ("Chain", gun.transform, 2.1f, 0f).gameObject;
			Build.Sprite ("Hook", gun.transform, 2.7f, 0f);
			Build.Obj ("TutorialPoints", go.transform);                                                      // 2: tutorial markers
			var groundCheck = Build.Obj ("GroundCheck", go.transform, 0f, -2.1f);                             // 3
			var headCheck = Build.Obj ("HeadCheck", go.transform, 0f, 2.1f);                                  // 4
			Build.Sprite ("GASprite", go.transform);                                                          // 5: good-action frames
			var gaCollider = Build.Box ("GACollider", go.transform, 0f, 0f, 1.5f, 4f, "Player", true, "PlayerGA"); // 6

			var g = Build.Add<Gun> (gun);
			g.chain = chain;
			g.chainlength = Build.Add<ChainLength> (chain);
			// The gun's children are Chain (0) and Hook (1), so child 1 is the hook's renderer.
			g.HookSR = gun.transform.GetChild (1).GetComponent<SpriteRenderer> ();
			g.PrimarySR = gun.GetComponent<SpriteRenderer> ();

			var ga = Build.Add<GoodActionAnimator> (go);
			GoodActionSprites (ga, "Vivi");
			var p = Build.Add<Player> (go);
			p.rigid = rigid;
			p.anim = anim;
			p.box2d = body;
			p.headCheck = headCheck.transform;
			p.groundCheck = groundCheck.transform;
			p.GAColliderObject = gaCollider.gameObject;
			p.GunSR = g.PrimarySR;
			p.GAanim = ga;
			p.jumpEffect = jumpEffect;
			p.runEffect = runEffect;
			// Vivi and Justy share these values, so both jump and slide the same way.
			p.jumpVelocity = 30f;
			p.slideGoodSpeed = 40f;
			Build.Add<SingletonPlayer> (go);
			Build.Add<Gameover> (go);
			return p;
		}

		static void MakeJusty (GameObject jumpEffect, GameObject runEffect)
		{
			var go = Build.Sprite ("Justy", null, JustyX, 2.5f).gameObject;
			go.layer = LayerMask.NameToLayer ("Enemy");
			var rigid = go.AddComponent<Rigidbody2D> ();
			var anim = go.AddComponent<Animator> ();
			Clips (anim);
			// Justy's body is on the Enemy layer but tagged "Player", the same tag as Vivi's body.
			var body = Build.Box ("Collider", go.transform, 0f, 0f, 1.5f, 4f, "Enemy", false, "Player");    // 0: body
			Build.Box ("CatchArea", go.transform, 0.5f, 0f, 1f, 3f, null, true);                               // 1: catches Vivi
			var groundCheck = Build.Obj ("GroundCheck", go.transform, 0f, -2.1f);                             // 2
			var headCheck = Build.Obj ("HeadCheck", go.transform, 0f, 2.1f);                                  // 3
			Build.Sprite ("JustyBody", go.transform);                                                         // 4
			Build.Sprite ("JustyGASprite", go.transform);                                                     // 5
			var indicator = Build.Obj ("JustyIndicator", go.transform);                                       // 6: shown when off screen
			Build.Sprite ("JustyArrow", indicator.transform);

			var ai = Build.Obj ("AIBoxes");
			// Tagged markers with no colliders, placed just before each obstacle at world x 128,
			// 134, 137, 172.5, 197.7 and 260; Enemy reads them from the AIBoxes transform.
			foreach (var (x, tag) in new[] { (StepX - 12f, "Dash"), (StepX - 6f, "DashEnd"), (StepX - 3f, "Slide"), (PitX - 2.5f, "DoubleJump"),
				(KnockX - 2.3f, "Jump"), (GoalX - 10f, "Goal") })
				Build.Obj ("AI" + tag, ai.transform, x, 2f).tag = tag;

			var ga = Build.Add<GoodActionAnimator> (go);
			GoodActionSprites (ga, "Justy");
			var e = Build.Add<EnemyPlayer> (go);
			e.rigid = rigid;
			e.anim = anim;
			e.box2d = body;
			e.GAanim = ga;
			e.headCheck = headCheck.transform;
			e.groundCheck = groundCheck.transform;
			e.jumpEffect = jumpEffect;
			e.runEffect = runEffect;
			e.jumpVelocity = 30f;
			e.slideGoodSpeed = 40f;
			Build.Add<Enemy> (go).aIBoxes = ai.transform;
			Build.Add<EnemyCatch> (go);
		}

		/// <summary>Stage 1-3: markers under the player (child 2, local x = course x) and the prompts they open.</summary>
		static void Tutorial (Player player, Transform ui, Button configButton)
		{
			// Child 2 of the player is TutorialPoints, following the child order built in
			// MakePlayer.
			var points = player.transform.GetChild (2);
			var marks = new[] { (JustX - 1f, "Jump"), (SlideJustX + 1f, "Slide"), (HookX - 11f, "Wire"), (KnockX - 2.5f, "Jump"),
				(KnockX + 0.8f, "DoubleJump"), (MobX - 17.3f, "Jump"), (GoalX - 15f, "Jump"), (GoalX - 8f, "TutorialGoal") };
			for (int i = 0; i < marks.Length; i++)
				Build.Obj ("Mark" + i, points, marks[i].Item1, 0f).tag = marks[i].Item2;
			var pose = Build.Image ("TutorialPose", ui);
			// Prompts 0 to 6 take their sprites from the tags of marks 0 to 6, while mark 7's
			// TutorialGoal gets the text prompt below in their place.
			for (int i = 0; i < 7; i++) Build.Image ("Prompt" + i, pose.transform).sprite = Resources.Load<Sprite> ("Image/Tutorial" + marks[i].Item2);
			Build.Text ("Prompt7", pose.transform, "タップしてね");
			// The tutorial script sits on the player object and uses the prompt panel and the
			// config button given to it.
			var t = Build.Add<Tutolial> (player.gameObject);
			t.pose = pose;
			t.configButton = configButton;
		}
	}
}
