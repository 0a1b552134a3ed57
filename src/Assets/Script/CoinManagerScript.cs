/*
 * Static coin counts for a stage, reset to zero in Awake.
 */
using UnityEngine;

/// <summary>
/// ステージのコインの数（取った数と最大数）
/// </summary>
public class CoinManagerScript : MonoBehaviour {

	public static int coinCount;
	public static int coinMax;

	void Awake () {
		coinCount = 0;
		coinMax = 0;
	}
}
