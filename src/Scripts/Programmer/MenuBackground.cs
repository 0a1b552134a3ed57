using UnityEngine;

public class MenuBackground : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Circles the origin with radius 1/400 = 0.0025 units, one lap about every 25 s (8π).
		// Position is overwritten every frame, including z = 0.
		transform.position = new Vector3(Mathf.Cos(Time.time / 4) / 400, Mathf.Sin(Time.time / 4) / 400, 0);

	}
}
