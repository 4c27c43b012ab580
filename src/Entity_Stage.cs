/// <summary>
/// A row of the Stage sheet; StageMaster holds the rows.
/// </summary>
public class Entity_Stage
{
	[System.Serializable]
	public class Param
	{
		public int Id;
		public int Level;
		/// <summary>
		/// StoryRouteManager.Route number
		/// </summary>
		public int Route;
		public string ModelPath;
		public string OdekakeModelPath;
		public string BonusModelPath;
		public int BackgroundBase;
		public int BackgroundOdekake;
	}
}
