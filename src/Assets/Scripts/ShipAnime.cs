/*
 * Start rolls the object to 30 degrees and starts an endless iTween ping-pong of the root object's
 * local y toward 3 over 3 seconds. Each physics step negates the z angle, so the tilt flips sides
 * every step.
 */
using UnityEngine;

public class ShipAnime : MonoBehaviour
{
	private GameObject parent;

	// Use this for initialization
	void Start()
	{
		this.transform.localEulerAngles = new Vector3 (this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, 30.0f);
		iTween.MoveTo(this.transform.root.gameObject, iTween.Hash("y", 3.0,"time", 3.0f,"islocal", true, "looptype", iTween.LoopType.pingPong));
	}

	void FixedUpdate()
	{
		this.transform.localEulerAngles = new Vector3 (this.transform.localEulerAngles.x, this.transform.localEulerAngles.y, this.transform.localEulerAngles.z * -1);
	}
}
