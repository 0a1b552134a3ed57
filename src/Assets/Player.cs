/*
 * Runs the player character of a side-scrolling runner and keeps its current mode in the shared
 * slot PlayerStatus.value[0], moving it between run, jump, double jump, slide, climb, stumble,
 * knockback, long and short just moves, hanging on a hook, and caught. Public Jump and Slide
 * calls, collisions and the checks in Update request changes. The private *Delay methods then test
 * the current mode and the cooldowns before they set velocity, gravity, kinematic mode, collider
 * shape and an animation. The end methods (ClimbEnd, StumbleEnd, JustEnd, KnockBackEnd) restore
 * physics and go back to running. Four rigidity counters, lowered once per FixedUpdate, act as
 * cooldowns between moves, and FixedUpdate also holds the forward speed and swings the player on
 * the wire.
 */
using UnityEngine;
using System.Collections;
using System;
using AssemblyCSharp;
public class Player : MonoBehaviour {
    //プレイヤーの現在の状態を格納する
    [HideInInspector]
    public const int eflag = 0;
    /// <summary>
    /// Copy of PlayerStatus.value[0], refreshed at the start of every Update.
    /// </summary>
    public ActorStatus status; 
	/// <summary>
	/// Set each Update by a linecast from the first child transform to groundCheck on the Ground
	/// layer; most mode changes depend on it.
	/// </summary>
	public bool grounded;//接地判定
    /// <summary>
    /// While true, a slide cannot end, and a jump is refused unless the mode is KNOCK_BACK.
    /// </summary>
    public bool heading;//地面にもぐると判定
    /// <summary>
    /// When set and horizontal speed is below 0.1, Update starts a climb; ClimbEnd clears it.
    /// </summary>
    public bool inClimbingTrigger;
    public bool inKnockBackTrigger;
    /// <summary>
    /// Picks the climb kind in ClimbDelay: 0 (big step) and 1 (small step) snap to climbPosition,
    /// and 2 plays the stumble. ClimbDelay itself can turn 0 or 1 into 2.
    /// </summary>
    public int climbCategory;
    public bool inJustTrigger;
    /// <summary>
    /// 0 selects the Long_ animations and 2 the Short_ animations in JumpDelay; 1 is handled only
    /// by SlideDelay as a sliding just.
    /// </summary>
    public int justCategory;//Justの種類
    /// <summary>
    /// JumpDelay plays an animation only for ids 0 to 6, and only id 0 plays the just jump sound.
    /// </summary>
    public int justId;// Justの種類
    /// <summary>
    /// Destination of a category 0 or 1 climb; ClimbEnd adds a bias to it to get the landing point.
    /// </summary>
    public Vector3 climbPosition;
    public Transform headCheck;
    public Transform groundCheck;
    /// <summary>
    /// Must carry a JustTrigger whenever a just move fires, because its Animate is reached through
    /// GetComponent.
    /// </summary>
    public GameObject triggerTarget;
    /// <summary>
    /// When true, a successful just adds one to ScoreManagerScript.goodActionCount and calls
    /// CameraMove.Excellent.
    /// </summary>
    public bool hasScore;
    /// <summary>
    /// Together with grounded and not isGoal, turns a running or knocked-back player into CATCH in
    /// Update.
    /// </summary>
    public bool isCaught;
    public float maxSpeed;
    /// <summary>
    /// If set when ClimbEnd finishes from CLIMB mode, the camera's combo count is reset to 0;
    /// ClimbEnd clears it on every non-jump exit.
    /// </summary>
    public bool climbInCombo = false;
    public GameObject jumpEffect;
    public GameObject runEffect;
    public float speed = 10f;
    public float jumpVelocity = 15f;
    /// <summary>
    /// Counted down once per FixedUpdate. A jump sets it to 15, and until it reaches 0 there is no
    /// double jump, landing does not switch back to RUN, and Fall is not triggered.
    /// </summary>
    public int jumpRigity = 15;
    public int slideRigidityMax = 20;
    public float slideDrag = 5f;
    /// <summary>
    /// Slide cooldown in fixed steps. New slides are refused until it reaches 0, and a slide only
    /// ends once it is 0.
    /// </summary>
    public int slideRigidity = 20;
    /// <summary>
    /// Climb cooldown in fixed steps. ClimbDelay refuses to start while it is above 0 and sets it
    /// to 100; ClimbEnd sets 50 and StumbleEnd 10. While it is nonzero, Update also will not switch
    /// RUN to JUMP on leaving the ground.
    /// </summary>
    public int climbingRigity = 1;
    /// <summary>
    /// JumpDelay refuses any jump while this is above 0. A just jump sets it to 10 and JustEnd to
    /// 2, and a sliding just needs it at 0.
    /// </summary>
    public int justRigidity = 20;
    public float gravityScale = 11f;
    /// <summary>
    /// Angular acceleration factor in Hook: each step, vtheta gains wireSpeed times cos(theta).
    /// </summary>
    public float wireSpeed = 0.005f;
    public float slideSpeed = 30f;
    /// <summary>
    /// Horizontal speed set by a sliding just; FixedUpdate's slide brake and the cap on jump speed
    /// bring it down again.
    /// </summary>
    public float slideGoodSpeed = 1040f;
    /// <summary>
    /// Counts camera shake moves; Pause resets it to 0.
    /// </summary>
    private int frame;
    public bool prohibitSliding = false;
    /// <summary>
    /// Per-instance hook data used by Hook (hook transform, radius, theta, vtheta), separate from
    /// the static mode slot PlayerStatus.value.
    /// </summary>
    public PlayerStatus playerStatus = new PlayerStatus();
    public Rigidbody2D rigid;
    public Animator anim;
    public BoxCollider2D box2d;
    public GameObject GAColliderObject;
    public SpriteRenderer GunSR;
    public GoodActionAnimator GAanim;
    private CameraMove CameraMove;
    public bool jumpFlg;
    public bool slideFlg;
    /// <summary>
    /// Lets ClimbEnd act only after a climb or stumble has started, so a call with no climb in
    /// progress is ignored.
    /// </summary>
    private bool inClimb;
    /// <summary>
    /// The same guard for KnockBackEnd.
    /// </summary>
    private bool inKnockBack;
    public bool isGoal = false;
    private void Awake()
    {
        // The cached CameraMove is used for combo resets and Excellent calls.
        CameraMove = Camera.main.GetComponent<CameraMove>();
        // playerIn is set on the ClimbTrigger class itself, so it is cleared when the player
        // wakes.
        ClimbTrigger.playerIn = false;
        
    }
    private void Start()
    {
        rigid.gravityScale = gravityScale;
        // The starting mode is JUMP, so the player counts as airborne until Update finds ground
        // with jumpRigity at 0 and switches to RUN.
        PlayerStatus.isGoal = false;
        PlayerStatus.value[0] = ActorStatus.JUMP;
        maxSpeed = speed;
        prohibitSliding = false;
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        // Only objects whose name contains "Tank" are handled. The vertical gap decides between
        // the climb lookup and a knockback: a tank pivot at y 3.5 with the player at 2 gives 1.5,
        // which means knockback.
        if (other.gameObject.name.IndexOf("Tank") >= 0)
        {
            float distance = other.transform.position.y - this.transform.position.y;
            if (distance < 1.0f)
            {
                ClimbTrigger climb;
                // The trigger is searched among the collided object's children, or among its
                // parent's children when it has none.
                if (other.transform.childCount > 0)
                {
                    climb = other.transform.GetComponentInChildren<ClimbTrigger>();
                }
                else
                {
                    climb = other.transform.parent.GetComponentInChildren<ClimbTrigger>();
                }
            }
            else
            {
                KnockBackTrigger knockback;
                if (other.transform.childCount > 0)
                {
                    knockback = other.transform.GetComponentInChildren<KnockBackTrigger>();
                }
                else
                {
                    knockback = other.transform.parent.GetComponentInChildren<KnockBackTrigger>();
                }
                knockback.PlayerKnockBack(GetComponent<Player>());
            }
        }
    }
   public void AddJumpEffect()
    {
        // Spawns the effect 3 units left and 1 down from the pivot; the created object is not
        // kept.
        Vector3 effectbias = new Vector3(-3.0f, -1.0f, 0.0f);
        GameObject effectObj = (GameObject)Instantiate(jumpEffect, this.transform.position + effectbias, this.transform.rotation);
    }
   public void AddRunEffect()
    {
        Vector3 effectbias = new Vector3(-1.0f, -1.6f, 0.0f);
        GameObject effectObj = (GameObject)Instantiate(runEffect, transform.position + effectbias, this.transform.rotation);
    }
	//ゴールしたらrigidが0になるってことyが0になるだけじゃなくてxも0
    public void Goal()
    {
        rigid.gravityScale = 0f;
        rigid.velocity = Vector2.zero;

        // Kinematic mode with zero gravity and velocity stops all movement. isGoal then stops the
        // caught check in Update from firing.
        rigid.isKinematic = true;
        rigid.collisionDetectionMode =
            CollisionDetectionMode2D.Discrete;
        isGoal = true;
    }
    private void KnockBack()
    {
        // Routes through Delay, the same dispatcher used by the other moves.
        Delay(MyBehaviour.Knockback);
    }
    private void KnockBackDelay()
    {
        // Knockback is ignored in the air and during long just, slide, wire stretch, jump and
        // double jump.
        if (PlayerStatus.value[0] == ActorStatus.LONG_JUST ||
            PlayerStatus.value[0] == ActorStatus.SLIDE ||
            PlayerStatus.value[0] == ActorStatus.WIRE_STRETCH ||
            PlayerStatus.value[0] == ActorStatus.JUMP ||
            PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP ||
            !grounded)
        { return; }

        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(8);

        PlayerStatus.value[0] = ActorStatus.KNOCK_BACK;
        CallAnimation(Animator.StringToHash("PlayerKnockBack"));

        // Pushes the player back 0.5 units, then moves it at (-7,-5) with gravity off. Update and
        // FixedUpdate skip their normal logic in KNOCK_BACK, so this motion holds until
        // KnockBackEnd.
        transform.position = new Vector3(transform.position.x - 0.5f, transform.position.y, 0);

        rigid.gravityScale = 0f;
        rigid.velocity = new Vector2(-7f, -5f);
        inClimb = false;
        inKnockBack = true;
    }
    #region アニメーションから実行される
    private void KnockBackEnd()//アニメーションから実行される
    {
        // Ignores the animation event when no knockback is active.
        if (!inKnockBack) { return; }

        if (PlayerStatus.value[0] == ActorStatus.JUMP ||
            PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP)
        {

        }
        else
        {
            inClimb = false;
        }
        CallAnimation(Animator.StringToHash("PlayerJump"));
        inKnockBackTrigger = false;

        inKnockBack = false;
        rigid.gravityScale = gravityScale;
        rigid.isKinematic = false;
        rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        // The mode is still KNOCK_BACK here. The grounded jump therefore passes JumpDelay's
        // ceiling check and takes its run/slide/knockback branch, so a grounded knockback ends in
        // a normal jump, or in a just move if a just trigger is active.
        if (grounded)
        {
            Delay(MyBehaviour.Jump);
        }
    }
    #endregion

