/*
 * Start runs as a coroutine that waits one frame at a time until a saved user id exists, then
 * sends a conversion with that id and a session. It then waits for an install id before requesting
 * ads: a popup and a top banner on the title scene, and only the banner elsewhere. The ad promises
 * go into a five-slot array, and OnDestroy removes every slot that was filled.
 */
using UnityEngine;
using System.Collections;

public class OmoteCanvas : MonoBehaviour
{
	private const string ZUCKS_MEDIA_ID = "YOUR_ZUCKS_MEDIA_ID";
	private AdViewPromise[] promise = new AdViewPromise[5];

		void Awake(){

		}

		// Use this for initialization
		IEnumerator Start ()
		{

				while(string.IsNullOrEmpty(Garvevik.SaveDataManager.user_id))
				{
						yield return null;
				}

						string userId = Garvevik.SaveDataManager.user_id;
						OmotePlugin.SendConversion (userId);
						OmotePlugin.SendSession ();


				//インストールIDが取れるまで待つ
				while(string.IsNullOrEmpty(OmotePlugin.getInstallIdLocal())){
						yield return null;
				}
				
				if (Application.loadedLevelName == "TitleScene") {
						
						promise [0] = OmotePlugin.ShowAdAutoSize ("POPUP", string.Empty, 1, 1);
						promise [3] = OmotePlugin.ShowAdAutoSize ("BANNER", "TOP", 3, 1);
				} else {
						promise [3] = OmotePlugin.ShowAdAutoSize ("BANNER", "TOP", 3, 1);

				}


		}
	void OnDestroy(){
		for(int i = 0; i < 5; i++){
			if (promise [i] != null) {
				promise[i].remove();
			}
		}
	}

}
