using UnityEngine;

public class EndingMessage : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Drops each child 3 units with a bounce while fading it to full alpha.
	/// </summary>
	public void Play()
	{
		for(int i=0;i<transform.childCount;i++)
		{
			// Each child waits between 0 and 0.5 s. Move and fade share the delay, so each child
			// fades while falling.
			float delay = Random.value/2f;
			iTween.MoveBy(transform.GetChild(i).gameObject, iTween.Hash("y",-3f, "time", 0.8f, "easetype", iTween.EaseType.easeOutBounce,"delay",delay));
			iTween.FadeTo(transform.GetChild(i).gameObject, iTween.Hash("alpha",1f,"time",0.8f,"delay",delay));
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
