/*
 * Arms a wire target while the player's collider is inside this trigger. On entry it enables the
 * parent WireTarget, sets the player's wirePhase to 1 and turns on the TapButton at the parent's
 * child 1, child 1; on exit it undoes all three.
 */
using UnityEngine;

public class TargetTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D( Collider2D other ) 
	{
		if(other.gameObject.tag == "Player")
		{
			Player player = other.GetComponentInParent<Player>();
			// A collider tagged Player with no Player component in its parents is ignored.
			if(player == null)
				return;
			transform.parent.GetComponent<WireTarget>().enable = true;
			player.playerStatus.wirePhase = 1;
			transform.parent.GetChild(1).GetChild(1).GetComponent<TapButton>().TurnOn();
		}
	}
	
	void OnTriggerExit2D( Collider2D other ) 
	{
		if(other.gameObject.tag == "Player")
		{
			Player player = other.GetComponentInParent<Player>();
			if(player == null)
				return;
			transform.parent.GetComponent<WireTarget>().enable = false;
			player.playerStatus.wirePhase = 0;
			transform.parent.GetChild(1).GetChild(1).GetComponent<TapButton>().TurnOff();
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
