using UnityEngine;

public class OpCamera : MonoBehaviour {

	float y = 1f;

	// Use this for initialization
	void Start () {

		// y is extra height in world units (pixels/100, measured at a 2048-wide reference) for
		// screens wider than 2048×1152 plus the ad height. Taller screens clamp it to 0. At
		// 2048×1152 with no ad, y = 0 and the size is 5.76.
		y = ( - ( Screen.height * 2048f / Screen.width - 1152f  ) + (float)OmotePlugin.getAdHeight() / (float)Screen.width * 2048f ) / 100f;
		y = Mathf.Max( 0, y );
		Camera.main.orthographicSize = (float)2048 / Screen.width * Screen.height / 200f + y;
		Camera.main.transform.position = new Vector3( 0, y / 2f, -10);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
