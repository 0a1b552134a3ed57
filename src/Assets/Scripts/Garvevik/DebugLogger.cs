using UnityEngine;
using UnityEngine.SceneManagement;

namespace Garvevik{
	/// <summary>
	/// Declaration order gives Normal 0, Warning 1 and Error 2.
	/// </summary>
	public enum DebugLogType{
		/// 通常のログ.
		Normal,
		/// 注意するログ.
		Warning,
		/// しっぱいのログ.
		Error
	}

	/// <summary>
	/// ログオブジェクト.
	/// </summary>
	struct LogObj{
		/// <summary>
		/// ログレベル.
		/// </summary>
		public DebugLogType lv;
		/// <summary>
		/// Log内容.
		/// </summary>
		public string msg;
	}
}
