/*
 * Shows a stage number and a mini-stage number by swapping the sprites on two child renderers,
 * using each number directly as an index into numberSprite.
 */
using UnityEngine;

public class PopUpStageName : MonoBehaviour {

	public Sprite[] numberSprite;

	public void setStageName(int stageNum,int miniStageNum){
		transform.GetComponentsInChildren<SpriteRenderer>()[1].sprite=numberSprite[stageNum];
		transform.GetComponentsInChildren<SpriteRenderer>()[3].sprite=numberSprite[miniStageNum];
	}
}
