/*
 * Plays looping background music and one-shot effects on two AudioSources of one persistent
 * object. The clips come from Resources as "Sound/BGM" or "Sound/SE" plus the index. Extra copies
 * destroy themselves in Awake, and BGMIndexInPlaying gives -1 once the music stops.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// BGMとSEを鳴らす. シーンをまたいで残る.
/// BGM 0:タイトル・ステージ選択 1:ステージ 2:捕まった 3:ゴール・リザルト
/// </summary>
public class SampleSoundManager : SingletonMonoBehaviour<SampleSoundManager>
{
	public enum BgmFade { Out }

	AudioSource bgmSource;
	AudioSource seSource;
	int bgmIndex = -1;

	void Awake ()
	{
		if (this != Instance) {
			Destroy (this.gameObject);
			return;
		}
		DontDestroyOnLoad (this.gameObject);
		bgmSource = gameObject.AddComponent<AudioSource> ();
		seSource = gameObject.AddComponent<AudioSource> ();
	}

	public int BGMIndexInPlaying {
		get { return bgmSource.isPlaying ? bgmIndex : -1; }
	}

	public void PlayBGM (int index, bool loop = true, float volume = 1f)
	{
		// Cancels a running fade so it cannot quiet or stop the new track.
		StopAllCoroutines ();
		bgmSource.Stop ();
		bgmIndex = index;
		bgmSource.clip = Resources.Load<AudioClip> ("Sound/BGM" + index);
		bgmSource.loop = loop;
		bgmSource.volume = volume;
		bgmSource.Play ();
	}

	public void PlayBGMOnce (int index, bool loop = true, float volume = 1f)
	{
		if (BGMIndexInPlaying == index) {
			return;
		}
		PlayBGM (index, loop, volume);
	}

	public void FadeBGM (int index, BgmFade fade)
	{
		if (BGMIndexInPlaying == index) {
			StartCoroutine (FadeOut ());
		}
	}

	IEnumerator FadeOut ()
	{
		float start = Time.realtimeSinceStartup;
		float volume = bgmSource.volume;
		// The fade is linear over one real-time second, so timeScale has no effect: at 0.5 s a
		// start volume of 0.8 is 0.4. The start volume is restored after stopping.
		while (Time.realtimeSinceStartup < start + 1f) {
			bgmSource.volume = volume * (1f - (Time.realtimeSinceStartup - start));
			yield return null;
		}
		bgmSource.Stop ();
		bgmSource.volume = volume;
	}

	public void PlaySE (int index, float volume = 1f)
	{
		seSource.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE" + index), volume);
	}
}
