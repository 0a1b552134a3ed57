/*
 * Builds server page paths from THIEF_SERVER_URL, or a local default when it is unset or empty,
 * and the object survives scene loads.
 */
using System;
using UnityEngine;

namespace Garvevik
{
	/// <summary>
	/// ゲームサーバーの場所（環境変数THIEF_SERVER_URL）. 通信のコルーチンもここで動かす.
	/// </summary>
	public class ServerManager : SingletonMonoBehaviour<ServerManager>
	{
		public static string BaseURL {
			get {
				string url = Environment.GetEnvironmentVariable ("THIEF_SERVER_URL");
				if (string.IsNullOrEmpty (url)) {
					url = "http://localhost:8700/";
				}
				// A missing trailing slash is added so that page names append directly.
				return url.EndsWith ("/") ? url : url + "/";
			}
		}

		void Awake ()
		{
			DontDestroyOnLoad (this.gameObject);
		}

		// 利用規約
		public static string GetKiyakuURL ()
		{
			return BaseURL + "kiyaku";
		}

		// 著作権
		public static string GetCopyRightURL ()
		{
			return BaseURL + "copyright";
		}
	}
}
