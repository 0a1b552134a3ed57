using UnityEngine;

public class GoundRepeat : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Texture repeats follow world scale; an x scale of 19.36 tiles twice horizontally.
		GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (transform.lossyScale.x/9.68f, transform.lossyScale.y/33.56f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
