using UnityEngine;

public class GameBgmScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// BGM 1 is only started when not already playing, so reloading the scene does not restart
		// it.
		if (SingletonMonoBehaviour<SampleSoundManager>.Instance.BGMIndexInPlaying != 1) {
			SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM (1, true, 0.3f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
