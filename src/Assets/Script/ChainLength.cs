/*
 * Setting length scales the object to -length in x, centers it at 2.1 + length/2, and repeats the
 * texture length/0.63 times.
 */
using UnityEngine;

public class ChainLength : MonoBehaviour {
	
	private float _length;
	public float length{
		get{
			return _length;
		}
		set{
			_length = value;
			transform.localScale=new Vector3(-value, 0.36f, 1);
			transform.localPosition=new Vector3(2.1f+value/2f, 0f, -0.1f);
			GetComponent<Renderer>().material.mainTextureScale = new Vector2(value/0.63f, 1f);
		}
	}
	
	void Start () {}
	
	void FixedUpdate () {}
}
