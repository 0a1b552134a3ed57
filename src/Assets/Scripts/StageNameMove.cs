/*
 * Start places this object once, 2.56 left of the camera centre, 3.28 below the top edge of the
 * view, at z -5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageNameMove : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		transform.position = new Vector3(Camera.main.transform.position.x - 2.56f
		                                 ,Camera.main.transform.position.y + Camera.main.orthographicSize - 1.28f - 2.0f
		                                 ,-5.0f);
	}
}
