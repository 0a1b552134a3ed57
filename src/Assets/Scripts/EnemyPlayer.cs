/*
 * Runs a physics-driven runner through a state machine kept in the shared static array
 * PlayerStatus.value, where slot 1 holds the current state and slot 0 is also read for the catch
 * and goal checks. Update samples the ground and head linecasts, moves between states and starts a
 * climb or knock-back when the body is blocked. FixedUpdate holds a minimum forward speed, brakes
 * slides and jumps past the goal. Action entry points go through the *Delay methods, which check
 * the state before changing physics, collider and animation. The *End methods restore gravity,
 * non-kinematic movement and continuous collision.
 */
using UnityEngine;
using AssemblyCSharp;

public class EnemyPlayer : MonoBehaviour
{
	public const int eflag = 1;
	/// <summary>
	/// Copy of PlayerStatus.value[1], refreshed at the start of every Update so the state can be
	/// read on this component.
	/// </summary>
	public ActorStatus status;

	public float speed = 10;
	public float jumpVelocity = 15;
	public float slideDrag = 5;
	public float gravityScale = 11;
	public float slideSpeed = 30;
	/// <summary>
	/// Launch speed for a slide started inside a just trigger of category 1. FixedUpdate's slide
	/// braking then pulls it down while it stays above 11.5.
	/// </summary>
	public float slideGoodSpeed = 1040;

	/// <summary>
	/// Both flags are recomputed every Update by linecasts from the first child to groundCheck and
	/// headCheck against the Ground layer.
	/// </summary>
	public bool grounded;
	public bool heading;
	public bool inClimbingTrigger;
	public bool inKnockBackTrigger;
	public int climbCategory;
	public bool inJustTrigger;
	public int justCategory;
	public int justId;
	/// <summary>
	/// Anchor for climbing: ClimbDelay compares it with the player's height and snaps x to it, and
	/// ClimbEnd places the player relative to it.
	/// </summary>
	public Vector3 climbPosition;
	public PlayerStatus playerStatus = new PlayerStatus();
	public Transform headCheck;
	public Transform groundCheck;
	public GameObject triggerTarget;
	public bool isCaught;
	public float maxSpeed;
	/// <summary>
	/// True while a climb or stumble placement is active. ClimbEnd returns at once when it is
	/// false, so calling it outside a climb does nothing.
	/// </summary>
	bool inClimb = false;
	public GameObject jumpEffect;
	public GameObject runEffect;
	public bool prohibitSliding;

	public Rigidbody2D rigid;
	public Animator anim;
	public BoxCollider2D box2d;
	public GoodActionAnimator GAanim;


	/// <summary>
	/// Shape last passed to SetColliderSize. Update picks it again every frame from the state and
	/// the animator.
	/// </summary>
	ColliderStatus colliderStatus;

	void Start ()
	{
		rigid.gravityScale = gravityScale;
		PlayerStatus.isGoal = false;
		// Starting in JUMP means the first grounded Update switches the state to RUN and plays the
		// run animation.
		PlayerStatus.value [1] = ActorStatus.JUMP;
		maxSpeed = speed;
		prohibitSliding = false;
	}

	/// <summary>
	/// Spawns the jump effect prefab at (-3, -1) from the player. The instance is not stored.
	/// </summary>
	public void AddJumpEffect ()
	{
		Vector3 pos = new Vector3 (-3, -1, 0);
		GameObject jump = Instantiate (jumpEffect, transform.position + pos, transform.rotation)as GameObject;
	}

	public void AddRunEffect ()
	{
		Vector3 pos = new Vector3 (-1, -1.6f, 0);
		GameObject run = Instantiate (runEffect, transform.position + pos, transform.rotation)as GameObject;
	}

	/// <summary>
	/// Freezes the body in place: no gravity, no velocity, and kinematic so forces no longer move
	/// it.
	/// </summary>
	public void Goal ()
	{
		rigid.gravityScale = 0;
		rigid.velocity = Vector2.zero;
		rigid.isKinematic = true;
		rigid.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
	}

