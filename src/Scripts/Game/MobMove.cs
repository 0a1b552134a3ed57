using UnityEngine;

public class MobMove : MonoBehaviour {

	public float speed = 10f;

	Rigidbody2D rigid2d;

	// Use this for initialization
	void Start () {

		rigid2d = GetComponent<Rigidbody2D>();
	
	}

	void FixedUpdate(){


		// Stays put until it is left of the camera's right edge (orthographic size × aspect).
		// Example: size 5 at 16:9 puts the edge 8.89 units right of camera x.
		if( Camera.main.transform.position.x + Camera.main.orthographicSize * Screen.width / Screen.height > this.transform.position.x ){
			rigid2d.velocity = new Vector2( - speed, rigid2d.velocity.y );
		}


	}

	// Update is called once per frame
	void Update () {

	
	}
}
