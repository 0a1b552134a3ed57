namespace UnityEngine
{
	public static class Physics2D
	{
		internal static void Reset () { }
		internal static void Step (float dt) { }
	}
}
