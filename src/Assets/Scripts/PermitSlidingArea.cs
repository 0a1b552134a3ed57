/*
 * Clears the prohibitSliding flag on the Player-tagged collider's parent Player, or otherwise on
 * its EnemyPlayer, when it enters or leaves this trigger.
 */
using UnityEngine;

public class PermitSlidingArea : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player") {
			Player player = other.GetComponentInParent<Player> ();
			if (player != null) {
				player.prohibitSliding = false;
			} else {
				// With no Player in the parents, the collider is expected to have an EnemyPlayer.
				other.GetComponentInParent<EnemyPlayer> ().prohibitSliding = false;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		// Exit also sets the flag to false, so this area never sets it to true.
		if (other.gameObject.tag == "Player") {
			Player player = other.GetComponentInParent<Player> ();
			if (player != null) {
				player.prohibitSliding = false;
			} else {
				other.GetComponentInParent<EnemyPlayer> ().prohibitSliding = false;
			}
		}
	}
}
