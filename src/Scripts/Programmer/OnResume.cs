using UnityEngine;

public class OnResume : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// pause is false when the app comes back to the foreground. Only then is the session sent.
	/// </summary>
	void OnApplicationPause(bool pause) {
		
		if(pause == false)
		{
			//アプリがバックグラウンドから復帰したら呼ばれる
			
			OmotePlugin.SendSession();	
		}
		
	}
}
