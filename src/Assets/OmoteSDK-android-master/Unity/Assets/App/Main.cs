/*
 * Draws a test menu of fixed-position buttons, and each click makes one call into the ad and
 * tracking plugin. Ad requests return promises that are kept in a seven-slot array so the delete
 * ads button can remove them later. The other buttons send tracking events, clear stored
 * identifiers or load another scene.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
		/// <summary>
		/// Slots 0 to 6 match the seven ShowAd calls below. They stay null until showAd is pressed,
		/// which is why the removal loop checks each slot for null.
		/// </summary>
		private AdViewPromise[] promise = new AdViewPromise[7];
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	
		void OnGUI ()
		{
			if (GUI.Button (new Rect (10, 20, 600, 100), "sendConversion")) {
					
					string userId = "AZ12345678";
					OmotePlugin.SendConversion (userId);
				}
			
			if (GUI.Button (new Rect (10, 130, 600, 100), "sendSession")) {
					OmotePlugin.SendSession ();
				}
			
			if (GUI.Button (new Rect (10, 240, 600, 100), "sendLtv")) {
					// The three parameters are added first and SendLtv is called after them; keep
					// that order when adding more parameters.
					OmotePlugin.AddParameter ("LTV_PARAM_PRICE", "1000");
					OmotePlugin.AddParameter ("LTV_PARAM_QUANTITY", "3");
					OmotePlugin.AddParameter ("LTV_PARAM_CURRENCY", "USD");
					OmotePlugin.SendLtv (1);
				}
			
			if (GUI.Button (new Rect (10, 350, 600, 100), "sendEvent")) {
					OmotePlugin.SendEvent (12, "Raid boss defeated",  "label_test", "1234",  "item123", "cure water", 123.03, 30, "JPY");
				}
			
			if (GUI.Button (new Rect (10, 460, 600, 100), "showAd")) {
					promise [0]  =  OmotePlugin.ShowAd ("ICON", "TOP_LEFT", 1, 1);
					promise [1] = OmotePlugin.ShowAd ("ICON", "TOP_RIGHT", 1, 1);
					promise [2] = OmotePlugin.ShowAd ("ICON", "BOTTOM_LEFT", 1, 1);
					promise [3] = OmotePlugin.ShowAd ("ICON", "BOTTOM_RIGHT", 1, 1);
					promise [4]  = OmotePlugin.ShowAd("BANNER","TOP",1,1);
					promise [5]  = OmotePlugin.ShowAd("BANNER","BOTTOM",1,1);
					promise [6] = OmotePlugin.ShowAd("POPUP",string.Empty,1,1);
				}
			
			if (GUI.Button (new Rect (650, 100, 300, 100), "delete appViewerId")) {
					OmotePlugin.DeleteAppViewerId();
				}
			
			if (GUI.Button (new Rect (10, 570, 600, 100), "Next Scene")) {
					// Next scene.
					Application.LoadLevel ("next_scene");
				}
			
			if (GUI.Button (new Rect (650, 200, 300, 200), "delete ads")) {
					for(int i = 0;i < 7;i++){
						if(promise[i] != null) promise[i].remove();
					}
				}
			
			if (GUI.Button (new Rect (650, 410, 310, 200), "delete installId")) {
					OmotePlugin.deleteInstallId ();
				}
			
			
		}
}
