using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a Text set in the inspector. Start and Update do nothing.
/// </summary>
public class StageInfo : MonoBehaviour
{
	public Text StageInfoText;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
