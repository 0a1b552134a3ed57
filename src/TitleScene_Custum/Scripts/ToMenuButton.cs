/*
 * A button handler that tries a pending sign-up, then loads the stage select scene.
 */
using UnityEngine;

public class ToMenuButton : MonoBehaviour {

	public void SceneLoad(){
		ThiefManager.Instance.TrySignUp ();
		Application.LoadLevel("StgSelectScene");
	}
}
