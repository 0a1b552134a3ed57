/*
 * Shows a three-page how-to screen and returns to stage select by button or Escape, loading behind
 * a loading indicator. The page buttons swap which page object is active, and SelectStage starts
 * the async load.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using AssemblyCSharp;

public class HowToScript : MonoBehaviour {

	public GameObject HowTo1;
	public GameObject HowTo2;
	public GameObject HowTo3;
	public GameObject NowLoadingObj;

    // Use this for initialization
	void Start () {
		HowTo2.SetActive (false);
		HowTo3.SetActive (false);
		NowLoadingObj.SetActive (false);
	}
	void Update() {
		// Escape calls SelectStage after 0.2 s; the loading check there stops repeated presses
		// from starting a second load.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Invoke ("SelectStage", 0.2f);
		}
	}

	public void NextPaga1(){
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		HowTo1.SetActive (false);
		HowTo2.SetActive (true);
	}

	public void NextPaga2(){
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
		HowTo2.SetActive (false);
        HowTo3.SetActive(true);
	}

	public void BackPaga1(){
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        HowTo2.SetActive(false);
        HowTo1.SetActive(true);
	}

	public void BackPaga2(){
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(2, 0.7f);
        HowTo3.SetActive(false);
		HowTo2.SetActive (true);
	}

	public void SelectStage(){
		if (NowLoadingObj.activeSelf) return;
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(3, 0.7f);
		StartCoroutine ("NowLoading","StgSelectScene");
	}
	IEnumerator NowLoading(string StgName) {
		NowLoadingObj.SetActive (true);
		Storeddata.CurrentSceneData = StgName;
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
		// Activation is held back until progress reaches 0.9, the value Unity reports while a
		// scene waits to activate, so the loading object stays up until then.
		AsyncOperation async = Application.LoadLevelAsync (StgName);
		async.allowSceneActivation = false;
		while (async.progress < 0.9f) {
			yield return new WaitForEndOfFrame();
		}
		async.allowSceneActivation = true;
		yield return null;
	}
}