    /// <summary>
    /// Called from Update on every frame the player is dropping outside slide, knockback and the
    /// wire release animation. It changes only the animation and physics and leaves the mode
    /// unchanged.
    /// </summary>
    private void Fall()
    {
        CallAnimation(Animator.StringToHash("Fall"));
        inKnockBackTrigger = false;

        inKnockBack = false;
        rigid.gravityScale = gravityScale;
        rigid.isKinematic = false;
        rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
    }
    #region クライミングの処理に必要な部分
    private void Climb()
    {
		//クライミング中に左クリックができないようにしている地点
        InputManager.Locked = true;
        // Update lifts the input lock once the mode is RUN again.
        ClimbDelay();
    }
	
    private void ClimbDelay()
    {
        // Refused in these modes and during the climb cooldown; Update does not call Climb while
        // already in CLIMB.
        if (PlayerStatus.value[0] == ActorStatus.LONG_JUST ||
                    PlayerStatus.value[0] == ActorStatus.SLIDE ||
                    PlayerStatus.value[0] == ActorStatus.WIRE_STRETCH ||
                    PlayerStatus.value[0] == ActorStatus.STUMBLE ||
                    PlayerStatus.value[0] == ActorStatus.CLIMB ||
                    climbingRigity > 0)
        { return; }
        var animeInfo = anim.GetCurrentAnimatorStateInfo(0);//現在のアニメーションの取得
        // Also refused while a climb or stumble animation is still playing, even if the mode has
        // already moved on.
        if (animeInfo.IsName("PlayerClimb") ||
            animeInfo.IsName("PlayerClimeSmall") ||
            animeInfo.IsName("PlayerStumble")) { return; }
        // A small step met mid-jump becomes a stumble: the category is set to 2, and the player is
        // lifted 0.5 and pushed at (7,7) with gravity off but still dynamic. The CLIMB mode makes
        // Update and FixedUpdate skip their normal logic until StumbleEnd.
        if (PlayerStatus.value[0] == ActorStatus.JUMP && climbCategory == 1)
        {
            climbCategory = 2;

            rigid.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
            rigid.gravityScale = 0;
            rigid.velocity = new Vector2(7f, 7f);
            PlayerStatus.value[0] = ActorStatus.CLIMB;
            CallAnimation(Animator.StringToHash("PlayerStumble"));
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, 0);
            inClimb = true;

            return;
        }
        if (climbCategory == 0)
        {
            // A big step whose climb point lies below the player's pivot also becomes a stumble,
            // unless the run animation is playing.
            if (climbPosition.y < transform.position.y)
            {
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("PlayerRun"))
                {
					//クライミング中は段違いから登る地点
                    climbCategory = 2;

                    rigid.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    rigid.gravityScale = 0;
                    rigid.velocity = new Vector2(7f, 7f);
                    PlayerStatus.value[0] = ActorStatus.CLIMB;
                    CallAnimation(Animator.StringToHash("PlayerStumble"));
                    transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, 0);
                    inClimb = true;

                    return;
                }
            }
        }
        // Normal climb: GAanim fields are reset, the body is frozen as kinematic, the collider
        // shrinks, and the animation is chosen by category.
        GAanim.i = 0;
        GAanim.old = new Vector2(344.75f, 418f);
        rigid.isKinematic = true;
        rigid.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
        rigid.gravityScale = 0f;
        rigid.velocity = Vector2.zero;
        PlayerStatus.value[0] = ActorStatus.CLIMB;
        SetColliderSize(ColliderStatus.Climb);
        switch (climbCategory)
        {
            case 0://大きな段
                CallAnimation(Animator.StringToHash("PlayerClimb"));
                break;
            case 1://小さな段
                CallAnimation(Animator.StringToHash("PlayerClimeSmall"));
                break;
            case 2://落ちる
                CallAnimation(Animator.StringToHash("PlayerStumble"));
                break;
            default:
                break;
        }
        // Blocks another climb for 100 fixed steps; ClimbEnd replaces this with 50.
        climbingRigity = 100;
        if (climbCategory == 0 || climbCategory == 1)
        {
            // Only real steps snap to the climb point; category 2 stays where it is.
            transform.position = climbPosition;
        }
        inClimb = true;
    }
	
    public void ClimbEnd()
    {
        if (!inClimb) { return; }

        // Exit while jumping: only inClimb is cleared, and physics, mode and position stay as they
        // are.
        if (PlayerStatus.value[0] == ActorStatus.JUMP ||
            PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP)
        {
            inClimb = false;
            return;
        }
        else
        { if (climbInCombo && PlayerStatus.value[0] == ActorStatus.CLIMB) { CameraMove.comboNum = 0; } }
        climbInCombo = false;

        // After a climb: 50 steps before the next climb, physics restored, and forward motion at
        // run speed.
        climbingRigity = 50;
        rigid.gravityScale = gravityScale;
        rigid.isKinematic = false;
        rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        rigid.velocity = new Vector2(speed, 0);
        // Landing offset from the climb point, (4,2) for a big step or (2.7,1.5) for a small one.
        // For example, climbPosition (10,3) in category 0 places the player at (14,5,0).
        Vector3 bias = new Vector3(4f, 2f, 0f);
        if (climbCategory == 1)
        {
            bias = new Vector3(2.7f, 1.5f, 0f);
        }
        if (PlayerStatus.value[0] == ActorStatus.JUMP ||
            PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP)
        {
            PlayerStatus.value[0] = ActorStatus.RUN;
        }
        else
        {
            PlayerStatus.value[0] = ActorStatus.RUN;
            CallAnimation(Animator.StringToHash("PlayerRun"));
            inClimb = false;
        }
        transform.position = new Vector3((climbPosition + bias).x, (climbPosition + bias).y, 0);
        inClimb = false;
        inClimbingTrigger = false;
        ClimbTrigger.ResetPlayerIn();
    }
    #endregion
    /// <summary>
    /// Unlike ClimbEnd, does not check inClimb and does not move the player. It restores physics,
    /// keeps a jump mode if one is set, sets a 10-step climb cooldown and requests the run
    /// animation.
    /// </summary>
    public void StumbleEnd()
    {
        rigid.gravityScale = gravityScale;
        rigid.isKinematic = false;
        rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        if (PlayerStatus.value[0] == ActorStatus.JUMP ||
            PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP)
        {

        }
        else
        {
            PlayerStatus.value[0] = ActorStatus.RUN;
        }
        climbingRigity = 10;
        CallAnimation(Animator.StringToHash("PlayerRun"));
        inClimb = false;
    }
    private void JustEnd()
    {
        // Leaves the just move only when the player is not already jumping.
        if (PlayerStatus.value[0] == ActorStatus.JUMP ||
            PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP) { return; }

        InputManager.Locked = false;
        rigid.velocity = new Vector2(speed, 0);
        CallAnimation(Animator.StringToHash("PlayerRun"));
        rigid.gravityScale = gravityScale;
        rigid.isKinematic = false;
        rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        // Jump calls JustEnd first during LONG_JUST. The 2-step justRigidity set here then makes
        // JumpDelay return, so that press ends the just without jumping.
        justRigidity = 2;
        GAColliderObject.SetActive(true);
        PlayerStatus.value[0] = ActorStatus.RUN;
        inClimb = false;
    }
    public void Slide()
    {
        // slideFlg is cleared at the start of every Update, so only the first Slide call in a
        // frame is processed.
        if (slideFlg)
        {
            return;
        }
        slideFlg = true;
        SlideDelay();
    }
    private void SlideDelay()
    {
        // Refused during the cooldown, in the air, in any of these busy modes, and when
        // prohibitSliding is set.
        if (slideRigidity > 0 ||
            !grounded ||
            PlayerStatus.value[0] == ActorStatus.CLIMB ||
            PlayerStatus.value[0] == ActorStatus.KNOCK_BACK ||
            PlayerStatus.value[0] == ActorStatus.WIRE_STRETCH ||
            PlayerStatus.value[0] == ActorStatus.CATCH ||
            PlayerStatus.value[0] == ActorStatus.LONG_JUST ||
            PlayerStatus.value[0] == ActorStatus.HUNG ||
            PlayerStatus.value[0] == ActorStatus.JUMP ||
            PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP ||
            prohibitSliding)
        { return; }
        inClimb = false;
        SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(10);
        PlayerStatus.value[0] = ActorStatus.SLIDE;

        InputManager.Locked = true;
        // The slide lasts at least slideRigidityMax fixed steps (20 by default); Update ends it
        // when the counter is 0 and nothing is overhead.
        slideRigidity = slideRigidityMax;
        rigid.drag = slideDrag;
        SetColliderSize(ColliderStatus.Slide);
        // Sliding just: needs a category 1 trigger and a clear just cooldown. justId 1 plays
        // GoodSliding_01, 0 or below plays sraiding0, and higher ids start no slide animation.
        if (inJustTrigger && justCategory == 1 && justRigidity == 0)
        {
            InputManager.Locked = true;
            triggerTarget.GetComponent<JustTrigger>().Animate();
            if (justId == 1) { CallAnimation("GoodSliding_01"); }
            else if (justId < 1) { CallAnimation("sraiding0"); }
            if (hasScore)
            {
                CameraMove.Excellent();
                ScoreManagerScript.goodActionCount += 1;
            }
            // slideGoodSpeed is 1040 by default. FixedUpdate then brakes each step with force
            // -speed*(slideDrag+8), which is -130 with the defaults, while the speed stays above
            // 11.5.
            rigid.velocity = new Vector2(slideGoodSpeed, 0);
        }
        else
        {
            InputManager.Locked = true;
            // Plain slide at slideSpeed (30 by default), braked the same way in FixedUpdate.
            rigid.velocity = new Vector2(slideSpeed, 0);
            CallAnimation("sraiding0");
        }
    }
    public void Jump()
    {
        // Same once-per-frame gate as Slide. Update also sets jumpFlg when the player runs off an
        // edge, which blocks any jump for the rest of that frame.
        if (jumpFlg)
        {
            return;
        }
        jumpFlg = true;
        if (PlayerStatus.value[0] == ActorStatus.LONG_JUST) { JustEnd(); }
        JumpDelay();
    }
    private void JumpDelay()
    {
        // Refused in double jump, wire stretch, hook hang, climb, stumble and long just, under a
        // ceiling (unless knocked back), and during the just cooldown.
        if (PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP ||
            PlayerStatus.value[0] == ActorStatus.WIRE_STRETCH ||
                    PlayerStatus.value[0] == ActorStatus.HUNG||
            (heading && PlayerStatus.value[0] != ActorStatus.KNOCK_BACK) ||
            PlayerStatus.value[0] == ActorStatus.CLIMB ||
            PlayerStatus.value[0] == ActorStatus.STUMBLE ||
            PlayerStatus.value[0] == ActorStatus.LONG_JUST ||
            justRigidity > 0)
        { return; }

        // Physics is restored and PlayerJump is requested before the branches, even for modes such
        // as CATCH that reach neither branch.
        inClimb = false;
        rigid.gravityScale = gravityScale;
        rigid.isKinematic = false;
        rigid.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        SetColliderSize(ColliderStatus.Normal);
        CallAnimation("PlayerJump");
        if (PlayerStatus.value[0] == ActorStatus.JUMP ||
            PlayerStatus.value[0] == ActorStatus.DOUBLE_JUMP)
        {
            // A double jump can only come from JUMP (DOUBLE_JUMP is refused above) once jumpRigity
            // is 0, which is 15 fixed steps after takeoff.
            if (jumpRigity == 0)
            {
                SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(6);
                rigid.velocity = new Vector2(rigid.velocity.x, jumpVelocity);
                PlayerStatus.value[0] = ActorStatus.DOUBLE_JUMP;
                CallAnimation("Spin");
                jumpRigity = 15;
            }
        }
        else if (PlayerStatus.value[0] == ActorStatus.RUN ||
            PlayerStatus.value[0] == ActorStatus.SLIDE ||
           PlayerStatus.value[0] == ActorStatus.KNOCK_BACK)
        {
            SetColliderSize(ColliderStatus.Normal);
            AddJumpEffect();
            // Jumping out of a slide removes the slide drag and resets the horizontal speed to
            // speed.
            if (PlayerStatus.value[0] == ActorStatus.SLIDE)
            {
                rigid.drag = 0;
                rigid.velocity = new Vector2(speed, rigid.velocity.y);
            }
            if (inJustTrigger)
            {
                // Long (0) or short (2) just with the cooldown clear: the player is frozen as
                // kinematic in LONG_JUST, and the animation for that category and justId plays.
                // inJustTrigger is cleared so the trigger cannot fire again before it is
                // re-entered.
                if (justCategory == 0 || justCategory == 2)
                {
                    if (justRigidity == 0)
                    {
                        InputManager.Locked = true;
                        justRigidity = 10;
                        if (justId == 0) //ジャスト成功のボタンかつ判定ありのジャンプ音が流れる
                        { SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(5); }
                        GAanim.i = 0;
                        GAanim.old = new Vector2(344.75f, 418f);
                        rigid.gravityScale = 0;
                        rigid.velocity = Vector2.zero;
                        rigid.isKinematic = true;
                        rigid.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                        PlayerStatus.value[0] = ActorStatus.LONG_JUST;
                        inJustTrigger = false;
						
                        if (justCategory == 2)
                        {
                            switch (justId)
                            {

                                case 0:
                                    CallAnimation("Short_00slow"); 
                                    break;
                                case 1:
                                    CallAnimation("Short_01");
                                    break;
                                case 2:
                                    CallAnimation("Short_02");
                                    break;
                                case 3:
                                    CallAnimation("Short_03");
                                    break;
                                case 4:
                                    CallAnimation("Short_04");
                                    break;
								case 5:
                                    CallAnimation("Short_05");
                                    break;
								case 6:
                                    CallAnimation("Short_06");
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if(justCategory == 0)
                        {
                        switch (justId)
                            {

                                case 0:
                                    CallAnimation("Long_00slow");
                                    break;
                                case 1:
                                    CallAnimation("Long_01");
                                    break;
                                case 2:
                                    CallAnimation("Long_02");
                                    break;
                                case 3:
                                    CallAnimation("Long_03");
                                    break;
                                case 4:
                                    CallAnimation("Long_04");
                                    break;
								case 5:
                                    CallAnimation("Long_05");
                                    break;
								case 6:
                                    CallAnimation("Long_06");
                                    break;
										
                                default:
                                    break;
                            }
                        }

                        triggerTarget.GetComponent<JustTrigger>().Animate();
                        InputManager.Locked = true;
                        if (hasScore)
                        {
                            ScoreManagerScript.goodActionCount += 1;
                            CameraMove.Excellent();
                        }
                        // Moves the player to z -1 for the just move; Hook also uses -1, while
                        // ClimbEnd and KnockBackDelay write 0.
                        transform.position = new Vector3(transform.position.x, transform.position.y, -1f);
                        return;
                    }
                }
            }
            SingletonMonoBehaviour<SampleSoundManager>.Instance.PlaySE(5);
            PlayerStatus.value[0] = ActorStatus.JUMP;
            // Normal ground jump: horizontal speed is capped at speed. With defaults, 25 becomes
            // (10,15), while 4 stays as (4,15) until FixedUpdate raises it to 10.
            if (rigid.velocity.x > speed)
            {
                rigid.velocity = new Vector2(speed, jumpVelocity);
            }
            else
            {
                rigid.velocity = new Vector2(rigid.velocity.x, jumpVelocity);
            }
            // Holds JUMP for 15 fixed steps even if ground is still detected, and delays double
            // jump and Fall by the same amount.
            jumpRigity = 15;
        }
    }
    private void Update()
    {
        jumpFlg = false;
        slideFlg = false;
        status = PlayerStatus.value[0];
        // Both linecasts start at the first child transform, so the player needs at least one
        // child.
        grounded = Physics2D.Linecast(transform.GetChild(0).position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"));
        heading = Physics2D.Linecast(transform.GetChild(0).position, headCheck.position, 1 << LayerMask.NameToLayer("Ground"));

        #region 特殊条件判定
        if (PlayerStatus.value[0] == ActorStatus.CATCH)
        {
            SetColliderSize(ColliderStatus.Normal);
        }
        // Any Update in RUN mode lifts the input lock.
        if (PlayerStatus.value[0] == ActorStatus.RUN && InputManager.Locked) { InputManager.Locked = false; }
        // A slide ends only when its cooldown is over and nothing is overhead, so a slide under a
        // low ceiling keeps going.
        if (PlayerStatus.value[0] == ActorStatus.SLIDE && slideRigidity == 0 && !heading)
        {
            InputManager.Locked = false;
            PlayerStatus.value[0] = ActorStatus.RUN;
            rigid.drag = 0;
            CallAnimation(Animator.StringToHash("PlayerRun"));
            SetColliderSize(ColliderStatus.Normal);
        }
        // Landing: any grounded mode other than these and CATCH goes back to RUN once jumpRigity
        // is 0.
        if (grounded && PlayerStatus.value[0] != ActorStatus.HUNG && PlayerStatus.value[0] != ActorStatus.WIRE_STRETCH &&PlayerStatus.value[0] != ActorStatus.SLIDE &&PlayerStatus.value[0] != ActorStatus.LONG_JUST &&PlayerStatus.value[0] != ActorStatus.CLIMB &&PlayerStatus.value[0] != ActorStatus.KNOCK_BACK) {

            if (PlayerStatus.value[0] != ActorStatus.CATCH )
            {
                if(jumpRigity == 0)
                {
                InputManager.Locked = false;
                PlayerStatus.value[0] = ActorStatus.RUN;
                CallAnimation(Animator.StringToHash("PlayerRun"));
                }
            }
        }
        if (rigid.velocity.y < 0 && jumpRigity == 0 && !grounded)
        {
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("WireRelease_0") &&
                PlayerStatus.value[0] != ActorStatus.SLIDE &&
                PlayerStatus.value[0] != ActorStatus.KNOCK_BACK)
            {
                Fall();
            }
        }
        #region キャッチの時の分岐
        // Caught check: a grounded running or knocked-back player becomes CATCH,
        // MyDataManager.current_high_score is reset to 0, and the rest of Update is skipped.
        if (grounded && isCaught && !isGoal)
        {
            if (PlayerStatus.value[0] == ActorStatus.RUN ||
                PlayerStatus.value[0] == ActorStatus.KNOCK_BACK)
            {
                InputManager.Locked = false;
                GunSR.enabled = false;
                CallAnimation(Animator.StringToHash("korobu00"));
                PlayerStatus.value[0] = ActorStatus.CATCH;
                SingletonMonoBehaviour<SampleSoundManager>.Instance.PlayBGM(2, false, 0.4f);
                MyDataManager.current_high_score = 0;
                return;
            }
        }
        #endregion
        // A slide that goes over an edge loses its drag, and input stays locked.
        if (!grounded && PlayerStatus.value[0] == ActorStatus.SLIDE)
        {
            rigid.drag = 0;
            InputManager.Locked = true;
        }
        // Running off an edge switches to JUMP without any upward impulse. The climb and just
        // cooldowns stop this right after those moves, and jumpFlg stops a Jump later in this
        // frame.
        if (!grounded && PlayerStatus.value[0] == ActorStatus.RUN && climbingRigity == 0 && justRigidity == 0)
        {
            PlayerStatus.value[0] = ActorStatus.JUMP;
            CallAnimation(Animator.StringToHash("PlayerJump"));
            jumpFlg = true;
        }
        #endregion
        #region スパイン先行のコライダー処理
        // The collider follows the animation first: Spin and the sliding animations set their own
        // shapes, and otherwise RUN uses the normal shape.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Spin"))
        {
            SetColliderSize(ColliderStatus.Spin);
        }
        else if (anim.GetCurrentAnimatorStateInfo(0).IsName("GoodSliding_01") ||
            anim.GetCurrentAnimatorStateInfo(0).IsName("sraiding0"))
        {
            SetColliderSize(ColliderStatus.Slide);
        }
        else if (PlayerStatus.value[0] == ActorStatus.RUN)
        {
            SetColliderSize(ColliderStatus.Normal);
        }
        #endregion
        #region 特定条件での挙動を分岐させます
        // These modes are driven by animation events or other methods, so the trigger checks below
        // are skipped.
        if (PlayerStatus.value[0] == ActorStatus.HUNG)
        {
            return;
        }
        if (PlayerStatus.value[0] == ActorStatus.CLIMB)
        {
            return;
        }
        if (PlayerStatus.value[0] == ActorStatus.STUMBLE)
        {
            return;
        }
        if (PlayerStatus.value[0] == ActorStatus.KNOCK_BACK)
        {
            return;
        }
        if (PlayerStatus.value[0] == ActorStatus.CATCH)
        {
            if (GunSR.enabled) { GunSR.enabled = false; }
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("korobu00"))
            {
                CallAnimation(Animator.StringToHash("korobu00"));
            }
            return;
        }

        // Climb and knockback triggers act only when the player has nearly stopped (speed below
        // 0.1); climb is checked first.
        if (rigid.velocity.x < 0.1 && inClimbingTrigger)
        {
            Climb();
            return;
        }

        if (rigid.velocity.x < 0.1 && inKnockBackTrigger)
        {
            KnockBack();
            return;
        }

        #endregion
    }

    private void Delay( MyBehaviour behaviour)
    {
        // Maps each MyBehaviour value to its *Delay method; any other value does nothing.
        switch (behaviour)
        {
            case MyBehaviour.Jump:
                JumpDelay();
                break;
            case MyBehaviour.Knockback:
                KnockBackDelay();
                break;
            case MyBehaviour.Climb:
                ClimbDelay();
                break;
            case MyBehaviour.Slide:
                SlideDelay();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Camera shake: each call moves the camera 0.2 along x over 0.01 s, ignoring time scale, and
    /// iTween then calls the opposite method on this object. Pause starts from frame 0, so frames 1
    /// to 8 move (odd left, even right) and the ninth call stops, giving four steps each way and no
    /// net movement.
    /// </summary>
    private void CameraMoveRight()
    {
        frame++;
        if (frame < 9)
        {
            iTween.MoveBy(Camera.main.gameObject, iTween.Hash("time", 0.01f, "x", 0.2f, "ignoretimescale", true,
            "oncompletetarget", gameObject, "oncomplete", "CameraMoveLeft"));
        }
    }
    private void CameraMoveLeft()
    {
        frame++;
        if (frame < 9)
        {
            iTween.MoveBy(Camera.main.gameObject, iTween.Hash("time", 0.01f, "x", -0.2f, "ignoretimescale", true,
                "oncompletetarget", gameObject, "oncomplete", "CameraMoveRight"));
        }
    }

    IEnumerator Pause()
    {
        // Game time is frozen, but the iTween moves ignore time scale and the loop reads
        // realtimeSinceStartup, so the shake and the 0.8 s wait still run.
        Time.timeScale = 0;
        frame = 0;
        CameraMoveLeft();
        var start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + 0.8f)
        {
            yield return null;
        }
        // Time scale is set back to 1, whatever it was before Pause.
        Time.timeScale = 1;
    }
    /// <summary>
    /// Applies the CaughtFall collider shape, a 3×2 box shifted 7 right and 1.2 down.
    /// </summary>
    private void CaughtFall()
    {
        SetColliderSize(ColliderStatus.CaughtFall);
    }
    void FixedUpdate()
    {
        // All four cooldowns count physics steps rather than frames, and each stops at 0.
        if (jumpRigity > 0) { jumpRigity--; }
        if (slideRigidity > 0) { slideRigidity--; }
        if (climbingRigity > 0) { climbingRigity--; }
        if (justRigidity > 0) { justRigidity--; }
        // Hanging on the hook skips run physics, because Hook sets the position directly each
        // step.
        if (PlayerStatus.value[0] == ActorStatus.HUNG)
        {
            Hook();
            return;
        }
        if (PlayerStatus.value[0] == ActorStatus.CLIMB)
        {
            return;
        }
        #region 挙動の差異
        if (PlayerStatus.value[0] == ActorStatus.STUMBLE)
        {
            return;
        }
        if (PlayerStatus.value[0] == ActorStatus.KNOCK_BACK)
        {
            return;
        }
        if (PlayerStatus.value[0] == ActorStatus.CATCH)
        {
            if (GunSR.enabled) { GunSR.enabled = false; }
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("korobu00"))
            {
                CallAnimation(Animator.StringToHash("korobu00"));
            }
            return;
        }
        if (rigid.velocity.x < 0.1 && inClimbingTrigger)
        {
            return;
        }
        if (rigid.velocity.x < 0.1 && inKnockBackTrigger)
        {
            return;
        }
        // While Turn_0 plays, the player is held still.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Turn_0"))
        {
            rigid.velocity = Vector3.zero;
            return;
        }
        #endregion
        // Forward speed floor: any speed above 0.01 but below speed is raised to speed. With
        // defaults, 4 becomes 10, while 25 is left alone.
        if (rigid.velocity.x > 0.01)
        {
            if (rigid.velocity.x <= speed)
            {
                rigid.velocity = new Vector2(speed, rigid.velocity.y);
            }
        }
        // Slide brake: a slide faster than 11.5, or faster than speed while airborne, gets force
        // -speed*(slideDrag+8), which is -10*(5+8) = -130 per step with defaults.
        if ((PlayerStatus.value[0] == ActorStatus.SLIDE && rigid.velocity.x > 11.5f) ||
            (rigid.velocity.x > speed && PlayerStatus.value[0] == ActorStatus.SLIDE && !grounded))
        {
            rigid.AddForce(new Vector2(-speed * (slideDrag + 8.0f), 0));
        }
        // A nearly stopped player gets a forward force of 20 each step; the climb and knockback
        // trigger cases returned earlier.
        if (rigid.velocity.x < 0.1)
        {
            rigid.AddForce(new Vector2(20f, 0f));
        }
        // Past the goal marker's x while running, the player jumps; jumpFlg limits this to once
        // per frame.
        if (transform.position.x > Goaljudge.instance.position.x && PlayerStatus.value[0] == ActorStatus.RUN)
        {
            Jump();
        }
    }
    private void Hook()
    {
        // Puts the player on a circle of radius playerStatus.radius around the hook at angle
        // theta, offset by (0.5,0.66), at z -1. At theta = π/2, cos is 0 and sin is 1, so the
        // player sits one radius below the hook plus the offset.
        transform.position = new Vector3(
         playerStatus.hook.position.x -
         playerStatus.radius * Mathf.Cos(playerStatus.theta) + 0.5f,
           playerStatus.hook.position.y -
        playerStatus.radius * Mathf.Sin(playerStatus.theta) + 0.66f, -1f);
        // theta advances by vtheta each step. vtheta grows while cos(theta) is positive and
        // shrinks past π/2, but never drops below 0.05, so the swing keeps going. At theta 0 with
        // wireSpeed 0.005, vtheta gains 0.005.
        playerStatus.theta += playerStatus.vtheta;
        playerStatus.vtheta += wireSpeed * Mathf.Cos(playerStatus.theta);
        if (playerStatus.vtheta < 0.05f) { playerStatus.vtheta = 0.05f; }
    }
    /// <summary>
    /// Collider presets in the box's local units. Climb shrinks the box to 0.01 by 0.01 while the
    /// player is placed on the step.
    /// </summary>
    private void SetColliderSize(ColliderStatus status)
    {
        switch (status)
        {
            case ColliderStatus.Normal:
                box2d.size = new Vector2(1.5f, 4.0f);
                box2d.offset = new Vector2(0, 0);
                break;
            case ColliderStatus.Slide:
                box2d.size = new Vector2(3, 2);
                box2d.offset = new Vector2(0, -1);
                break;
            case ColliderStatus.Spin:
                box2d.size = new Vector2(2, 2.5f);
                box2d.offset = new Vector2(0.5f, 0.3f);
                break;
            case ColliderStatus.Climb:
                box2d.size = new Vector2(0.01f, 0.01f);
                box2d.offset = new Vector2(1f, 0);
                break;
            case ColliderStatus.CaughtFall:
                box2d.size = new Vector2(3, 2);
                box2d.offset = new Vector2(7f, -1.2f);
                break;
            default:
                break;
        }
    }
    #region ワイヤー系のコルーチン
    /// <summary>
    /// Only plays the wire animation; Update's Fall check is skipped while WireRelease_0 plays.
    /// </summary>
    public void WireAction()
    {
        CallAnimation("wiyer000");
    }
    public void WireRelease()
    {
        CallAnimation("WireRelease_0");
    }
    #endregion
    /// <summary>
    /// Starts the 0.8 s freeze-and-shake coroutine by name and plays korobu00. Once that state is
    /// current, CallAnimation refuses every other request.
    /// </summary>
    public void Caught()
    {
        SetColliderSize(ColliderStatus.Normal);
        StartCoroutine("Pause");
        CallAnimation("korobu00");
    }
    public void Oikosare()
    {
        // Same as Caught but plays oikosare00, which also blocks later CallAnimation requests.
        SetColliderSize(ColliderStatus.Normal);
        StartCoroutine("Pause");
        CallAnimation("oikosare00");
    }
    #region オーバーロード
    /// <summary>
    /// Plays on layer 0 unless korobu00 or oikosare00 is already current, so nothing in this class
    /// can replace those two states.
    /// </summary>
    private void CallAnimation(int anime)
    {
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("korobu00"))
        {
            return;
        }
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("oikosare00"))
        {
            return;
        }
        anim.Play(anime);
    }
    private void CallAnimation(String anime)
    {
        // Hashes the state name and goes through the same guard.
        CallAnimation(Animator.StringToHash(anime));
    }
    #endregion
}
