using UnityEngine;

/// <summary>
/// Only empty Start and Update are shown, so attaching this has no effect.
/// </summary>
public class TitleOption : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
