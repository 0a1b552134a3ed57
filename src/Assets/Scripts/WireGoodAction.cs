/*
 * Tracks whether an object tagged Player is inside this trigger. Judge then destroys this object
 * if it is; otherwise it makes the player's first child's box collider solid and restores the
 * player's gravity from Player.gravityScale.
 */
using UnityEngine;

public class WireGoodAction : MonoBehaviour {

    [SerializeField]
    private bool isGood;

    public Transform player;

	// Use this for initialization
	void Start () {
    }
	
	void OnTriggerEnter2D (Collider2D other) {
        if (other.gameObject.tag == "Player")
            isGood = true;
    }
    void OnTriggerExit2D( Collider2D other)
    {
        if (other.gameObject.tag == "Player")
            isGood = false;
    }
   
    public void Judge()
    {
        if (isGood)
            Destroy(this.gameObject);
        else
        {
            player.GetChild(0).GetComponent<BoxCollider2D>().isTrigger = false;
            player.GetComponent<Rigidbody2D>().gravityScale = player.GetComponent<Player>().gravityScale;
        }
    }

    void Update() {
        
    }
}
