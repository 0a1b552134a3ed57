/*
 * Turns the Z and X keys and vertical swipes into Jump or Slide messages to the player. Input is
 * ignored during the start countdown, after the goal, in the tutorial or while Locked.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class InputManager : MonoBehaviour {

	public GameObject player;
	public Text CountDown;

	float deltaYSum;
	bool isTapRelased = true;

	public static bool Locked = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main.GetComponent<CameraMove>().startCount > 0) {
			return;
		}
		if (PlayerStatus.isGoal||PlayerStatus.isTutorial) {
			return;
		}
		if (Input.GetKeyDown (KeyCode.Z)&&!Locked) {
			player.SendMessage ("Jump");
		} else if (Input.GetKeyDown (KeyCode.X)&&!Locked) {
			player.SendMessage ("Slide");
		} else if (Input.touchCount > 0&&Time.timeScale>0.9) {
			if (isTapRelased&&!Locked) {
				// Swipe deltas add up across frames, so 5, 4 and 4 pixels reach 13 and jump on the
				// third frame; only one action fires per touch until all fingers lift.
				deltaYSum += Input.GetTouch (0).deltaPosition.y;
				if (deltaYSum > 12) {
					player.SendMessage ("Jump");
					deltaYSum = 0;
					isTapRelased = false;
				} else if (deltaYSum < -12) {
					player.SendMessage ("Slide");
					deltaYSum = 0;
					isTapRelased = false;
				}
			} else {
				deltaYSum = 0;
			}
		} else {
			isTapRelased = true;
			deltaYSum = 0;
		}

	}
}
