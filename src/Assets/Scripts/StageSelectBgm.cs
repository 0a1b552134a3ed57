/*
 * Start plays BGM track 0 looping with 0.3 unless track 0 is already playing, so it carries on
 * without a restart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageSelectBgm : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        if (SingletonMonoBehaviour<SampleSoundManager>.Instance.BGMIndexInPlaying != 0)
        {
            SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM(0, true, 0.3f);
        }
    }
}
