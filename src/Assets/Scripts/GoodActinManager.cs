using UnityEngine;

public class GoodActinManager : MonoBehaviour {
	private static int _score = 0;
	/// <summary>
	/// The good action.
	/// The number of secret good action the player succeded.
	/// </summary>
	/// <value>The score.</value>
	public static int gaCount {
		get{ return _score; }
		set {
			// Writes that arrive before Awake, or without display digits, are dropped silently.
			if (!hasStart || num1 == null) {
				return;
			}
			// The count never exceeds gaMax, so gaMax must be set first.
			value = Mathf.Min (gaMax, value);
			num1.num = value;
			// The second display gets the tens, e.g. 23 gives 2.
			num2.num = value / 10;
			_score = value;
		}
	}


	private static int _gam;
	/// <summary>
	/// The max good action.
	/// The number of secret good actions in game total.
	/// </summary>
	/// <value>The gam.</value>
	public static int gaMax {
		get{ return _gam; }
		set {
			if (!hasStart || num3 == null) {
				return;
			}
			num3.num = value;
			num4.num = value / 10;
			_gam = value;
		}
	}

	private static Transform trans;
	private static NumberController num1;
	private static NumberController num2;
	private static NumberController num3;
	private static NumberController num4;
	private static bool hasStart;
	void Start () {
	
	}
	void Awake () {
		// Awake resets both counts on every scene load, so nothing carries between stages.
		_score = 0;
		trans = transform;
		_gam = 0;
		num1 = trans.GetChild(1).GetComponent<NumberController> ();
		num2 = trans.GetChild(0).GetComponent<NumberController> ();
		num3 = trans.GetChild(3).GetComponent<NumberController> ();
		num4 = trans.GetChild(2).GetComponent<NumberController> ();
		hasStart = true;
	}
	void OnLevelWasLoaded () {
		
	}
}
