/*
 * Marks a good-action zone: the first collider tagged PlayerGA with a Player copies this zone's
 * category, id and score flag onto that Player. Leaving the zone clears inJustTrigger.
 */
using UnityEngine;

public class JustTrigger : MonoBehaviour {

	public int category;
	public int justId;
	public bool hasScore;
	public bool playerflg;
	public bool enemyflg;

	// Use this for initialization
	void Awake () {
		GetComponent<BoxCollider2D> ().size = new Vector2 (5, 2.32f);
	}

	void Start () {
		if (hasScore) {
			// Counted only if GoodActinManager's Awake has already run, because its setter ignores
			// earlier writes.
			GoodActinManager.gaMax++;
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "PlayerGA") {
			Player p = other.GetComponentInParent<Player> ();
			if (p != null&&!playerflg) {
				playerflg = true;
				p.inJustTrigger = true;
				p.hasScore = hasScore;
                p.justCategory = category;
				p.justId = justId;
				p.triggerTarget = gameObject;
            }
		}
	}
	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "PlayerGA") {
            other.GetComponentInParent<Player>().inJustTrigger = false;
		}
	}

	public void Animate(){
		iTween.FadeTo (gameObject, 0, 1f);
	}
}
