using UnityEngine;
using AssemblyCSharp;
public class WireTarget : MonoBehaviour {

	GameObject gun;
	public GameObject goodAction;
	Transform player;
	Player playerComp;
	public float radius = 5;
	public float jumpTheta = 45;
	public float jumpSpeed = 20;
	public static bool isSliding = false;
	public bool enable;

	void Start () {
		player = SingletonPlayer.self;
		playerComp = player.GetComponent<Player>();
		gun = player.GetChild(1).gameObject;
	}

	public void OnMouseDown() {
		if (enable && playerComp.playerStatus.wirePhase == 1) {
			#if UNITY_EDITOR
			Debug.Log("target");
			#endif
			if(player.position.x<transform.position.x && !Mob.isCaught){
				enable = false;
				playerComp.playerStatus.wirePhase = 2;
				gun.GetComponent<Gun>().SetJumpSpeed(jumpSpeed);
				gun.SendMessage("Shoot",transform);
				gun.SendMessage("SetRadius",radius);
				gun.SendMessage("SetJumpTheta",jumpTheta);
				if(PlayerStatus.isTutorial){
					Time.timeScale = 1.0f;
					player.GetComponent<Tutolial>().Restart();
				}
			}
		}
	}

    void Update()
    {
        if (Input.touchCount != 0 && PlayerStatus.value[0] == ActorStatus.HUNG)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && !isSliding) {
                OnMouseDown();
            }
        }
    }
}
