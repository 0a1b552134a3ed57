namespace Play
{
	/// <summary>Builders of Stage{1-6}{1-3}Scene: one course for every stage.</summary>
	public static class StageScenes
	{
		public static void Register ()
		{
		}
	}
}
