/*
 * Plays an ending sequence on this object's children by index: children 0 to 3 slide into place
 * one after another, child 4 fades in, child 5's EndingMessage plays, child 6 fades in, and after
 * a sign-up attempt the scene switches to GoalScene. Each step starts the next through iTween's
 * oncomplete callback on this object. Taps skip ahead through phase: the first snaps the four
 * children into place, the second jumps to the message, the third leaves at once.
 */
using UnityEngine;
using System.Collections;

public class Ending : MonoBehaviour {
	/// <summary>
	/// 0 before any tap, 1 after the first tap, 2 after the second; the automatic chain never
	/// changes it.
	/// </summary>
	int phase = 0;
	// Use this for initialization
	void Start () {
		iTween.MoveTo (transform.GetChild (0).gameObject, iTween.Hash (
			"x", -4.71f,
			"y", 3f,
			"time", 1f,
			"oncomplete", "Tween2",
			"onCompletetarget", gameObject
			));
	}

	void Tween2(){
		iTween.MoveTo (transform.GetChild (1).gameObject, iTween.Hash (
			"x", 4.13f,
			"y", 3f,
			"time", 1f,
			"oncomplete", "Tween3",
			"onCompletetarget", gameObject,
			"delay", 0.2f
			));
	}

	void Tween3(){
		iTween.MoveTo (transform.GetChild (2).gameObject, iTween.Hash (
			"x", -3.49f,
			"y", -2.35f,
			"time", 1f,
			"oncomplete", "Tween4",
			"onCompletetarget", gameObject,
			"delay", 0.2f
			));
	}

	void Tween4(){
		iTween.MoveTo (transform.GetChild (3).gameObject, iTween.Hash (
			"x", 3.63f,
			"y", -2.35f,
			"time", 1f,
			"oncomplete", "Tween6",
			"onCompletetarget", gameObject,
			"delay", 0.2f
			));
	}

	void Tween5(){
	}

	void Tween6(){
		iTween.FadeTo (transform.GetChild (4).gameObject, iTween.Hash (
			"alpha", 1f,
			"time", 0.5f,
			"oncomplete", "Tween7",
			"onCompletetarget", gameObject,
			"delay", 0.3f
			));
	}

	IEnumerator Tween7(){
		yield return new WaitForSeconds (1f);
		// Skips the message if a second tap has already played it.
		if (phase != 2) {
			transform.GetChild (5).GetComponent<EndingMessage> ().Play();
		}
		iTween.FadeTo (transform.GetChild (6).gameObject, iTween.Hash (
			"alpha", 1f,
			"time", 0.5f,
			"delay", 0.8f,
			"oncomplete", "GoGoal",
			"onCompletetarget", gameObject
			));
	}

	IEnumerator GoGoal(){
		yield return new WaitForSeconds (1f);
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
		Application.LoadLevel ("GoalScene");
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Invoke ("BackKey", 0.2f);
		}

		if ((Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {
			if(phase == 0){
				iTween.MoveTo (transform.GetChild (0).gameObject, iTween.Hash (
					"x", -4.71f,
					"y", 3f,
					"time", 0.1f
					));
				iTween.MoveTo (transform.GetChild (1).gameObject, iTween.Hash (
					"x", 4.13f,
					"y", 3f,
					"time", 0.1f
					));
				iTween.MoveTo (transform.GetChild (2).gameObject, iTween.Hash (
					"x", -3.49f,
					"y", -2.35f,
					"time", 0.1f
					));
				// Only this last move carries the callback, so the automatic chain resumes at the
				// child 4 fade once the snaps finish.
				iTween.MoveTo (transform.GetChild (3).gameObject, iTween.Hash (
					"x", 3.63f,
					"y", -2.35f,
					"time", 0.1f,
					"oncomplete", "Tween6",
					"onCompletetarget", gameObject
					));
				phase = 1;
			}else if(phase == 1){
				transform.GetChild (5).GetComponent<EndingMessage> ().Play();
				iTween.FadeTo (transform.GetChild (6).gameObject, iTween.Hash (
					"alpha", 1f,
					"time", 0.5f,
					"delay", 0.8f,
					"oncomplete", "GoGoal",
					"onCompletetarget", gameObject
					));
				phase = 2;
			} else {
				SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
				Application.LoadLevel ("GoalScene");
			}
		}
	}

	public void BackKey()
	{
		// Plays a sound effect, then leaves the same way as the final tap.
		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(3,0.7f);
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
		Application.LoadLevel ("GoalScene");
	}
}
