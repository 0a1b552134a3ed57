// Builders of the story scenes: Opening (before 1-1), GoalScene (the result screen after a clear) and Ending (after 6-3).
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>Builders of Opening, GoalScene and Ending.</summary>
	public static class StoryScenes
	{
		public static void Register ()
		{
			Engine.Register ("Opening", Opening);
			Engine.Register ("GoalScene", GoalScene);
			Engine.Register ("Ending", Ending);
		}

		static SpriteRenderer Hidden (SpriteRenderer sr)
		{
			sr.material.color = new Color (1f, 1f, 1f, 0f);
			return sr;
		}

		/// <summary>Six comic panels (children 0-5): five slide in from above one after another, the sixth fades in; then Stage11Scene.</summary>
		static void Opening ()
		{
			var canvas = Build.Canvas ("Canvas");
			var loading = Build.Image ("NowLoading", canvas.transform).gameObject;
			var root = Build.Obj ("Opening");
			Build.Sprite ("OpeningPanel1", root.transform, -6.47f, 12f);
			Build.Sprite ("OpeningPanel2", root.transform, -0.21f, 12f);
			Build.Sprite ("OpeningPanel3", root.transform, 6.25f, 12f);
			Build.Sprite ("OpeningPanel4", root.transform, -3.92f, -12f);
			Build.Sprite ("OpeningPanel5", root.transform, 3.74f, -12f);
			Hidden (Build.Sprite ("OpeningPanel6", root.transform));
			var opening = Build.Add<global::Opening> (root);
			opening.NowLoadingObj = loading;
		}

		/// <summary>The result screen: totals, the treasure pop (its close button), the buttons, the loading panel.
		/// Its animator's clip calls TreasureHandle when the result has come in, as the scene's animation event does.</summary>
		static void GoalScene ()
		{
			var canvas = Build.Canvas ("ResultCanvas");
			var c = canvas.transform;
			Build.Image ("StageClear", c);
			var star1 = Build.Image ("ShiningStar1", c);
			var star2 = Build.Image ("ShiningStar2", c);
			var star3 = Build.Image ("ShiningStar3", c);
			var gaTotal = Build.Text ("GATotalText", c);
			var coinTotal = Build.Text ("CoinTotalText", c);

			var manager = Build.Obj ("ResultManager");
			var result = Build.Add<ResultScript> (manager);
			Build.Add<ClearManagerScript> (manager);
			var animator = Build.Add<Animator> (manager);
			animator.defaultState = "ResultIn";
			animator.AddClip ("ResultIn", 1f, (1f, "TreasureHandle"));

			result.TweetButton = Build.Button ("Tweet", c, result.Tweet);
			result.ReplayButton = Build.Button ("ReplaySceneLoading", c, result.ReplaySceneLoading);
			result.StageSelectButton = Build.Button ("MainMenuSceneLoading", c, result.MainMenuSceneLoading);
			Build.Button ("NextScecneLoading", c, result.NextScecneLoading);

			var box = Build.Obj ("TreasureBox");
			result.TreasureBox = Build.Add<Canvas> (box);
			result.TreasureImage = Build.Image ("TreasureImage", box.transform);
			result.TreasureMessageText = Build.Text ("TreasureMessageText", box.transform);
			result.TreasureConditionText = Build.Text ("TreasureConditionText", box.transform);
			Build.Button ("TreasureClosing", box.transform, result.TreasureClosing);

			var debug = Build.Obj ("ResultDebug", c);
			var resultDebug = Build.Add<ResultDebug> (debug);
			resultDebug.TotalScoreText = Build.Text ("TotalScoreText", debug.transform);
			resultDebug.ClearCountText = Build.Text ("ClearCountText", debug.transform);

			result.NowLoadingObj = Build.Image ("NowLoading", c).gameObject;
			result.ShiningStar1 = star1;
			result.ShiningStar2 = star2;
			result.ShiningStar3 = star3;
			result.GATotalText = gaTotal;
			result.CoinTotalText = coinTotal;
		}

		const string EndingLetters = "THANKYOU";

		/// <summary>Four panels (children 0-3) slide in, a picture (4) fades in, the message's letters (5) drop in, the last picture (6) fades in; then GoalScene.</summary>
		static void Ending ()
		{
			var root = Build.Obj ("Ending");
			var r = root.transform;
			Build.Sprite ("EndingPanel1", r, -4.71f, 12f);
			Build.Sprite ("EndingPanel2", r, 4.13f, 12f);
			Build.Sprite ("EndingPanel3", r, -3.49f, -12f);
			Build.Sprite ("EndingPanel4", r, 3.63f, -12f);
			Hidden (Build.Sprite ("EndingPicture", r));
			var message = Build.Obj ("EndingMessage", r);
			for (int i = 0; i < EndingLetters.Length; i++)
				Hidden (Build.Sprite ("Letter" + EndingLetters[i], message.transform, -3.5f + i, 3f));
			Build.Add<EndingMessage> (message);
			Hidden (Build.Sprite ("EndingLast", r));
			Build.Add<global::Ending> (root);
		}
	}
}
