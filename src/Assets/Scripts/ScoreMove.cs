using UnityEngine;

public class ScoreMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
				// Placed 2.56 left of the camera center and 1.28 below the top edge, since
				// orthographicSize is half the view height. It is then parented so it follows the
				// camera.
				transform.position = new Vector3 (Camera.main.transform.position.x - 2.56f, Camera.main.transform.position.y + Camera.main.orthographicSize - 1.28f, -5f);
				transform.parent = Camera.main.transform;
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
