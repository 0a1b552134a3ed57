/*
 * Runs the goal marker for a stage: it bobs in place until the player touches it, then records
 * mission results, reports progress to the social service and plays a chained exit animation
 * before loading the next scene. The trigger handler does the bookkeeping and starts two iTween
 * chains. One chain's oncomplete callbacks call MoveUp, then FlyAway, then Complete on this
 * object; the other, an overlay fade, ends in FadeOut. The isGoal flag is shared by FixedUpdate
 * and those callbacks and decides whether the bobbing is applied.
 */
using UnityEngine;
using System.Collections;

public class GoalEffect : MonoBehaviour {

	public GameObject bibi;

	private bool isGoal;
	/// <summary>
	/// Static, so every GoalEffect shares one rest position; each Start overwrites it with its own.
	/// </summary>
	public static Vector3 pos;

	private void Start () {
		pos = this.transform.position;
		if (!isGoal) {
			bibi.SetActive (false);
		}
	}

	/// <summary>
	/// While isGoal is false the position is the rest point plus a vertical sine of amplitude 1
	/// unit; with frameCount / 40 the wave repeats about every 251 frames (2π × 40).
	/// </summary>
	void FixedUpdate(){
		if (!isGoal) {
			this.transform.position = pos
				+ new Vector3 (0, Mathf.Sin (Time.frameCount / 40.0f), 0);
		}
	}

