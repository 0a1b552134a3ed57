namespace Play
{
	/// <summary>Builders of Opening, Stage{1-6}{1-3}Scene, GoalScene and Ending.</summary>
	public static class StageScenes
	{
		public static void Register ()
		{
		}
	}
}
