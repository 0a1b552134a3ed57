using UnityEngine;

public class DebugObj : MonoBehaviour {

	/// <summary>
	/// Hidden as soon as it loads. It stays off unless something else activates it.
	/// </summary>
	void Awake(){
		this.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