	/// <summary>
	/// Goes through Delay so any active climb is ended before the knock-back is applied.
	/// </summary>
	void KnockBack ()
	{
		Delay (MyBehaviour.Knockback);
	}

	/// <summary>
	/// Ignored while sliding, airborne or in the other listed states. Otherwise it steps back 0.5
	/// units and drifts at (-7, -5) with gravity off until KnockBackEnd restores it.
	/// </summary>
	void KnockBackDelay ()
	{
		if (PlayerStatus.value [1] == ActorStatus.LONG_JUST || PlayerStatus.value [1] == ActorStatus.SLIDE || PlayerStatus.value [1] == ActorStatus.WIRE_STRETCH || PlayerStatus.value [1] == ActorStatus.JUMP || PlayerStatus.value [1] == ActorStatus.DOUBLE_JUMP)
			return;
		PlayerStatus.value [1] = ActorStatus.KNOCK_BACK;
		CallAnimation (Animator.StringToHash ("PlayerKnockBack"));
		transform.position = new Vector3 (transform.position.x - 0.5f, transform.position.y, 0f);
		rigid.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
		rigid.gravityScale = 0;
		rigid.velocity = new Vector2 (-7f, -5f);
		inClimb = false;
	}
	/// <summary>
	/// Restores physics, then Delay(Jump) reaches JumpDelay with the state still KNOCK_BACK, so the
	/// knock-back always ends in a jump at jumpVelocity.
	/// </summary>
	void KnockBackEnd ()
	{
		if (PlayerStatus.value [1] == ActorStatus.JUMP || PlayerStatus.value [1] == ActorStatus.DOUBLE_JUMP) {
		} else {
			inClimb = false;
		}
		inKnockBackTrigger = false;
		rigid.gravityScale = gravityScale;
		rigid.isKinematic = false;
		rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
		Delay (MyBehaviour.Jump);
	}

	void Climb ()
	{
		ClimbDelay ();
	}

	/// <summary>
	/// Two stumble paths come first: a climb trigger of category 1 hit during JUMP, or category 0
	/// with climbPosition below the player while the run animation is not playing. Both switch to
	/// category 2 and float the player up at (7, 7) with gravity off. Otherwise the body turns
	/// kinematic and is snapped into place by category: 0 goes to climbPosition.x + 2 and 2.5 units
	/// higher, 1 goes to climbPosition.x + 3 at the same height, and 2 stays where it is.
	/// </summary>
	void ClimbDelay ()
	{
		if (PlayerStatus.value [1] == ActorStatus.LONG_JUST || PlayerStatus.value [1] == ActorStatus.SLIDE || PlayerStatus.value [1] == ActorStatus.WIRE_STRETCH || PlayerStatus.value [1] == ActorStatus.STUMBLE || PlayerStatus.value [1] == ActorStatus.CLIMB) {
			return;
		}  
		if (PlayerStatus.value [1] == ActorStatus.JUMP && climbCategory == 1) {
			climbCategory = 2;
			rigid.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
			rigid.gravityScale = 0;
			rigid.velocity = new Vector2 (7, 7);
			PlayerStatus.value [1] = ActorStatus.CLIMB;
			CallAnimation (Animator.StringToHash ("PlayerStumble"));
			// The z of -1 is kept until ClimbEnd resets it to 0.
			transform.position = new Vector3 (transform.position.x, transform.position.y + 0.5f, -1);
			inClimb = true;
			return;
		}
		if (climbCategory == 0) {
			if (climbPosition.y < transform.position.y) {
				if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("PlayerRun")) {
					climbCategory = 2;
					rigid.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
					rigid.gravityScale = 0;
					rigid.velocity = new Vector2 (7, 7);
					PlayerStatus.value [1] = ActorStatus.CLIMB;
					CallAnimation (Animator.StringToHash ("PlayerStumble"));
					transform.position = new Vector3 (transform.position.x, transform.position.y + 0.5f, -1);
					inClimb = true;
					return;

				}
			}
		}

