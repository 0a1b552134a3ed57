/*
 * Holds game-wide flags and a two-entry ActorStatus array as statics, which Reset replaces with a
 * fresh empty array and false flags. Instance fields carry per-object swing and jump values.
 */
using UnityEngine;

namespace AssemblyCSharp
{
public class PlayerStatus{

	public static ActorStatus[] value=new ActorStatus[2];
	public static bool isGoal = false;
	public static bool isTutorial=false;
	public int wirePhase;
	public Transform hook;
	public float theta;
	public float vtheta;
	public float radius;
	public float jumpSpeed;

	public static void Reset(){
		value=new ActorStatus[2];
		isGoal=false;
		isTutorial=false;
	}
	public PlayerStatus(){

	}

}

}
