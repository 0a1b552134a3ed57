/*
 * Plays an intro in which children 0 to 4 slide into place one after another and child 5 fades in,
 * then loads Stage11Scene in the background. Each tween's oncomplete names the next step, so the
 * TweenN methods run as a chain. Taps skip ahead through phase, and Escape returns to
 * StgSelectScene.
 */
using UnityEngine;
using System.Collections;

using AssemblyCSharp;

public class Opening : MonoBehaviour {

	public GameObject NowLoadingObj;

	/// <summary>
	/// Only taps advance phase: 0 snaps the slides, 1 fades child 5, and 2 or more loads the stage.
	/// The timed chain leaves it at 0.
	/// </summary>
	public int phase = 0;

	bool PopUpFrag;

	// Use this for initialization
	void Start () {

		NowLoadingObj.SetActive(false);

		iTween.MoveTo( transform.GetChild(0).gameObject, iTween.Hash(new object[]{ "x", -6.47f,  "y", 2.7f, "time", 1f, "oncomplete" , "Tween2", "onCompletetarget", gameObject, "delay", 0.2f}));

	}

	void Tween2(){
		
		iTween.MoveTo( transform.GetChild(1).gameObject, iTween.Hash(new object[]{ "x", -0.21f,  "y", 2.7f, "time", 1f, "oncomplete" , "Tween3", "onCompletetarget", gameObject, "delay", 0.2f}));
	}

	void Tween3(){

		iTween.MoveTo( transform.GetChild(2).gameObject, iTween.Hash(new object[]{ "x", 6.25f,  "y", 2.7f, "time", 1f, "oncomplete" , "Tween4", "onCompletetarget", gameObject, "delay", 0.2f}));
	}
	void Tween4(){
		
		iTween.MoveTo( transform.GetChild(3).gameObject, iTween.Hash(new object[]{ "x", -3.92f,  "y", -2.6f, "time", 1f, "oncomplete" , "Tween5", "onCompletetarget", gameObject, "delay", 0.2f}));
	}

	
	void Tween5(){
		
		iTween.MoveTo( transform.GetChild(4).gameObject, iTween.Hash(new object[]{ "x", 3.74f,  "y", -2.6f, "time", 1f, "oncomplete" , "Tween6", "onCompletetarget", gameObject, "delay", 0.2f}));
	}
	
	void Tween6(){
		
		iTween.FadeTo( transform.GetChild(5).gameObject, iTween.Hash(new object[]{ "alpha", 1, "time", 0.5f, "oncomplete", "Tween7", "onCompletetarget", gameObject, "delay", 0.2f }));
	}
	
	IEnumerator Tween7(){		

		yield return new WaitForSeconds(1f);

		StartCoroutine( "NowLoading", "Stage11Scene" );
	}
	
	// Update is called once per frame
	void Update () {

		if( Input.GetKeyDown( KeyCode.Escape ) ){
			BackKey();
		}

		if( Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began ){
			if(phase == 0){
				iTween.MoveTo( transform.GetChild(1).gameObject, iTween.Hash(new object[]{ "x", -0.21f,  "y", 2.7f, "time", 0.1f}));
				iTween.MoveTo( transform.GetChild(2).gameObject, iTween.Hash(new object[]{ "x", 6.25f,  "y", 2.7f, "time", 0.1f}));
				iTween.MoveTo( transform.GetChild(3).gameObject, iTween.Hash(new object[]{ "x", -3.92f,  "y", -2.6f, "time", 0.1f}));
				iTween.MoveTo( transform.GetChild(0).gameObject, iTween.Hash(new object[]{ "x", -6.47f,  "y", 2.7f, "time", 0.1f}));
				// Only this last snap carries an oncomplete, so Tween6 follows the 0.1 s moves
				// once.
				iTween.MoveTo( transform.GetChild(4).gameObject, iTween.Hash(new object[]{ "x", 3.6f,  "y", -2.6f, "time", 0.1f, "oncomplete" , "Tween6", "onCompletetarget", gameObject, "delay", 0}));
				phase = 1;
			}else if( phase == 1 ){
				// Tween7 still adds its one-second wait before loading starts.
				iTween.FadeTo( transform.GetChild(5).gameObject, iTween.Hash(new object[]{ "alpha", 1, "time", 0.1f, "oncomplete", "Tween7", "onCompletetarget", gameObject }));
				phase = 2;
			}else{
				// Each further tap starts another NowLoading coroutine.
				StartCoroutine( "NowLoading", "Stage11Scene" );
			}
		}
	}

	public void BackKey(){
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE( 3 );
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
		// Loads synchronously, unlike NowLoading.
		Application.LoadLevel("StgSelectScene");
	}

	IEnumerator NowLoading( string StgName ){

		NowLoadingObj.SetActive(true);

		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
		
		AsyncOperation async = Application.LoadLevelAsync( StgName );
		
		async.allowSceneActivation = false; //ロード完了してもすぐに移動しない
		
		// While activation is held back, progress stops at 0.9 instead of reaching 1, so this loop
		// exits once loading is done but before the scene switch.
		while( async.progress < 0.9f ){ // ロード進捗が90%以上で完了とみなす
			
			yield return new WaitForEndOfFrame ();
			
		}
		
		// Lets the already loaded scene activate and replace this one.
		async.allowSceneActivation = true; //ロード完了後に移動
		
		yield return null;
	}
}
