using UnityEngine;
using UnityEngine.UI;
using Garvevik;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no behavior; Start and Update are left empty.
/// </summary>
public class PausePage : MonoBehaviour
{
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
