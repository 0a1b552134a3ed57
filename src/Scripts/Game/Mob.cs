/*
 * On a Player's first touch, marks it caught, zeroes current_high_score, plays BGM 2, freezes time
 * for 0.8 real seconds while shaking the camera, then opens the option popup.
 */
using UnityEngine;
using System.Collections;

using AssemblyCSharp;

public class Mob : MonoBehaviour {

	/// <summary>
	/// Static, so one catch blocks every Mob until TurnEnd clears it.
	/// </summary>
	public static bool isCaught = false;

	public int frame;

	// Use this for initialization
	void Start () {

		isCaught = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D( Collider2D other ){
		//プレイヤー専用
		if( other.gameObject.tag=="Player" && !isCaught ){
			//プレイヤーとエネミー(プレイヤーに対応していないと反応しない)
			Player player = other.GetComponentInParent<Player>();
			if( player == null )return;

			//ここにプレイヤーの処理
			other.gameObject.tag = "Untagged";

			player.Caught();
			PlayerStatus.value[0] = ActorStatus.CATCH;

			StartCoroutine("TurnEnd");

			isCaught = true;

			SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM( 2, false );


			MyDataManager.current_high_score = 0;
			StartCoroutine("Pause");
		}
	}

	IEnumerator Pause(){
		CameraMoveLeft();

		Time.timeScale = 0f;
		float start = Time.realtimeSinceStartup;

		// Polls real time because timeScale 0 stalls WaitForSeconds, and this also holds off
		// TurnEnd's scaled 2.5 s wait.
		while( Time.realtimeSinceStartup < start + 0.8f ){
			yield return null;
		}

		Time.timeScale = 1f;
	}

	IEnumerator TurnEnd(){
		yield return new WaitForSeconds(2.5f);
		isCaught = false;

		OptionPop.instance.GetComponent<OptionPop>().OptionPoping(true);
	}

	void CameraMoveRight(){

		frame++;

		if( frame < 16 )
			iTween.MoveBy(Camera.main.gameObject, iTween.Hash(new object[]{ "time", 0.01f, "x", 0.2f, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "CameraMoveLeft"  }));

	}
	
	/// <summary>
	/// With frame starting from 0, left moves on frames 1, 3 to 13 and right on 2 to 14, seven
	/// each, so the camera ends where it began.
	/// </summary>
	void CameraMoveLeft(){

		frame++;
		
		if( frame < 15 )
			iTween.MoveBy(Camera.main.gameObject, iTween.Hash(new object[]{ "time", 0.01f, "x", -0.2f, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "CameraMoveRight"  }));
		
	}
}
