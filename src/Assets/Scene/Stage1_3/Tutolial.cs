/*
 * Runs a tutorial that pauses the game at checkpoints. FixedUpdate walks the children of child 2
 * in order. When the player passes the next one, it may freeze time, show the pose panel and the
 * hint child with the same index, and record that checkpoint's tag. Update then waits for the
 * input that matches the tag, calls Player to perform the action, restores time and hides the hint
 * at i-1. PlayerStatus.isTutorial and OptionPop.backkeyStatus are shared with other scripts: they
 * are true and 3 during a pause, and false and 0 after it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using AssemblyCSharp;

public class Tutolial : MonoBehaviour {

	/// <summary>
	/// Index of the next checkpoint, and also of its hint under pose. After a checkpoint is handled
	/// this points one past it, so the hint to hide is i-1.
	/// </summary>
	int i;
	/// <summary>
	/// Tag of the last checkpoint passed. Update reads it only while isTutorial is true.
	/// </summary>
	string tag;
	public Image pose;
	public Button configButton;
	Player player;
	/// <summary>
	/// Blocks dismissal of the goal text until WaitOneSecond sets it back to true.
	/// </summary>
	bool canTap = true;

	void Start () {
		pose.enabled = false;
		pose.transform.GetChild(0).gameObject.SetActive(false);
		pose.transform.GetChild(1).gameObject.SetActive(false);
		pose.transform.GetChild(2).gameObject.SetActive(false);
		pose.transform.GetChild(3).gameObject.SetActive(false);
		pose.transform.GetChild(4).gameObject.SetActive(false);
		pose.transform.GetChild(5).gameObject.SetActive(false);
		pose.transform.GetChild(6).gameObject.SetActive(false);
		// Child 7 is handled through its Text component rather than its GameObject, matching how
		// the goal step shows and hides it.
		pose.transform.GetChild(7).GetComponent<Text>().enabled = false;
		player = GetComponent<Player>();

	}

	void FixedUpdate () {
		// At most one checkpoint is handled per physics step, and i advances even when no pause
		// fires. For example, a Jump checkpoint passed while the state is not RUN is skipped for
		// good.
		if (i < transform.GetChild(2).childCount && transform.position.x > transform.GetChild(2).GetChild(i).localPosition.x) {
			if (PlayerStatus.value[0] == ActorStatus.RUN && transform.GetChild(2).GetChild(i).tag!="DoubleJump") {
				OptionPop.backkeyStatus = 3;
				Time.timeScale = 0;
				pose.enabled = true;
				configButton.enabled = false;
				PlayerStatus.isTutorial = true;
		
				if (transform.GetChild(2).GetChild(i).tag == "Jump") {
					pose.transform.GetChild (i).gameObject.SetActive (true);
				} else if (transform.GetChild (2).GetChild (i).tag == "Slide") {
					pose.transform.GetChild (i).gameObject.SetActive (true);
				}
			}

			// A DoubleJump checkpoint pauses only while the state is JUMP, that is, while the
			// player is already airborne.
			if (PlayerStatus.value[0] == ActorStatus.JUMP && transform.GetChild(2).GetChild(i).tag=="DoubleJump") {
				OptionPop.backkeyStatus = 3;
				pose.enabled = true;
				configButton.enabled = false;
				Time.timeScale = 0;
				PlayerStatus.isTutorial = true;

				pose.transform.GetChild (i).gameObject.SetActive (true);
			}

			// A Wire checkpoint pauses unless the wire is already stretching or the player is
			// hanging. Update has no Wire branch; WireTarget.OnMouseDown ends this pause by
			// calling Restart.
			if (transform.GetChild (2).GetChild (i).tag == "Wire" && PlayerStatus.value [0] != ActorStatus.WIRE_STRETCH && PlayerStatus.value [0] != ActorStatus.HUNG) {
				OptionPop.backkeyStatus = 3;
				pose.transform.GetChild (i).gameObject.SetActive (true);
				pose.enabled = true;
				configButton.enabled = false;
				Time.timeScale = 0;
				PlayerStatus.isTutorial = true;
			}

			// The goal pauses whatever the player's state, and starts a one-second lockout before
			// a tap can close it.
			if (transform.GetChild (2).GetChild (i).tag == "TutorialGoal") {
				pose.enabled = true;
				configButton.enabled = false;
				Time.timeScale = 0;
				pose.transform.GetChild (i).GetComponent<Text> ().enabled = true;
				PlayerStatus.isTutorial = true;
				StartCoroutine ("WaitOneSecond");
				canTap = false;
				OptionPop.backkeyStatus = 3;
			}
	
			tag = transform.GetChild (2).GetChild (i).tag;
			i++;
		}
	}

	/// <summary>
	/// Counts real time because timeScale is 0 during the pause, which would stall scaled waits.
	/// </summary>
	IEnumerator WaitOneSecond()
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + 1.0f) {
			yield return null;
		}
		canTap = true;
	}

	/// <summary>
	/// Resumes without performing any action. It needs i &gt;= 1, otherwise GetChild(-1) throws.
	/// </summary>
	public void Restart () {
		Time.timeScale = 1;
		pose.enabled = false;
		PlayerStatus.isTutorial = false;
		configButton.enabled = true;
		pose.transform.GetChild (i - 1).gameObject.SetActive (false);
		OptionPop.backkeyStatus = 0;
	}

	void Update () {

		// Escape ends the pause without jumping or sliding.
		if(Input.GetKeyDown(KeyCode.Escape) && PlayerStatus.isTutorial) {
			OptionPop.backkeyStatus = 0;
			Restart();
		}

		if (PlayerStatus.isTutorial) {
		
			if (tag == "Jump") {
				if (Input.GetKeyDown (KeyCode.Z)) {
					Time.timeScale = 1;
					player.Jump ();
					PlayerStatus.isTutorial = false;
					pose.enabled = false;
					configButton.enabled = true;
					OptionPop.backkeyStatus = 0;
					pose.transform.GetChild (i - 1).gameObject.SetActive (false);
				}

				if (Input.touchCount > 0) {
					// deltaPosition is the touch movement in pixels since the last frame, so an
					// upward move of more than 12 pixels in one frame counts as a swipe. For
					// example, 15 triggers a jump and 10 does not.
					if (Input.GetTouch (0).deltaPosition.y > 12) {
						Time.timeScale = 1;
						player.Jump ();
						pose.enabled = false;
						configButton.enabled = true;
						OptionPop.backkeyStatus = 0;
						PlayerStatus.isTutorial = false;
						pose.transform.GetChild (i - 1).gameObject.SetActive (false);
					}
				}
			} else if (tag == "Slide") {
				if (Input.GetKeyDown (KeyCode.X)) {
					Time.timeScale = 1;
					player.Slide ();
					pose.enabled = false;
					OptionPop.backkeyStatus = 0;
					PlayerStatus.isTutorial = false;
					configButton.enabled = true;
					pose.transform.GetChild (i - 1).gameObject.SetActive (false);
				}
				if (Input.touchCount > 0) {
					// A downward move of more than 12 pixels in one frame counts as a swipe, so
					// -15 slides.
					if (Input.GetTouch (0).deltaPosition.y < -12) {
						Time.timeScale = 1;
						player.Slide ();
						pose.enabled = false;
						OptionPop.backkeyStatus = 0;
						configButton.enabled = true;
						PlayerStatus.isTutorial = false;
						pose.transform.GetChild (i - 1).gameObject.SetActive (false);
					}
				}

			} else if (tag == "DoubleJump") {

				if (Input.GetKeyDown(KeyCode.Z)) {
					Time.timeScale = 1;
					player.Jump();
					configButton.enabled = true;
					OptionPop.backkeyStatus = 0;
					pose.transform.GetChild(i-1).gameObject.SetActive(false);
					pose.enabled = false;
					PlayerStatus.isTutorial = false;
				}

				if (Input.touchCount > 0) {
					if (Input.GetTouch (0).deltaPosition.y > 12) {
						configButton.enabled = true;
						Time.timeScale = 1;
						player.Jump ();
						OptionPop.backkeyStatus = 0;
						pose.enabled = false;
						PlayerStatus.isTutorial = false;
						pose.transform.GetChild (i - 1).gameObject.SetActive (false);
					}

				}

			} else if (tag == "TutorialGoal") {
				// Any touch or left click closes the goal text, but only after canTap has been
				// restored.
				if (Input.touchCount > 0 || Input.GetMouseButtonDown(0)) {
					if (canTap == true && canTap == true) {
						configButton.enabled = true;
						Time.timeScale = 1;
						OptionPop.backkeyStatus = 0;
						pose.enabled = false;
						PlayerStatus.isTutorial = false;
						pose.transform.GetChild (i - 1).GetComponent<Text>().enabled = false;
					}
				}

			}

		}

	}
		
}
