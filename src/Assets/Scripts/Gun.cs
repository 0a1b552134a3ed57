/*
 * Drives the player's grappling wire on each physics step, based on the shared player state in
 * PlayerStatus.value[0]. Shoot stores the target and enters WIRE_STRETCH, and Stretch grows the
 * chain until it reaches the target, then switches to HUNG. Hung swings and resizes the rope until
 * the angle passes jumpTheta, which launches a DOUBLE_JUMP. Shorten reels the chain in during RUN
 * or DOUBLE_JUMP and releases the wire below zero; the head (child 1) sits 2.7 units beyond
 * chainlength.
 */
using UnityEngine;
using AssemblyCSharp;

public class Gun : MonoBehaviour {

	public GameObject chain;
	Transform hook;
	public float radius;
	Player player;
	BoxCollider2D col2d;
	Rigidbody2D rigid2d;
	public float jumpTheta;
	public float speed = 0.2f;
	public ChainLength chainlength;
	public SpriteRenderer HookSR;
	public SpriteRenderer PrimarySR;

	// Use this for initialization
	void Start () {
		chainlength.length = 0.0f;
		HookSR.enabled = false;
		PrimarySR.enabled = false;
		player = transform.parent.GetComponent<Player> ();
		col2d = transform.parent.GetChild (0).GetComponent<BoxCollider2D> ();
		rigid2d = transform.parent.GetComponent<Rigidbody2D>();
	}

	void FixedUpdate(){
		if (PlayerStatus.value[0] == ActorStatus.WIRE_STRETCH) {
			Stretch ();
		} else if (PlayerStatus.value[0] == ActorStatus.HUNG) {
			Hung ();
		} else if (PlayerStatus.value[0] == ActorStatus.RUN ||
			PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP) {
			Shorten ();
		}
		// Being caught by a Mob clears the chain whatever the player state.
		if (Mob.isCaught && chainlength.length != 0.0f) {
			chainlength.length = 0.0f;
			HookSR.enabled = false;
		}
	}

	public void Shoot(Transform trans){
		// Shooting is ignored while sliding, in a long just move, climbing or caught.
		if (PlayerStatus.value[0] == ActorStatus.SLIDE ||
			PlayerStatus.value[0] == ActorStatus.LONG_JUST ||
			PlayerStatus.value[0] == ActorStatus.CLIMB||
			player.isCaught) {
			return;
		}

		SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (13);
		hook = trans;
		PlayerStatus.value[0] = ActorStatus.WIRE_STRETCH;
		PrimarySR.enabled = true;
		HookSR.enabled = true;
		SingletonPlayer.SetWire (true);
	}

	public void SetRadius(float rad){
		radius = rad;
	}

	public void SetJumpTheta(float jumpt){
		// Stored 90 degrees above the given angle, on the same scale as the swing angle compared
		// in Hung.
		jumpTheta = jumpt + 90;
	}

	public void SetJumpSpeed(float jumps){
		player.playerStatus.jumpSpeed = jumps;
	}

