/*
 * Passes through TreasureHouseScript's static name and condition arrays, so the result screen uses
 * the treasure house's lists.
 */
using UnityEngine;

/// <summary>
/// リザルトで出す秘宝の名前と入手条件（宝物庫と同じリスト）
/// </summary>
public class ClearManagerScript : MonoBehaviour
{
	public string[] Treasures {
		get { return TreasureHouseScript.TreasureName; }
	}

	public string[] TreasureConditionArray {
		get { return TreasureHouseScript.TreasureConditionArray; }
	}
}