		IEnumerator OnTriggerEnter2D (Collider2D other)
		{
			if (other.gameObject.tag == "Player") {
				if (other.GetComponentInParent<Player>() == null) {
					yield break;
				}
				// Fades BGM track 1 only when it is the one playing.
				if (SingletonMonoBehaviour<SampleSoundManager>.Instance.BGMIndexInPlaying == 1){
					SingletonMonoBehaviour<SampleSoundManager>.Instance.FadeBGM (1,SampleSoundManager.BgmFade.Out);
				}
				other.GetComponentInParent<Player> ().Goal ();
				other.GetComponentInParent<Player> ().gameObject.SetActive (false);
				ScoreManagerScript.trans.GetComponent<ScoreManagerScript> ().ScoreJudge ();
				MyDataManager.SetMissionCleared (true, AssemblyCSharp.Storeddata.StageNum, AssemblyCSharp.Storeddata.MinistageNum, 1);
				// Untagging the collider makes the tag check above fail, so a second overlap
				// cannot rerun this handler.
				other.gameObject.tag = "Untagged";
				// Perfect score for stages other than 1-1. For example, 30 coins and 3 good
				// actions give 30×20 + 3×180 − 200 = 940, so mission 2 needs at least 752 (80%)
				// and mission 3 needs exactly 940.
				int maxScore = CoinManagerScript.coinMax * 20 + GoodActinManager.gaMax * 180-200;
				MyDataManager.GetHasTreasure(AssemblyCSharp.Storeddata.StageNum, AssemblyCSharp.Storeddata.MinistageNum, 1);
				// Stage 1-1 uses fixed thresholds instead of the formula; 976 is 80% of 1220, the
				// same ratio as the other branch.
				if (AssemblyCSharp.Storeddata.StageNum == 1 && AssemblyCSharp.Storeddata.MinistageNum == 1) {
					if (MyDataManager.current_high_score >= 976) {
						MyDataManager.SetMissionCleared (true, AssemblyCSharp.Storeddata.StageNum, AssemblyCSharp.Storeddata.MinistageNum, 2);
					}
					if (MyDataManager.current_high_score == 1220) {
						MyDataManager.SetMissionCleared (true, AssemblyCSharp.Storeddata.StageNum, AssemblyCSharp.Storeddata.MinistageNum, 3);
						// The stage-wide achievement requires mission 3 cleared in ministages 1 to
						// 3 of the current stage, and it is checked only right after a mission 3
						// is set here.
						if ((bool)MyDataManager.GetMissionCleared (AssemblyCSharp.Storeddata.StageNum, 1, 3) &&
							(bool)MyDataManager.GetMissionCleared (AssemblyCSharp.Storeddata.StageNum, 2, 3) &&
							(bool)MyDataManager.GetMissionCleared (AssemblyCSharp.Storeddata.StageNum, 3, 3)) {
							SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE1CLEAR,100.0,null);
						}
					}
				} else {
					if (MyDataManager.current_high_score >= maxScore * 0.8f) {
						MyDataManager.SetMissionCleared (true, AssemblyCSharp.Storeddata.StageNum, AssemblyCSharp.Storeddata.MinistageNum, 2);
					}
					if (MyDataManager.current_high_score == maxScore) {
						MyDataManager.SetMissionCleared (true, AssemblyCSharp.Storeddata.StageNum, AssemblyCSharp.Storeddata.MinistageNum, 3);
						if ((bool)MyDataManager.GetMissionCleared (AssemblyCSharp.Storeddata.StageNum, 1, 3) &&
							(bool)MyDataManager.GetMissionCleared (AssemblyCSharp.Storeddata.StageNum, 2, 3) &&
							(bool)MyDataManager.GetMissionCleared (AssemblyCSharp.Storeddata.StageNum, 3, 3)) {
							if (AssemblyCSharp.Storeddata.StageNum == 2) {
								SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE2CLEAR,100.0,null);
							} else if (AssemblyCSharp.Storeddata.StageNum == 3) {
								SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE3CLEAR,100.0,null);
							} else if (AssemblyCSharp.Storeddata.StageNum == 4) {
								SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE4CLEAR,100.0,null);
							} else if (AssemblyCSharp.Storeddata.StageNum == 5) {
								SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE5CLEAR,100.0,null);
							} else if (AssemblyCSharp.Storeddata.StageNum == 6) {
								SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE6CLEAR,100.0,null);
							} else if (AssemblyCSharp.Storeddata.StageNum == 1) {
								SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.ALLSTAGE1CLEAR,100.0,null);
							}
						}
					}

				}
				// Scene bookkeeping is written before the animation starts, so it is already in
				// place when Complete later loads GoalScene.
				AssemblyCSharp.Storeddata.LastSceneData = Application.loadedLevelName;
				AssemblyCSharp.Storeddata.CurrentSceneData = "GoalScene";
				// Stops FixedUpdate's bobbing so it does not overwrite the iTween moves each step.
				isGoal = true;
				SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM (3,true,0.4f);
				Camera.main.transform.GetChild (3).gameObject.SetActive (true);
				// After 0.1 s two iTween chains start in parallel. The marker dips 1 unit in 0.2 s
				// and then calls MoveUp, while camera child 3 fades to full alpha in 0.5 s and
				// then calls FadeOut on this object.
				yield return new WaitForSeconds (0.1f);
				iTween.MoveBy (this.gameObject, iTween.Hash ("x", 0f,
					"y", -1f, "time", 0.2f,
					"oncomplete", "MoveUp",
					"easetype", iTween.EaseType.linear));
				iTween.FadeTo (Camera.main.transform.GetChild (3).gameObject, iTween.Hash ("alpha", 1f,
					"time", 0.5f, "oncomplete", "FadeOut",
					"onCompletetarget", this.gameObject));
			}
		}
		/// <summary>
		/// Last link of the chain, called when the 40-unit rise ends. After 1 s it loads Ending for
		/// stage 6-3 and returns; otherwise it reports a stage clear when the ministage is 3 and
		/// loads GoalScene.
		/// </summary>
		IEnumerator Complete ()
		{
			yield return new WaitForSeconds (1.0f);
			if ( AssemblyCSharp.Storeddata.StageNum == 6 && AssemblyCSharp.Storeddata.MinistageNum == 3 ) {
				SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
				SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.STAGE6CLEAR,100.0,null);
				Application.LoadLevel ("Ending");
				yield break;
			}
			if (AssemblyCSharp.Storeddata.MinistageNum == 3){
				if (AssemblyCSharp.Storeddata.StageNum == 1) {
					SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.STAGE1CLEAR,100.0,null);
				}else if (AssemblyCSharp.Storeddata.StageNum == 2) {
					SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.STAGE2CLEAR,100.0,null);
				}else if (AssemblyCSharp.Storeddata.StageNum == 3) {
					SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.STAGE3CLEAR,100.0,null);
				}else if (AssemblyCSharp.Storeddata.StageNum == 4) {
					SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.STAGE4CLEAR,100.0,null);
				}else if (AssemblyCSharp.Storeddata.StageNum == 5) {
					SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.STAGE5CLEAR,100.0,null);
				}else if (AssemblyCSharp.Storeddata.StageNum == 6) {
					SingletonMonoBehaviour<Garvevik.SocialManager>.Instance.ReportProgress (ThiefGameCenterID.STAGE6CLEAR,100.0,null);
				}
			}
			SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
			Application.LoadLevel ("GoalScene");
		}
		/// <summary>
		/// Reverses the 1-unit dip and then calls FlyAway; the object is shown 0.1 s in, halfway
		/// through the 0.2 s move.
		/// </summary>
		IEnumerator MoveUp ()
		{
			iTween.MoveBy (this.gameObject, iTween.Hash ("x", 0f,
				"y", 1f, "time", 0.2f,
				"oncomplete", "FlyAway",
				"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.1f);
			bibi.SetActive (true);
		}
		/// <summary>
		/// Clearing isGoal for 1 s lets FixedUpdate bob the marker around the stored rest point,
		/// which the dip and rise have returned it to. Setting the flag again stops the bobbing
		/// before the 40-unit ease-in rise that ends in Complete.
		/// </summary>
		IEnumerator FlyAway ()
		{
			isGoal = false;
			yield return new WaitForSeconds (1.0f);
			isGoal = true;
			iTween.MoveBy (this.gameObject, iTween.Hash ("x", 0f,
				"y", 40f, "time", 2f,
				"oncomplete", "Complete",
				"easetype", iTween.EaseType.easeInCubic));
		}
		/// <summary>
		/// Holds the overlay at full alpha for 1 s, then fades it back to 0 over 0.5 s.
		/// </summary>
		IEnumerator FadeOut ()
		{
			yield return new WaitForSeconds (1.0f);
			iTween.FadeTo (Camera.main.transform.GetChild (3).gameObject, 0f, 0.5f);
		}
}
