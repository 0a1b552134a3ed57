/*
 * Watches for this object to drop 3.5 units below the camera's bottom edge while its first child
 * is tagged Player. It then reacts once: it plays a sound, resets the current score, shakes the
 * camera and freezes time for 0.8 real seconds before opening the option popup.
 */
using UnityEngine;
using System.Collections;

public class Gameover : MonoBehaviour {

	int frame;
	bool flag;
	// Use this for initialization
	void Start () {
		flag = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		// The flag keeps this from firing again. GetChild(0) needs at least one child.
		if(transform.position.y < Camera.main.transform.position.y - Camera.main.orthographicSize - 3.5f && gameObject.activeSelf && !flag && transform.GetChild(0).tag == "Player"){			
			SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGMOnce(2,false,0.4f);
			MyDataManager.current_high_score = 0;
			StartCoroutine("Pause");
			flag = true;
		}
	
	}

	/// <summary>
	/// The wait uses real time because timeScale is 0, and the shake tweens ignore the time scale.
	/// </summary>
	IEnumerator Pause(){
		CameraMoveLeft();
		Time.timeScale = 0;
		
		float start = Time.realtimeSinceStartup;
	
		// 一定値までディレイ
		while(Time.realtimeSinceStartup < start + 0.8f){
			yield return null;
		}
		Time.timeScale = 1;
		OptionPop.instance.GetComponent<OptionPop>().OptionPoping(true);	
	}

	void CameraMoveRight(){
		frame ++;
		if(frame < 9){
			iTween.MoveBy(Camera.main.gameObject,iTween.Hash("time",0.01f,
		                                                        "x",0.2f,
		                                                        "ignoretimescale",true,
		                                                        "oncompletetarget",gameObject,
		                                                        "oncomplete","CameraMoveLeft")
		          );
		}
		
	}
	
	/// <summary>
	/// Left and right moves of 0.2 units chain through oncomplete. The frame counter allows eight
	/// moves, four each way, ending where they began. It is never reset, so the shake runs only
	/// once.
	/// </summary>
	void CameraMoveLeft(){
		frame ++;
		if(frame < 9){
			iTween.MoveBy(Camera.main.gameObject,iTween.Hash("time",0.01f,
			                                                 "x",-0.2,
			                                                 "ignoretimescale",true,
			                                                 "oncompletetarget",gameObject,
			                                                 "oncomplete","CameraMoveRight")
			          );
		}
	}
}
