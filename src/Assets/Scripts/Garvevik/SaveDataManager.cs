/*
 * Thin wrapper over PlayerPrefs: bools are stored as int 1 or 0 and read as true only for 1.
 * Setting user_id saves at once; SetInt and SetBool do not, so callers call Save. DeleteAll clears
 * and saves every key, user_id included.
 */
using UnityEngine;

namespace Garvevik
{
	/// <summary>
	/// 保存データの親クラス（PlayerPrefsを使う）. 子クラスのMyDataManagerで項目ごとに使う.
	/// </summary>
	public class SaveDataManager
	{
		private static readonly string USER_ID_KEY = "USER_ID_KEY";

		/// サーバーでサインアップしたユーザーID（まだなら空）
		public static string user_id {
			get { return PlayerPrefs.GetString (USER_ID_KEY, string.Empty); }
			set {
				PlayerPrefs.SetString (USER_ID_KEY, value);
				Save ();
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return PlayerPrefs.GetInt (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			PlayerPrefs.SetInt (key, value);
		}

		public static bool GetBool (string key, bool defaultValue = false)
		{
			return PlayerPrefs.GetInt (key, defaultValue ? 1 : 0) == 1;
		}

		public static void SetBool (string key, bool value)
		{
			PlayerPrefs.SetInt (key, value ? 1 : 0);
		}

		public static void Save ()
		{
			PlayerPrefs.Save ();
		}

		public static void DeleteAll ()
		{
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.Save ();
		}
	}
}
