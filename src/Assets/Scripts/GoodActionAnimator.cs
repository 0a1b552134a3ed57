/*
 * Plays good-action and climb animations frame by frame from sprite lists set in the inspector,
 * moving the object so that each sprite's change of pivot is cancelled out. Each call to
 * MoveByPivot or ClimbByPivot shows frame i, shifts the transform by the pivot difference from the
 * previous frame stored in old, and advances i. Once a list runs out, the last frame is held. The
 * list is chosen from the Player's justCategory and justId, or from the Player's or EnemyPlayer's
 * climbCategory.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoodActionAnimator : MonoBehaviour {

	public List<Sprite> long0, long1, long2, long3, long4, long5, long6, long7, short0, short1, short2, short3, short4, short5, short6, climb0, climb1, climb2;
	public Vector2 old;
	public int i;
	public int length;

	Player player;
	EnemyPlayer enemyPlayer;
	SpriteRenderer sr;
	/// <summary>
	/// False when no Player is attached; the object is then treated as an EnemyPlayer, which only
	/// ClimbByPivot handles.
	/// </summary>
	bool playerFlg = true;
	// Use this for initialization
	void Start () {
		player = GetComponent<Player> ();
		if (player == null) {
			playerFlg = false;
			enemyPlayer = GetComponent<EnemyPlayer> ();
		}
		i = 0;
		// Scaled pivot that the first frame's shift is measured against.
		old = new Vector2 (344.75f, 418f);
		sr = transform.GetChild (5).GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MoveByPivot(){
		if (!playerFlg) {
			return;
		}
		// The first frame switches off the player's good-action collider.
		if (i == 0) {
			player.GAColliderObject.SetActive (false);
		}
		// Only categories 0 and 2 have lists; if the category or id matches none, long0's first
		// sprite is shown.
		Sprite origin = long0 [0];
		if (player.justCategory == 0) {
			if (player.justId == 0) {
				// Clamping holds the last frame when there are more calls than sprites; each list
				// needs at least one sprite.
				if (i > long0.Count - 1) {
					i = long0.Count - 1;
				}
				origin = long0 [i];
			}else if (player.justId == 1) {
				if (i > long1.Count - 1) {
					i = long1.Count - 1;
				}
				origin = long1 [i];
			}else if (player.justId == 2) {
				if (i > long2.Count - 1) {
					i = long2.Count - 1;
				}
				origin = long2 [i];
			}else if (player.justId == 3) {
				if (i > long3.Count - 1) {
					i = long3.Count - 1;
				}
				origin = long3 [i];
			}else if (player.justId == 4) {
				if (i > long4.Count - 1) {
					i = long4.Count - 1;
				}
				origin = long4 [i];
			}else if (player.justId == 5) {
				if (i > long5.Count - 1) {
					i = long5.Count - 1;
				}
				origin = long5 [i];
			}else if (player.justId == 6) {
				if (i > long6.Count - 1) {
					i = long6.Count - 1;
				}
				origin = long6 [i];
			}else if (player.justId == 7) {
				if (i > long7.Count - 1) {
					i = long7.Count - 1;
				}
				origin = long7 [i];
			}
		}else if (player.justCategory == 2) {
			if (player.justId == 0) {
				if (i > short0.Count - 1) {
					i = short0.Count - 1;
				}
				origin = short0 [i];
			}else if (player.justId == 1) {
				if (i > short1.Count - 1) {
					i = short1.Count - 1;
				}
				origin = short1 [i];
			}else if (player.justId == 2) {
				if (i > short2.Count - 1) {
					i = short2.Count - 1;
				}
				origin = short2 [i];
			}else if (player.justId == 3) {
				if (i > short3.Count - 1) {
					i = short3.Count - 1;
				}
				origin = short3 [i];
			}else if (player.justId == 4) {
				if (i > short4.Count - 1) {
					i = short4.Count - 1;
				}
				origin = short4 [i];
			}else if (player.justId == 5) {
				if (i > short5.Count - 1) {
					i = short5.Count - 1;
				}
				origin = short5 [i];
			}else if (player.justId == 6) {
				if (i > short6.Count - 1) {
					i = short6.Count - 1;
				}
				origin = short6 [i];
			}
		}
		sr.sprite = origin;
		// Example: with old = (344.75, 418) and a pivot of (100, 120), the scaled pivot is
		// (333.33, 400), so the object moves by (−11.42, −18) / 100 = (−0.114, −0.18).
		transform.position += (Vector3)(origin.pivot * 3.33333f - old) / 100.0f;
		old = origin.pivot * 3.33333f;
		i++;
	}

	public void ClimbByPivot(){
		if (playerFlg) {
			if (player.climbCategory == 1) {
				sr.sprite = climb1 [i];
				transform.position += (Vector3)(climb1 [i].pivot * 3.3333f - old) / 100.0f;
				old = climb1 [i].pivot * 3.3333f;
			} else if (player.climbCategory == 0) {
				sr.sprite = climb0 [i];
				transform.position += (Vector3)(climb0 [i].pivot * 3.3333f - old) / 100.0f;
				old = climb0 [i].pivot * 3.3333f;
			}
			// Here i is clamped after the increment, so the index used above is valid only if i
			// was in range on entry. A climbCategory other than 0 or 1 advances i without changing
			// the sprite.
			i++;
			List<Sprite> climb = player.climbCategory == 1 ? climb1 : climb0;
			if (i > climb.Count - 1) {
				i = climb.Count - 1;
			}
		} else {
			if (enemyPlayer.climbCategory == 1) {
				sr.sprite = climb1 [i];
				transform.position += (Vector3)(climb1 [i].pivot * 3.3333f - old) / 100.0f;
				old = climb1 [i].pivot * 3.3333f;
			} else if (enemyPlayer.climbCategory == 0) {
				sr.sprite = climb0 [i];
				transform.position += (Vector3)(climb0 [i].pivot * 3.3333f - old) / 100.0f;
				old = climb0 [i].pivot * 3.3333f;
			}
			i++;
			List<Sprite> climb = enemyPlayer.climbCategory == 1 ? climb1 : climb0;
			if (i > climb.Count - 1) {
				i = climb.Count - 1;
			}
		}
	}
}
