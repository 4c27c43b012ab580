/// <summary>
/// A row of the CollectionItem sheet; CollectionItemMaster holds the rows.
/// </summary>
public class Entity_CollectionItem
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
		public string Name;
		/// <summary>
		/// Pages split at "##"
		/// </summary>
		public string BeforeStory;
		public string AfterStory;
		public int Exp;
		public string ResourcePath;
		public string OdekakeResourcePath;
		public string BookObjectPath;
	}
}
