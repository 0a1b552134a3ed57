/*
 * Forwards login, achievement progress and leaderboard scores to Unity's Social API, and opens its
 * built-in screens; each callback gets the success flag. ReportScore reorders its arguments
 * because Social.ReportScore takes the score first.
 */
using System;
using UnityEngine;

namespace Garvevik
{
	/// <summary>
	/// Google Play Games（Social）へのログイン・実績・ランキング.
	/// </summary>
	public class SocialManager : SingletonMonoBehaviour<SocialManager>
	{
		public bool isLogin {
			get { return Social.localUser.authenticated; }
		}

		public void Login (Action<bool> callback)
		{
			Social.localUser.Authenticate (callback);
		}

		public void ReportProgress (string id, double progress, Action<bool> callback)
		{
			Social.ReportProgress (id, progress, callback);
		}

		public void ReportScore (string id, long score, Action<bool> callback)
		{
			Social.ReportScore (score, id, callback);
		}

		public void ShowAchievements ()
		{
			Social.ShowAchievementsUI ();
		}

		public void ShowLeaderBoard ()
		{
			Social.ShowLeaderboardUI ();
		}
	}
}
