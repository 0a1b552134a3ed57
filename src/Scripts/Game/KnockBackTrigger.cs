/*
 * Sets inKnockBackTrigger on the Player, or else on the EnemyPlayer, while a Player-tagged
 * collider overlaps this trigger, and clears it when that collider leaves.
 */
using UnityEngine;

public class KnockBackTrigger : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	public void PlayerKnockBack( Player player ){
		ClimbTrigger.ResetPlayerIn();
		player.inKnockBackTrigger = true;
		
	}

	/// <summary>
	/// Runs on every physics step during overlap, so the flag is set again each step, and for a
	/// Player ClimbTrigger.ResetPlayerIn is called each step too.
	/// </summary>
	void OnTriggerStay2D( Collider2D other ){
		//プレイヤー専用
		if( other.gameObject.tag=="Player" ){
			Player player = other.GetComponentInParent<Player>();
			if( player != null ){
				//ここにプレイヤーの処理
				PlayerKnockBack( player );
			}else{
				EnemyPlayer enemy = other.GetComponentInParent<EnemyPlayer>();
				enemy.inKnockBackTrigger = true;
			}
		}
	}

	
	void OnTriggerExit2D( Collider2D other ){
		//プレイヤー専用
		if( other.gameObject.tag=="Player" ){
			Player player = other.GetComponentInParent<Player>();
			if( player != null ){
				//ここにプレイヤーの処理
				player.inKnockBackTrigger = false;
			}else{
				EnemyPlayer enemy = other.GetComponentInParent<EnemyPlayer>();
				enemy.inKnockBackTrigger = false;
			}
		}
	}
}
