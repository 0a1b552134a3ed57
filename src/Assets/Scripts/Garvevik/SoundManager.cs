/*
 * Setting IsMute alone changes nothing; SetVolumeMute copies it to the global AudioListener
 * volume.
 */
using UnityEngine;

namespace Garvevik
{
	/// <summary>
	/// 全体の音のミュート.
	/// </summary>
	public class SoundManager : SingletonMonoBehaviour<SoundManager>
	{
		public static bool IsMute = false;

		public void SetVolumeMute ()
		{
			AudioListener.volume = IsMute ? 0f : 1f;
		}
	}
}
