/*
 * A title camera component whose Awake and Update do nothing.
 */
using UnityEngine;

public class TitleCameraController : MonoBehaviour {

	void Awake () {

	}
	
	void Update () {
	}
}
