/*
 * Runs a camera that plays a timed intro, then follows the player, and shows combo popups.
 * FixedUpdate counts startCount down from 2000: at 1950 it shows the stage name (child 10), at
 * 1900 it shows child 2 and enables the config button, and at 1800 it shows child 1 and starts
 * panning right. After the pan, the camera chases a point offset from the player, with step sizes
 * picked by player state and height limited by deadLine children. Excellent and the iTween
 * oncomplete callbacks chain the popup fades, and every child is found by a fixed index, so the
 * order of the camera's children matters.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using UnityEngine.UI;

public class CameraMove : MonoBehaviour
{
	private Transform player;
	public float offsetX = -10.1f;
	public float offsetY = -1.5f;

	public int i;
	private int frame;
	private int gFrame;

	//コンボ中の文字用
	public int comboNum;

	private float size = 19f;
	public Transform deadLine;
	public int startCount = 2000;

	private Button configButton;

	private float startBibiYPos;
	private bool isBibiYPosMoved = false;

	public static bool isStageNameFadeOut = false;

	void Awake () {
		isStageNameFadeOut = false;
		// orthographicSize is half the view height, so this keeps half the view width at 19 units
		// on any screen; for example, 1920x1080 gives 19/1920*1080 ≈ 10.69.
		Camera.main.orthographicSize = size / Screen.width * Screen.height;
		transform.GetChild (10).gameObject.GetComponent<PopUpStageName> ().setStageName (Storeddata.StageNum, Storeddata.MinistageNum);
	}
	
	void Start () {
		player = SingletonPlayer.self;
		// Time 0 sets alpha to 0 at once, so each popup starts hidden until its step in the
		// countdown fades it in.
		iTween.FadeTo (transform.GetChild (1).gameObject, 0, 0);
		iTween.FadeTo (transform.GetChild (2).gameObject, 0, 0);
		iTween.FadeTo (transform.GetChild (4).gameObject, 0, 0);
		iTween.FadeTo (transform.GetChild (5).gameObject, 0, 0);
		iTween.FadeTo (transform.GetChild (6).gameObject, 0, 0);
		iTween.FadeTo (transform.GetChild (7).gameObject, 0, 0);
		iTween.FadeTo (transform.GetChild (8).gameObject, 0, 0);
		transform.GetChild (9).GetComponent<Animator> ().Play (transform.GetChild (9).GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).nameHash, 0, 1.95f);
		iTween.FadeTo (transform.GetChild (10).gameObject, 0, 0);
		configButton = GameObject.Find ("UIOptionManager/UIManager/UI/ConfigButton").GetComponent<Button>();
		configButton.interactable = false;


	}

	public void Excellent(){
		// comboNum 0..4 picks children 4..8, sound 17..21 and a score of 100+20*comboNum, so combo
		// 2 adds 140.
		transform.GetChild (4+comboNum).transform.localPosition = new Vector3 (0f, 0f, 10f);
		iTween.FadeTo (transform.GetChild (4+comboNum).gameObject, iTween.Hash (
			"alpha", 1f,
			"time",0.1f,
			"oncomplete","FadeoutExcellent",
			"onCompletetarget",gameObject,
			"oncompleteparams",comboNum));
		SampleSoundManager.Instance.PlaySE(17+comboNum,0.7f);
		ScoreManagerScript.score += 100 + comboNum * 20;

		GoodActinManager.gaCount++;
		comboNum++;
		// Capping at 4 makes later combos reuse child 8, so the named move still running on it is
		// stopped before it is shown again.
		if (comboNum > 4) {
			comboNum = 4;
			iTween.StopByName(transform.GetChild(8).gameObject,"excellent");
		}
		transform.GetChild (9).GetComponent<Animator> ().Play (transform.GetChild (9).GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).nameHash, 0, 0f);
	}
	/// <summary>
	/// iTween calls this when the fade-in ends and passes the combo index from oncompleteparams.
	/// Only child 8's move is named "excellent", which is the name Excellent stops.
	/// </summary>
	IEnumerator FadeoutExcellent(int num){
		player.GetComponent<Player>().climbInCombo = false;
		if (num == 4) {
			iTween.MoveBy(transform.GetChild(4+num).gameObject, iTween.Hash (
				"y",3f,
				"time",1f,
				"oncomplete","FadeoutReady",
				"onCompletetarget",gameObject,
				"name","excellent"));
		}
		else{
			iTween.MoveBy (transform.GetChild(4+num).gameObject, iTween.Hash (
				"y",3f,
				"time",1f,
				"oncomplete","FadeoutReady",
				"onCompletetarget",gameObject));
		}
		iTween.FadeTo (transform.GetChild (4+num).gameObject, iTween.Hash (
			"alpha", 0f,
			"time",1f));
		yield return new WaitForSeconds(0.7f);
	}

	IEnumerator FadeoutStageName(){
		yield return new WaitForSeconds(0.1f);
		iTween.FadeTo (transform.GetChild (10).gameObject, iTween.Hash (
			"alpha", 0f,
			"time",0.2f,
			"oncomplete","OnStageNameFadeout",
			"oncompletetarget",gameObject));
		}

	/// <summary>
	/// The flag is static, so Awake clears it for each scene load.
	/// </summary>
	void OnStageNameFadeout(){
		isStageNameFadeOut = true;
	}

	IEnumerator FadeoutReady(){
		yield return new WaitForSeconds(0.1f);
		iTween.FadeTo (transform.GetChild (2).gameObject, iTween.Hash (
			"alpha", 0f,
			"time",0.1f));
	}

	IEnumerator FadeoutGo(){
		yield return new WaitForSeconds (0f);
		iTween.FadeTo (transform.GetChild (1).gameObject, iTween.Hash (
			"alpha", 0f,
			"time", 0.1f));
	}

	void FixedUpdate () {
		if (PlayerStatus.isGoal) {
			// gFrame grows while the camera is above the goal's y + gFrame*0.1, so each step
			// lowers the camera another 0.1 relative to the player until it reaches that bound.
			if (transform.position.y > Goaljudge.instance.position.y + gFrame * 0.1f) {
				gFrame++;
			}

			transform.position = new Vector3 (transform.position.x, player.position.y - offsetY -gFrame*0.1f, -10);
		} 
		else if (startCount > 0) {

			//ステージ名表示アニメーション
			if(startCount == 1950){
				iTween.FadeTo (transform.GetChild (10).gameObject, iTween.Hash (
					"alpha", 1f,
					"time",0.1f));
				iTween.ScaleTo (transform.GetChild (10).gameObject, iTween.Hash (
					"x",0.75f,"y",0.75f,
					"time",0.5f,
					"oncomplete","FadeoutStageName",
					"onCompletetarget",gameObject));
			}
			if (startCount == 1900) {
				configButton.interactable = true;
				// This stores the player's height so the follow code below keeps the camera's y
				// fixed until the player first moves vertically.
				startBibiYPos = player.position.y;
				iTween.FadeTo (transform.GetChild (2).gameObject, iTween.Hash (
					"alpha", 1f,
					"time",0.1f));
				iTween.MoveBy (transform.GetChild (2).gameObject, iTween.Hash (
					"y",-1f,
					"time",1,
					"oncomplete","FadeoutReady",
					"onCompletetarget",gameObject
					));
			}
			if (startCount < 1900) {
				transform.position = new Vector3 (player.position.x - 12.3f, 0, -10);
			}
			if (startCount < 1800) {
				// This pans 0.2 per step. With offsetX -10.1, the target is 22.4 units past the
				// start, which takes about 112 steps; setting startCount to 0 then ends the intro.
				transform.position = new Vector3 (player.position.x - 12.3f + (1800 - startCount) * 0.2f, 0, -10);
				if (transform.position.x > player.position.x - offsetX) {
					startCount = 0;
				}
			}
			if (startCount == 1800) {
				iTween.FadeTo (transform.GetChild (1).gameObject, iTween.Hash (
					"alpha", 1f,
					"time",0.1f));
				iTween.ScaleTo(transform.GetChild(1).gameObject, iTween.Hash (
					"x",0.83f,"y",0.83f,
					"time",1,
					"oncomplete","FadeoutGo",
					"onCompletetarget",gameObject
					));
			}
			startCount--;
		}else{
			// The offsets are subtracted, so the default offsetX of -10.1 puts the camera 10.1
			// units to the right of the player.
			Vector3 pos = new Vector3(player.position.x - offsetX,player.position.y- offsetY,-10);
			if (frame > 0) {
				frame -= 1;
			}
			// i follows the deadLine child the camera has most recently passed and stays on the
			// last child.
			if (transform.position.x > deadLine.GetChild (i).transform.position.x) {
				i++;
				if (i == deadLine.childCount) {
					i--;
				}
			}
			// The camera follows only while its bottom edge is above the current deadLine child;
			// otherwise the last branch pins its height to that line.
			if (transform.position.y > deadLine.GetChild (i).position.y + Camera.main.orthographicSize) { 
				if (transform.position.x >= Goaljudge.instance.position.x) {
					gFrame++;
					transform.position = new Vector3(Goaljudge.instance.position.x + 0.1f,pos.y,-10);
				}
			else if (PlayerStatus.value[0]==ActorStatus.LONG_JUST) {
				// Steps limit only a camera that is behind its target. For example, camera x 5 and
				// target 6 gives 5.2, while a camera past the target snaps to it.
				transform.position = new Vector3 (transform.position.x < pos.x - 0.2f ? transform.position.x + 0.2f : pos.x, 
				                                  transform.position.y < pos.y - 0.05f ? transform.position.y + 0.05f : pos.y, -10);
		}else if (PlayerStatus.value[0]==ActorStatus.CLIMB) {
			transform.position = new Vector3 (transform.position.x < pos.x - 0.01f ? transform.position.x + 0.01f : pos.x,
			                                 transform.position.y < pos.y - 0.05f ? transform.position.y + 0.05f : pos.y, -10);
		}
		else if(player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("wiyer000") ||
		        player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("WireRelease_0")){
			transform.position = pos;
		} else {
				Vector3 next = new Vector3 (transform.position.x < pos.x - 0.3f ? transform.position.x + 0.3f : pos.x,
			                                  transform.position.y < pos.y - 0.3f ? transform.position.y + 0.3f : pos.y, -10);
								if (!isBibiYPosMoved) {
										if (startBibiYPos != player.position.y) {
												isBibiYPosMoved = true;
										}
								}
								if (!isBibiYPosMoved) {
										next.y = transform.position.y;
								}
								transform.position = next;
		}
	} else {
		transform.position = new Vector3 (player.position.x - offsetX, deadLine.GetChild (i).position.y + Camera.main.orthographicSize - 0.1f, -10);
	}
	}
	}
}
