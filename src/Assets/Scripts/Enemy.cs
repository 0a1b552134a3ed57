/*
 * Drives a rival runner along a course and marks it at the screen edge when it falls behind.
 * Update fires the action tagged on each child of aIBoxes as this object passes its x, setting
 * EnemyPlayer speed or calling Jump, Slide or Stop. Unless p is 1, child 6 is kept on the left
 * screen edge, faded in while the rival is off screen, and scaled and tinted by how far the player
 * is ahead.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class Enemy : MonoBehaviour {

	int i = 0;
	public int p = 0;
	private float distance = 5.0f;
	public float dashspeed1 = 21f;
	public float dashspeed2 = 17f;
	public Transform aIBoxes;
	private float pdistance;
	private int fadeNum = 0;

	EnemyPlayer playerComp;
	// Use this for initialization

	void Awake(){
		PlayerStatus.value [1] = ActorStatus.RUN;
		playerComp = GetComponent<EnemyPlayer>();
	}

	void Start () {
		if (p == 1) {
			return;
		}
		Physics2D.IgnoreLayerCollision (LayerMask.NameToLayer("Player"),LayerMask.NameToLayer("Enemy"));
		Physics2D.IgnoreLayerCollision (LayerMask.NameToLayer("Enemy"),LayerMask.NameToLayer("Enemy"));
		iTween.FadeTo (transform.GetChild(6).gameObject, 0f, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		//AIThinking
		if (i < aIBoxes.childCount) {
			// At most one box is consumed per frame; inactive boxes are passed without action, so
			// boxes must be ordered by increasing x.
			if (transform.position.x > aIBoxes.GetChild (i).position.x) {
				if(aIBoxes.GetChild (i).gameObject.activeSelf){
					if(aIBoxes.GetChild (i).tag == "Jump"){
						playerComp.Jump();
					}else if(aIBoxes.GetChild (i).tag == "Slide"){
						playerComp.Slide();
					}else if(aIBoxes.GetChild(i).tag == "DoubleJump"){
						StartCoroutine("DoubleJump");
					}else if(aIBoxes.GetChild (i).tag == "Dash"){
						if(SingletonPlayer.self.position.x > transform.position.x + distance){
							playerComp.speed = dashspeed1;
						}else{
							playerComp.speed = dashspeed2;
						}
					}else if(aIBoxes.GetChild(i).tag == "DashEnd"){
						playerComp.speed = playerComp.maxSpeed;
					}else if(aIBoxes.GetChild (i).tag == "Goal"){
						playerComp.speed = 0f;
						playerComp.Stop();
					}
				}
				i++;
			}
		}
		if (p == 1) {
			return;
		}



		// Half the visible width is orthographicSize times the aspect ratio, so x is the left
		// screen edge; y follows the rival but stays at least 3 units inside the top and bottom.
		transform.GetChild (6).position = new Vector3(Camera.main.transform.position.x - Camera.main.orthographicSize*Screen.width/Screen.height,Mathf.Min(Mathf.Max(transform.position.y,Camera.main.transform.position.y - Camera.main.orthographicSize + 3f),Camera.main.transform.position.y + Camera.main.orthographicSize -3f),-1f);

		if(transform.position.x < Camera.main.transform.position.x - Camera.main.orthographicSize*Screen.width/Screen.height){
			// fadeNum records the last fade started, so each fade starts once per change rather
			// than every frame.
			if(fadeNum!=1){
				fadeNum = 1;
				iTween.FadeTo (transform.GetChild(6).gameObject, 1f, 1f);
			}
			transform.GetChild (6).GetChild (0).localRotation = Quaternion.Euler (0, 0, Mathf.Atan2((-transform.position + transform.GetChild(6).position).y,(-transform.position + transform.GetChild(6).position).x) * 180f / Mathf.PI);
		}else{
			if(fadeNum!=2){
				fadeNum = 2;
				iTween.FadeTo (transform.GetChild(6).gameObject, 0f, 0.2f);
			}
		    
		}

		pdistance = SingletonPlayer.self.position.x - transform.position.x;
		pdistance = Mathf.Min (pdistance, 160f);
		
		if (pdistance > 40f) {
			pdistance -= 40f;
			// After removing 40, pdistance runs 0 to 120, scale falls from 1 to 0.5 and the tint
			// goes from yellow to white; a gap of 100 gives 60, scale 0.75, blue 0.5.
			float scale = 0.5f * pdistance / 120f + 1f * (1f - pdistance / 120f);
			float blue = pdistance / 120f;
			transform.GetChild (6).localScale = new Vector3 (scale, scale, 1);
			transform.GetChild (6).GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1, 1, blue);
		}else if(pdistance > 5f){
			pdistance = Mathf.Max (pdistance, 5f);
			pdistance -= 5f;
			// Here pdistance runs 0 to 35, scale falls from 1.25 to 1 and the tint goes from red
			// to yellow; a gap of 22.5 gives 17.5, scale 1.125, red 0.5.
			float scale = 1f * pdistance / 35f + 1.25f * (1f - pdistance / 35f);
			float red = pdistance / 35f;
			transform.GetChild (6).localScale = new Vector3 (scale, scale, 1);
			transform.GetChild (6).GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1, red, 0);
		}
	}

	IEnumerator DoubleJump(){
		playerComp.Jump ();
		yield return new WaitForSeconds (0.5f);
		playerComp.Jump ();
	}


}
