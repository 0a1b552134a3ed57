/*
 * Ends the run when the rival touches the player or stays ahead of the player long enough. Both
 * paths set the catch status, turn the rival and open the option popup a second later through
 * TurnEnd; touching also freezes time briefly and shakes the camera.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;


public class EnemyCatch : MonoBehaviour {
	
	public bool isCaught = false;
	private int frame = 0;
	private int counter = 30;
	private int pass = 40;


	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {

		if (isCaught == true) {
			// Counting continues below zero, so the stop block below runs once, 30 fixed steps
			// after the catch.
			counter -= 1;
		}
		if (counter == 0) {
			PlayerStatus.value [1] = ActorStatus.CATCH;
			GetComponent<EnemyPlayer> ().Turn ();
			GetComponent<EnemyPlayer>().speed = 0f;
		}

		if (transform.position.x > SingletonPlayer.self.position.x) {
			pass--;
			// pass counts down from 40, so the rival must stay ahead for 41 consecutive fixed
			// steps; dropping behind resets it.
			if (pass < 0 && isCaught != true) {
				if (SingletonPlayer.self.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("korobu00") == false) {
					PlayerStatus.value [1] = ActorStatus.CATCH;
					PlayerStatus.value [0] = ActorStatus.CATCH;
					SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM (2, false, 0.4f);
					StartCoroutine ("TurnEnd");
					GetComponent<EnemyPlayer> ().Turn ();
					SingletonPlayer.self.GetComponent<Player> ().Oikosare();
					isCaught = true;
				}
			}
		} else {
			pass = 40;
		}
	}

	IEnumerator Pause(){
		Time.timeScale = 0f;
		CameraMoveLeft ();
		float start = Time.realtimeSinceStartup;
		// WaitForSeconds would not finish while timeScale is 0, so real time is polled instead.
		while (Time.realtimeSinceStartup < start + 0.8f) {
			yield return null;
		}
		Time.timeScale = 1f;

	}


	IEnumerator TurnEnd(){
		yield return new WaitForSeconds (1f);
		OptionPop.instance.GetComponent<OptionPop> ().OptionPoping (true);
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			if(isCaught != true){
				if(other.GetComponentInParent<Player>()!=null){
					// Retagging stops this collider from triggering the catch again.
					other.gameObject.tag = "Untagged";
					StartCoroutine(Pause());
					SingletonPlayer.self.GetComponent<Player> ().Caught ();
					PlayerStatus.value [0] = ActorStatus.CATCH;
					StartCoroutine ("TurnEnd");
					isCaught = true;
					SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGMOnce (2, false, 0.4f);
				}
			}
		}
	}

	void CameraMoveRight(){
		frame += 1;
		// frame is never reset, so the shake runs once: 8 alternating 0.2 moves starting left,
		// ending where the camera began.
		if (frame < 9) {
			iTween.MoveBy (Camera.main.gameObject, iTween.Hash (
				"time", 0.01f,
				"x", 0.2f,
				"ignoretimescale", true,
				"oncompletetarget", gameObject,
				"oncomplete", "CameraMoveLeft"
				));
		}
	}

	void CameraMoveLeft(){
		frame += 1;
		if (frame < 9) {
			iTween.MoveBy (Camera.main.gameObject, iTween.Hash (
				"time", 0.01f,
				"x", -0.2f,
				"ignoretimescale", true,
				"oncompletetarget", gameObject,
				"oncomplete", "CameraMoveRight"
				));
		}
	}



}
