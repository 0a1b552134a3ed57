/*
 * A trigger area that blocks sliding for the first player and the first enemy player to enter it.
 * OnTriggerEnter2D records each entry and sets the block, and Update checks every frame whether
 * that object's x position has passed the area's own x. Once it has, Update lifts the block and
 * drops the reference.
 */
using UnityEngine;

public class ProhibitSlidingArea : MonoBehaviour {
	//すでにこのエリアにいるかどうか判別する用
	bool viviIn;
	bool justyIn;

	//エリア中にいるオブジェクト
	GameObject viviObj;
	Player player;

	GameObject justyObj;
	EnemyPlayer enemyPlayer;


	//・エリア中にいるオブジェクトをコードで確認
	//・エリアの中心より前に出たらスライディングを可能にする

	void Start () {
		// Both flags start true and are only ever set to false, so each kind of actor is caught
		// once per area.
		viviIn=true;
		justyIn=true;

	}

	void Update () {
		if(viviObj!=null){
			if(viviObj.transform.position.x > transform.position.x){
				player.prohibitSliding = false;
				viviObj = null;
			}
		}
		if(justyObj!=null){
			if(justyObj.transform.position.x > transform.position.x){
				enemyPlayer.prohibitSliding = false;
				justyObj = null;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		//プレイヤーが入ったら
		if (other.gameObject.tag == "Player") {
			Player p = other.GetComponentInParent<Player>();
			if (p!=null&&viviIn) {
				player = p;
				viviIn = false;
				player.prohibitSliding = true;
				viviObj= other.transform.parent.gameObject;
			} else if(justyIn){
				//プレイヤー取得
				enemyPlayer = other.GetComponentInParent<EnemyPlayer>();
				//とれてなかったら
				if (enemyPlayer == null) {
					//自分から持ってくる
					enemyPlayer = GetComponent<EnemyPlayer>();
				}
				//それでもとってこれなかった場合はエネミー無いってこと
				if (enemyPlayer != null) {
					
					justyIn = false;
					enemyPlayer.prohibitSliding = true;
					justyObj= other.transform.parent.gameObject;
				}
			}
		}
	}

}
