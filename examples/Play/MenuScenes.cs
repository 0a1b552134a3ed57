namespace Play
{
	/// <summary>Builders of TitleScene, StgSelectScene, TreasureHouseScene, HowToPlayScene and the Omote SDK sample menu.</summary>
	public static class MenuScenes
	{
		public static void Register ()
		{
		}
	}
}
