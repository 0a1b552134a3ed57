using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageClear : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
        // A fade to alpha 0 taking zero time, so the object starts out invisible.
        iTween.FadeTo(this.gameObject, 0.0f, 0);
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{

	}
}