		GAanim.i = 0;
		GAanim.old = new Vector2 (344.75f, 418.00f);

		rigid.isKinematic = true;
		rigid.gravityScale = 0f;
		rigid.velocity = Vector2.zero;
		PlayerStatus.value [1] = ActorStatus.CLIMB;
		switch (climbCategory) {
		case 0:
			CallAnimation (Animator.StringToHash ("PlayerClimb"));
			break;
		case 1:
			CallAnimation (Animator.StringToHash ("PlayerClimeSmall"));
			break;
		case 2:
			CallAnimation (Animator.StringToHash ("PlayerStumble"));
			break;
		default:
			break;
		}
		if (climbCategory == 0) {
			transform.position = new Vector3 (climbPosition.x + 2, transform.position.y + 2.5f, -1);
		} else if (climbCategory == 1) {
			transform.position = new Vector3 (climbPosition.x + 3, transform.position.y, -1);
		}
		inClimb = true;
	}

	/// <summary>
	/// Ends a climb only when inClimb is set. In JUMP or DOUBLE_JUMP it just clears the flag.
	/// Otherwise it restores physics, sets the speed to (speed, 0), switches to RUN and places the
	/// player at climbPosition plus (4, 2), or plus (2.7, 1.5) for category 1. For example,
	/// climbPosition (10, 0) with category 0 gives (14, 2, 0).
	/// </summary>
	public void ClimbEnd ()
	{
		if (!inClimb) {
			return;
		}

		if (PlayerStatus.value [1] == ActorStatus.JUMP || PlayerStatus.value [1] == ActorStatus.DOUBLE_JUMP) {
			inClimb = false;
			return;
		} else {
			inClimb = false;
		}


		rigid.gravityScale = gravityScale;
		rigid.isKinematic = false;
		rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
		rigid.velocity = new Vector2 (speed, 0);
		Vector3 pos = new Vector3 (4, 2, 0);
		if (climbCategory == 1) {
			pos = new Vector3 (2.7f, 1.5f, 0);
		}
		if (PlayerStatus.value [1] == ActorStatus.JUMP || PlayerStatus.value [1] == ActorStatus.DOUBLE_JUMP) {
			PlayerStatus.value [1] = ActorStatus.RUN;
		} else {
			PlayerStatus.value [1] = ActorStatus.RUN;
			CallAnimation (Animator.StringToHash ("PlayerRun"));
			inClimb = false;
		}
	
		transform.position = new Vector3 ((climbPosition + pos).x, (climbPosition + pos).y, 0);
		inClimb = false;
	}

	/// <summary>
	/// Unlike ClimbEnd, this has no guard: it always returns the player to normal physics and RUN.
	/// </summary>
	public void StumbleEnd ()
	{
		rigid.gravityScale = gravityScale;
		rigid.isKinematic = false;
		rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
		PlayerStatus.value [1] = ActorStatus.RUN;
		CallAnimation (Animator.StringToHash ("PlayerRun"));
		inClimb = false;
	}

	/// <summary>
	/// Leaves an airborne player untouched. Otherwise it resumes running at (speed, 0) with normal
	/// physics.
	/// </summary>
	void JustEnd ()
	{
		if (PlayerStatus.value [1] == ActorStatus.JUMP || PlayerStatus.value [1] == ActorStatus.DOUBLE_JUMP) {
			return;
		} else {
			rigid.velocity = new Vector2 (speed, 0);
			CallAnimation (Animator.StringToHash ("PlayerRun"));
		}
		rigid.gravityScale = gravityScale;
		rigid.isKinematic = false;
		rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
		PlayerStatus.value [1] = ActorStatus.RUN;
		inClimb = false;
	}

	public void Slide ()
	{
		SlideDelay ();
	}

	/// <summary>
	/// Needs ground contact and none of the listed states. A slide sets drag, switches to the low
	/// 3×2 collider and launches forward. Inside a category 1 just trigger, the trigger animates
	/// and the launch uses slideGoodSpeed. A justId of 1 plays GoodSliding_01, a justId below 1
	/// plays sraiding0, and a justId above 1 plays no new animation.
	/// </summary>
	void SlideDelay ()
	{
		if (PlayerStatus.value [1] == ActorStatus.JUMP || 
		    !grounded || 
		    PlayerStatus.value [1] == ActorStatus.CLIMB || 
		    PlayerStatus.value [1] == ActorStatus.KNOCK_BACK || 
		    PlayerStatus.value [1] == ActorStatus.WIRE_STRETCH || 
		    PlayerStatus.value [1] == ActorStatus.CATCH || 
		    PlayerStatus.value [1] == ActorStatus.LONG_JUST ||
		    PlayerStatus.value [1] == ActorStatus.HUNG || prohibitSliding)
			return;

		inClimb = false;
			


		PlayerStatus.value [1] = ActorStatus.SLIDE;
		rigid.drag = slideDrag;

		colliderStatus = ColliderStatus.Slide;
		SetColliderSize (colliderStatus);

		if (inJustTrigger && justCategory == 1) {
			triggerTarget.GetComponent<JustTrigger> ().Animate ();
			if (justId == 1) {
				CallAnimation ("GoodSliding_01");
			} else if (justId < 1) {
				CallAnimation ("sraiding0");
			}
			rigid.velocity = new Vector2 (slideGoodSpeed, 0);
		
		} else {
			rigid.velocity = new Vector2 (slideSpeed, 0);
			CallAnimation ("sraiding0");
		}
	}

	/// <summary>
	/// Ending a climb or LONG_JUST first moves the state to RUN, so JumpDelay sees a state it can
	/// jump from.
	/// </summary>
	public void Jump ()
	{	
		if (inClimb) {
			ClimbEnd ();
		}
		if (PlayerStatus.value [1] == ActorStatus.LONG_JUST) {
			JustEnd ();
		}
		JumpDelay ();
	}

	/// <summary>
	/// Blocked only in CLIMB and STUMBLE. Every other state gets physics and collider reset and the
	/// jump animation. JUMP gets jumpVelocity again, so repeated calls keep re-launching in the
	/// air. RUN, SLIDE and KNOCK_BACK spawn the effect and become JUMP. Any other state gets no new
	/// velocity.
	/// </summary>
	void JumpDelay ()
	{
		if (PlayerStatus.value [1] == ActorStatus.CLIMB ||
		    PlayerStatus.value [1] == ActorStatus.STUMBLE) {
			return;
		} else {

			inClimb = false;
			rigid.gravityScale = gravityScale;
			rigid.isKinematic = false;
			rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
			colliderStatus = ColliderStatus.Normal;
			SetColliderSize (colliderStatus);
			CallAnimation ("PlayerJump");
			if (PlayerStatus.value [1] == ActorStatus.JUMP) {
				rigid.velocity = new Vector2 (rigid.velocity.x, jumpVelocity);
			} else if (PlayerStatus.value [1] == ActorStatus.RUN ||
			           PlayerStatus.value [1] == ActorStatus.SLIDE || PlayerStatus.value [1] == ActorStatus.KNOCK_BACK) {
				colliderStatus = ColliderStatus.Normal;
				SetColliderSize (colliderStatus);
				AddJumpEffect ();
				// A slide's drag and extra speed are dropped so the jump starts at exactly speed
				// horizontally.
				if (PlayerStatus.value [1] == ActorStatus.SLIDE) {
					rigid.drag = 0f;
					rigid.velocity = new Vector2 (speed, rigid.velocity.y);
				}
				rigid.velocity = new Vector2 (rigid.velocity.x, jumpVelocity);
				PlayerStatus.value [1] = ActorStatus.JUMP;
			}
		}
	}

	void Update ()
	{
		status = PlayerStatus.value [1];
		// Needs at least one child. The hit result converts to true only when a Ground collider
		// lies on the line.
		grounded = Physics2D.Linecast (transform.GetChild (0).position, groundCheck.position, 1 << LayerMask.NameToLayer ("Ground"));
		heading = Physics2D.Linecast (transform.GetChild (0).position, headCheck.position, 1 << LayerMask.NameToLayer ("Ground"));

	
		// A slide lasts only while something is overhead. With a clear head line, the player
		// stands back up and runs.
		if (PlayerStatus.value [1] == ActorStatus.SLIDE && !heading) {
			PlayerStatus.value [1] = ActorStatus.RUN;
			rigid.drag = 0f;
			CallAnimation (Animator.StringToHash ("PlayerRun"));
			colliderStatus = ColliderStatus.Normal;
			SetColliderSize (colliderStatus);
		}

		if (grounded &&
		    PlayerStatus.value [1] != ActorStatus.HUNG &&
		    PlayerStatus.value [1] != ActorStatus.WIRE_STRETCH &&
		    PlayerStatus.value [1] != ActorStatus.SLIDE &&
		    PlayerStatus.value [1] != ActorStatus.LONG_JUST &&
		    PlayerStatus.value [1] != ActorStatus.CLIMB &&
		    PlayerStatus.value [1] != ActorStatus.KNOCK_BACK) {
			if (PlayerStatus.value [1] == ActorStatus.CATCH) {
			}
			PlayerStatus.value [1] = ActorStatus.RUN;
			CallAnimation (Animator.StringToHash ("PlayerRun"));
		} else if (rigid.velocity.y < 0 && !grounded && !inClimb && PlayerStatus.value [1] != ActorStatus.KNOCK_BACK) {
			CallAnimation (Animator.StringToHash ("Fall"));
		}

		// When caught on the ground while slot 0 is RUN or KNOCK_BACK, the state becomes CATCH, a
		// sound plays, the current score is reset and the Pause coroutine starts by name. The
		// early return skips the rest of the frame.
		if (grounded && isCaught) {
			if (PlayerStatus.value [0] == ActorStatus.RUN || PlayerStatus.value [0] == ActorStatus.KNOCK_BACK) {
				PlayerStatus.value [1] = ActorStatus.CATCH;
				SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM (2, false, 0.4f);
				MyDataManager.current_high_score = 0;
				StartCoroutine ("Pause");
				return;
			} 
		}
			
		if (!grounded && 
		    PlayerStatus.value [1] == ActorStatus.SLIDE) {
			rigid.drag = 0;
		}
		// Leaving the ground while running counts as a jump. Otherwise the collider follows
		// whichever slide animation is playing.
		if (!grounded && PlayerStatus.value [1] == ActorStatus.RUN) {
			PlayerStatus.value [1] = ActorStatus.JUMP;
			CallAnimation (Animator.StringToHash ("PlayerJump"));

		} else if (anim.GetCurrentAnimatorStateInfo (0).IsName ("GoodSliding_01") || anim.GetCurrentAnimatorStateInfo (0).IsName ("sraiding0")) {
			colliderStatus = ColliderStatus.Slide;
		} else {
			colliderStatus = ColliderStatus.Normal;
		}
		SetColliderSize (colliderStatus);
		// Climb and knock-back triggers act only when horizontal speed is below 0.1, meaning the
		// body has been stopped, and only outside the listed states.
		if (PlayerStatus.value [1] == ActorStatus.HUNG) {
			
		} else if (PlayerStatus.value [1] == ActorStatus.CLIMB) {
		
		} else if (PlayerStatus.value [1] == ActorStatus.STUMBLE) {
		
		} else if (PlayerStatus.value [1] == ActorStatus.KNOCK_BACK) {
		
		} else if (PlayerStatus.value [1] == ActorStatus.CATCH) {
		} else if (rigid.velocity.x < 0.1 && inClimbingTrigger) {
			Climb ();

		} else if (rigid.velocity.x < 0.1 && inKnockBackTrigger) {
			KnockBack ();
		}

	}

	/// <summary>
	/// Dispatcher for the delayed actions. Only Jump and Knockback end an active climb first.
	/// </summary>
	void Delay (MyBehaviour behaviour)
	{
		if (behaviour == MyBehaviour.Jump) {
			if (inClimb) {
				ClimbEnd ();
			}
			JumpDelay ();
		} else if (behaviour == MyBehaviour.Knockback) {
			if (inClimb) {
				ClimbEnd ();
			}
			KnockBackDelay ();
		} else if (MyBehaviour.Climb == behaviour) {
			ClimbDelay ();
		} else if (MyBehaviour.Slide == behaviour) {
			SlideDelay ();
		}
	}

	void CaughtFall ()
	{
		colliderStatus = ColliderStatus.CaughtFall;
		SetColliderSize (colliderStatus);
	}

	/// <summary>
	/// Skips the listed states and zeroes velocity during Turn_0. Otherwise a rightward speed above
	/// 0.01 but not above speed is raised to speed. A slide faster than 11.5, or an airborne slide
	/// faster than speed, is braked by -speed × (slideDrag + 8), which is -130 with the defaults. A
	/// nearly stopped body is pushed with +20.
	/// </summary>
	void FixedUpdate ()
	{
		if (PlayerStatus.value [1] == ActorStatus.CLIMB) {
		} else if (PlayerStatus.value [1] == ActorStatus.STUMBLE) {
		
		} else if (PlayerStatus.value [1] == ActorStatus.KNOCK_BACK) {
		
		} else if (PlayerStatus.value [1] == ActorStatus.CATCH) {
		
		} else if (rigid.velocity.x < 0.1 && inClimbingTrigger) {

		} else if (rigid.velocity.x < 0.1 && inKnockBackTrigger) {
		}  else if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Turn_0")) {
			rigid.velocity = Vector3.zero;
		} else {
			if (rigid.velocity.x > 0.01) {
				if (rigid.velocity.x <= speed) {
					rigid.velocity = new Vector2 (speed, rigid.velocity.y);
				}
			}
			if ((PlayerStatus.value [1] == ActorStatus.SLIDE && rigid.velocity.x > 11.5f) || 
			    (rigid.velocity.x > speed && PlayerStatus.value [1] == ActorStatus.SLIDE && !grounded)) {
				rigid.AddForce (new Vector2 (-speed * (slideDrag + 8f), 0f));
			}

			if (rigid.velocity.x < 0.1) {
				rigid.AddForce (new Vector2 (20f, 0));
			}
			// Past the goal marker, Jump is called on every physics step while slot 0 is RUN.
			if (transform.position.x > Goaljudge.instance.position.x && PlayerStatus.value [0] == ActorStatus.RUN) {
				Jump ();
			}
		}
	}

	/// <summary>
	/// Sets the box size and offset for each shape. Unlisted values leave the collider unchanged.
	/// </summary>
	void SetColliderSize (ColliderStatus status)
	{
		switch (status) {
		case ColliderStatus.Normal:
			box2d.size = new Vector2 (1.5f, 4);
			box2d.offset = new Vector2 (0f, 0f);
			break;
		case ColliderStatus.Slide:
			box2d.size = new Vector2 (3, 2);
			box2d.offset = new Vector2 (0, -1);
			break;
		case ColliderStatus.Spin:
			box2d.size = new Vector2 (2, 2.5f);
			box2d.offset = new Vector2 (0.5f, 0.3f);
			break;
		case ColliderStatus.CaughtFall:
			box2d.size = new Vector2 (3, 2);
			box2d.offset = new Vector2 (7, -1.2f);
			break;
		default:
			break;
		}
	}

	public void Turn ()
	{
		CallAnimation ("Turn_0");
	}

	public void Stop ()
	{
		CallAnimation ("Stop");
	}

	void CallAnimation (string anime)
	{
		CallAnimation (Animator.StringToHash (anime));
	}

	/// <summary>
	/// Requests are dropped while Turn_0, Stop or ikigire002 plays on layer 0, so the per-frame run
	/// and fall calls cannot cut those states short.
	/// </summary>
	void CallAnimation (int anime)
	{
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Turn_0")) {
			return;
		} 

		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Stop")) {
			return;
		} 

		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("ikigire002")) {
			return;
		}

		anim.Play (anime);
	}
}
