using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ResultDebug : MonoBehaviour {
		public Text TotalScoreText;
		public Text ClearCountText;

	// Use this for initialization
	void Start () {
		// Both labels are rebuilt from the saved values on every Start.
		TotalScoreText.text = "TotalScore: ";
		ClearCountText.text = "ClearCount: ";
		TotalScoreText.text += MyDataManager.TOTAL_SCORE_SUM.ToString ();
		ClearCountText.text += MyDataManager.CLEAR_COUNT.ToString ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
