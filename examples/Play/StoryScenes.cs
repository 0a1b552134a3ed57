namespace Play
{
	/// <summary>Builders of Opening, GoalScene and Ending.</summary>
	public static class StoryScenes
	{
		public static void Register ()
		{
		}
	}
}
