/*
 * Places the object near the camera view's top-left at z -5, then parents it to the main camera to
 * follow it.
 */
using UnityEngine;

public class GAmove : MonoBehaviour
{
	void Start ()
	{
		transform.position = new Vector3 (Camera.main.transform.position.x - Camera.main.orthographicSize * Screen.width / Screen.height + 1.77f, Camera.main.transform.position.y + Camera.main.orthographicSize - 1.28f - 2, -5);
		transform.parent = Camera.main.transform;
	}

	void Update ()
	{
	}
}
