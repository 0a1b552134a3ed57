using UnityEngine;
using AssemblyCSharp;

public class Goaljudge : MonoBehaviour {

	private bool goal;

	public static Transform instance;

	void Awake(){
		instance = transform;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering sets the global goal flag, without checking tags.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll){
		PlayerStatus.isGoal = true;
	}
}
