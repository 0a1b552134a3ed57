using UnityEngine;

public class NumberController : MonoBehaviour {
	
	public System.Collections.Generic.List<Sprite> numbers;
	
	private int _value;
	
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.mainTextureScale = new Vector2(0.1f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){

	}

	public int num{
		get{
			return _value;
		}
		set{
			_value = value;
			// Only the last digit is shown: 47 shows numbers[7]. The list needs ten sprites, and a
			// negative value would give a negative index.
			GetComponent<SpriteRenderer>().sprite = numbers[value % 10];
		}
	}
}
