using UnityEngine;
using System.Collections;



public class SerchLightMove : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		// Turns to a random angle in [-45, 45) degrees.
		iTween.RotateTo(gameObject, iTween.Hash ("z", Random.value * 90 - 45, "time", 1f, "oncomplete", "Next"));				//z軸回転
		
	}

	IEnumerator Next () 
	{
		// Each turn ends in Next, which waits 0.1 to 0.6 s and starts another turn, so the sweep
		// never stops.
		yield return new WaitForSeconds(Random.value * 0.5f + 0.1f);							//コルーチンで待機させる
		iTween.RotateTo(gameObject, iTween.Hash ("z", Random.value * 90 - 45, "time", 2f, "oncomplete", "Next",  "easetype", iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () {
	
	
	}
}
