/*
 * Handles the stage-select buttons: each plays a sound effect and changes scene. Most go through
 * the NowLoading coroutine, which shows the overlays, records the target scene name, calls
 * TrySignUp and loads the scene asynchronously. The Opening and debug scenes load synchronously
 * instead. Start hides the overlays, starts BGM 0 if it is not playing and arms
 * SceneTransitionFlag.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class StageSelectButtonScript : MonoBehaviour 
{
	string StageName;

	public GameObject NowLoadingObj = null;
	public GameObject BlackPanel = null;

    public bool SceneTransitionFlag;

	void Start () 
	{
		NowLoadingObj.SetActive(false);
		BlackPanel.SetActive(false);

		//BGMループ再生
		if(SingletonMonoBehaviour<SampleSoundManager>.Instance.BGMIndexInPlaying != 0) 
		{
			SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM(0, true, 0.3f);
		}
        SceneTransitionFlag = true;
	}

	//ステージセレクトボタンが押されたとき
	public void SelectStage()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(0);
        // Stage 1-1 goes to the Opening scene first, not straight to its stage scene.
        if ((AssemblyCSharp.Storeddata.StageNum == 1) && (AssemblyCSharp.Storeddata.MinistageNum == 1))
        {
            SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
            Application.LoadLevel("Opening");
        }
        else
        {
            // For example, StageNum 2 with MinistageNum 3 gives "Stage23Scene".
            StageName = "Stage" + AssemblyCSharp.Storeddata.StageNum.ToString() + AssemblyCSharp.Storeddata.MinistageNum.ToString() + "Scene";
            StartCoroutine("NowLoading", StageName);
        }
	}

	//お宝ハウスボタンが押されたとき
	public void TreasureHouseButton()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        StartCoroutine("NowLoading", "TreasureHouseScene");
	}

	public void ToDebugStage()
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
        Application.LoadLevel("StageDebugScene");
	}

    //遊び方ボタン
    public void HowToPlay() 
	{
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        StartCoroutine("NowLoading", "HowToPlayScene");
	}

	//タイトル画面へ戻る
	public void ToTitleScene()
	{
        // The flag drops after the first press, so repeated taps start only one title load; the
        // other buttons do not check it.
        if (SceneTransitionFlag)
        {
            SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(3, 0.7f);

            StartCoroutine("NowLoading", "TitleScene");

            SceneTransitionFlag = false;
        }
	}

	private IEnumerator NowLoading(string StgName)
	{
		NowLoadingObj.SetActive (true);
		BlackPanel.SetActive (true);
        // Recorded before the load starts, so the new scene can read which scene name was
        // requested.
        AssemblyCSharp.Storeddata.CurrentSceneData = StgName;
        SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();

        AsyncOperation async = Application.LoadLevelAsync(StgName);
        // Yielding the AsyncOperation resumes the coroutine only once loading has finished.
        yield return async;
	}
}
