/*
 * Loads, after ThiefManager.TrySignUp, the scene named loadSceneName plus "Scene", so "Stage11"
 * opens "Stage11Scene".
 */
using UnityEngine;

public class LoadSceneName : MonoBehaviour {

	public string loadSceneName = string.Empty;

	void Start () {
	
	}

	void Update () {
	
	}

	public void SceneLoading() {

			SingletonMonoBehaviour<ThiefManager>.Instance.TrySignUp();
			Application.LoadLevel (loadSceneName + "Scene");

	}
}
