using UnityEngine;

public class KamcordTest : MonoBehaviour {

		// Use this for initialization
		void Start () {

		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		/// <summary>
		/// Sound is muted while recording, and Off restores full volume.
		/// </summary>
		public void On () {
				
		Garvevik.LobiManager.Rec();
		Garvevik.LobiManager.isRec=true;
				AudioListener.volume = 0.0f;
		
		}
		
		public void Off () {
		
		Garvevik.LobiManager.Stop();
		Garvevik.LobiManager.isRec=false;
		Garvevik.LobiManager.ShowView("test","test",0,string.Empty,null);
				AudioListener.volume = 1.0f;
		}
		
}