	void Hung(){
		if (player.isCaught) {
			PrimarySR.enabled = false;
			HookSR.enabled = false;
			return;
		}
		transform.eulerAngles = new Vector3 (0, 0, 
			(player.playerStatus.theta * 180.0f / Mathf.PI));
	
		// Once the swing passes jumpTheta, the player is placed on the circle at jumpTheta plus a
		// fixed offset. It is then given jumpSpeed along (sin, −cos), perpendicular to the rope,
		// with gravity restored.
		if ((player.playerStatus.theta * 180.0f / Mathf.PI) > jumpTheta) {
			PlayerStatus.value[0] = ActorStatus.DOUBLE_JUMP;
			SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (11);
			transform.parent.position = new Vector3 (
				player.playerStatus.hook.position.x - 
				player.playerStatus.radius * Mathf.Cos (jumpTheta / 180.0f * Mathf.PI) + 0.5f,
				player.playerStatus.hook.position.y -
				player.playerStatus.radius * Mathf.Sin (jumpTheta / 180.0f * Mathf.PI) + 0.66f,
				-1);
			rigid2d.velocity = new Vector2 (player.playerStatus.jumpSpeed * 
				Mathf.Sin (jumpTheta / 180.0f * Mathf.PI),
				-player.playerStatus.jumpSpeed * 
				Mathf.Cos (jumpTheta / 180.0f * Mathf.PI));
			rigid2d.gravityScale = GetComponentInParent<Player>().gravityScale;
		}

		// Moves the radius toward the target by speed per step and snaps on overshoot. For
		// example, going from 6.0 to 5.5 at speed 0.2 gives 5.8, then 5.6, then 5.4, which snaps
		// to 5.5 with chain length 2.7.
		if (radius < player.playerStatus.radius) {
			chainlength.length -= speed;
			transform.GetChild (1).localPosition -= new Vector3 (speed, 0.0f, 0.0f);

			player.playerStatus.radius -= speed;
			if (player.playerStatus.radius < radius) {
				chainlength.length = radius - 2.8f;
				transform.GetChild (1).localPosition = new Vector3 (chainlength.length +
					2.7f, 0.0f, 0.0f);
				player.playerStatus.radius = radius;
			}
		} else if( radius > player.playerStatus.radius) {
			chainlength.length += speed;
			transform.GetChild (1).localPosition = new Vector3 (chainlength.length +
				2.7f, 0.0f, 0.0f);

			player.playerStatus.radius += speed;
			if (player.playerStatus.radius > radius) {
				chainlength.length = radius - 2.8f;
				transform.GetChild (1).localPosition = new Vector3 (chainlength.length +
					2.7f, 0.0f, 0.0f);
				player.playerStatus.radius = radius;
			}
		}
	}

	void Stretch(){
		// Atan yields −90 to 90 degrees, so 180 is added when the gun is right of the hook to aim
		// toward it.
		float theta = (180.0f / Mathf.PI) * Mathf.Atan ((transform.position.y - hook.position.y) / 
			(transform.position.x - hook.position.x));
		if (transform.position.x - hook.position.x > 0) {
			theta = 180.0f + theta;
		}
		transform.eulerAngles = new Vector3 (0, 0, theta);

		chainlength.length += speed;
		transform.GetChild (1).localPosition = new Vector3 (chainlength.length +
			2.7f, 0.0f, 0.0f);
	
		// Contact is tested on squared values. With a 10-unit distance and speed 0.2, the chain
		// passes 6.6 (10 − 3.4) on about the 34th step and is trimmed to 6.6; the player then
		// hangs with zero velocity and no gravity.
		if (Mathf.Pow (chainlength.length + 3.4f, 2.0f) >
			(transform.position - hook.position).sqrMagnitude) {
			SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE (12);
			chainlength.length = Mathf.Pow ((transform.position - hook.position).sqrMagnitude,
			0.5f) - 3.4f;
			transform.GetChild (1).localPosition = new Vector3 (chainlength.length +
				2.7f, 0.0f, 0.0f);
			PlayerStatus.value[0] = ActorStatus.HUNG;
			player.WireAction ();
			player.playerStatus.hook = hook;
			player.playerStatus.theta = theta / 180.0f * Mathf.PI;
			rigid2d.velocity = new Vector2 (0, 0);
			rigid2d.gravityScale = 0.0f;
			player.playerStatus.radius = Mathf.Sqrt ((transform.position - hook.position).sqrMagnitude);
		}
	}

	void Shorten(){
		if (chainlength.length > 0.0f) {
			chainlength.length -= speed;
			transform.GetChild (1).localPosition -= new Vector3 (speed, 0.0f, 0.0f);
			player.playerStatus.radius -= speed;
		}
		// Release happens only once the length drops below zero; it resets the head to its 2.7
		// base offset.
		if (chainlength.length < 0.0f) {
			player.WireRelease ();
			chainlength.length = 0.0f;
			transform.GetChild (1).localPosition = new Vector3 (2.7f, 0.0f, 0.0f);
			PrimarySR.enabled = false;
			HookSR.enabled = false;
			SingletonPlayer.SetWire (false);
		}
	}

}
