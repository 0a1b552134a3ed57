using UnityEngine;

public class TargetManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnButtonClick()
	{
		// Every direct child needs a WireTarget, or this loop throws.
		for(int i = 0;i < transform.childCount; ++i){
			transform.GetChild (i).GetComponent<WireTarget> ().OnMouseDown ();
		}
	}
}
