/*
 * Sets the camera's orthographic size from the height/width ratio, for example 1920×1080 gives
 * 5.76, and scales this object when the ratio exceeds 0.75.
 */
using UnityEngine;

public class EtoE : MonoBehaviour
{
	void Awake ()
	{
		float gabairatiorato = (float)Screen.height / (float)Screen.width;
		float endpoint = 2048 * gabairatiorato / 100 / 2;
		Camera.main.orthographicSize = endpoint;
		if (gabairatiorato > 0.75f) {
			transform.localScale = new Vector3 (gabairatiorato / 3 * 4 * transform.localScale.x, gabairatiorato / 3 * 4 * transform.localScale.y, 1);
		}
	}
}
