/*
 * Sizes this object and its texture tiling from ShipHontai's x. For example, x 115.2 with isNear
 * false gives widthR 0.48, a width of 27.648 and a tiling of 0.48.
 */
using UnityEngine;

public class MiddlegroundRepeat : MonoBehaviour {

	public Transform goal;

	public bool isNear = false;

	public float widthR = 2f;

	public void Awake(){
		goal = GameObject.Find ("ShipHontai").transform;

		if(!isNear) {
			widthR = goal.position.x / 57.6f * 0.24f;
		}else{
			widthR = goal.position.x / 57.6f * 0.95f;
		}

		transform.localScale = new Vector3( widthR * 57.6f, 39.96f, 1);

		GetComponent<Renderer>().material.mainTextureScale = new Vector2 (widthR, 0.99f);

	}

}
