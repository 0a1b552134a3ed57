using UnityEngine;

public class OhashiRepeat : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// One texture repeat per 9.68 world units of width. A lossy x scale of 19.36 tiles it
		// twice.
		GetComponent<Renderer>().material.mainTextureScale = new Vector2 ( transform.lossyScale.x / 9.68f, 1f );

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
