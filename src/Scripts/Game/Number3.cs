using UnityEngine;

/// <summary>
/// Set1/Set2/Set3 pick entries 0/1/2, so the list needs at least three sprites.
/// </summary>
public class Number3 : MonoBehaviour {

	public System.Collections.Generic.List<Sprite> number;
	
	// Use this for initialization
	void Start () {
	
	}

	public void Set2(){
		GetComponent<SpriteRenderer>().sprite = number[1];
	}
	public void Set1(){
		GetComponent<SpriteRenderer>().sprite = number[0];
	}
	public void Set3(){
		GetComponent<SpriteRenderer>().sprite = number[2];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
