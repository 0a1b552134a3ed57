/// <summary>
/// Action and actor-state enums. ActorStatus skips value 6 because SLIDE is set to 7.
/// </summary>
public enum MyBehaviour
{
	Jump,
    Climb,
    Knockback,
    Slide

}

namespace AssemblyCSharp
{
	public enum ActorStatus
	{
		IDLE,
		RUN,
		JUMP,
		DOUBLE_JUMP,
		WIRE_STRETCH,
		HUNG,
		SLIDE = 7,
		CLIMB,
		LONG_JUST,
		KNOCK_BACK,
		STUMBLE,
		CATCH
	}
}
