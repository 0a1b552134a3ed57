/*
 * Calls Set3 on its Number3 component at start and then hides itself. While active it keeps itself
 * offset by 9 on z from the main camera.
 */
using UnityEngine;

/// <summary>
/// clear子オブジェクト用
/// </summary>
public class PutCenter : MonoBehaviour {

	void Start () {
		GetComponent<Number3>().Set3();
		gameObject.SetActive(false);	//非表示
	}
	
	void Update () {
		transform.position = Camera.main.transform.position + new Vector3(0, 0f, 9);	//カメラ位置に移動(すでに親子付けしてあるので9のみ設定)
	}
}
