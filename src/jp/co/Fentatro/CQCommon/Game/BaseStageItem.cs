using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// A stage master row
	/// </summary>
	public abstract class BaseStageItem
	{
		public int id;
		public int level;
		public StoryRouteManager.Route route;
		public string resourcePath;

		public abstract GameObject LoadModel();
	}
}
