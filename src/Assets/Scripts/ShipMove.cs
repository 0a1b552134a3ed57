using UnityEngine;
using UnityEngine.SceneManagement;

public class ShipMove : MonoBehaviour
{
	float theta;
	public Transform transform;
	public Transform wingTransform;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The angle advances a quarter turn per second, so a full bob takes four seconds. The
		// modulo keeps theta within 0 to 2π.
		theta += Time.deltaTime * Mathf.PI / 2;
		
		theta %= Mathf.PI * 2;
		
		transform.position = new Vector2 (7.5f, 3.230f + Mathf.Sin (theta));
		
		wingTransform.eulerAngles = new Vector3 (0, 0, Mathf.Sin (theta) * 20);
	}
}
