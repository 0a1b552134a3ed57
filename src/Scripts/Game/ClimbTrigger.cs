/*
 * Trigger on a step: when an object tagged Player enters, it hands this step's category and
 * position to the Player found up its parents, or else to an EnemyPlayer, and leaving clears that
 * object's in-trigger flag. The static playerIn follows only the player and is shared by every
 * trigger, so leaving any one clears it.
 */
using UnityEngine;

/// <summary>
/// 段差に置くトリガー. 中に入ったプレイヤーに登る段の種類と位置を渡す.
/// </summary>
public class ClimbTrigger : MonoBehaviour {

	//0:大きな段 1:小さな段
	public int climbCategory;

	//プレイヤーが段差のトリガーの中にいるかどうか
	public static bool playerIn = false;

	public static void ResetPlayerIn(){
		playerIn = false;
	}

	void OnTriggerEnter2D( Collider2D other ){
		if( other.gameObject.tag=="Player" ){
			Player player = other.GetComponentInParent<Player>();
			if( player != null ){
				playerIn = true;
				player.inClimbingTrigger = true;
				player.climbCategory = climbCategory;
				player.climbPosition = transform.position;
			}else{
				EnemyPlayer enemy = other.GetComponentInParent<EnemyPlayer>();
				enemy.inClimbingTrigger = true;
				enemy.climbCategory = climbCategory;
				enemy.climbPosition = transform.position;
			}
		}
	}

	void OnTriggerExit2D( Collider2D other ){
		if( other.gameObject.tag=="Player" ){
			Player player = other.GetComponentInParent<Player>();
			if( player != null ){
				playerIn = false;
				player.inClimbingTrigger = false;
			}else{
				EnemyPlayer enemy = other.GetComponentInParent<EnemyPlayer>();
				enemy.inClimbingTrigger = false;
			}
		}
	}
}
