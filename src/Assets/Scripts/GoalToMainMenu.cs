using UnityEngine;

public class GoalToMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clicking tries sign-up, then returns to the main menu.
	/// </summary>
	void OnMouseDown(){
		SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp ();
		Application.LoadLevel ("MainMenuScene");
	}
}
