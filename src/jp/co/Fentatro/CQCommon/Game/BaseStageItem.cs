using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Game
{
	// A stage master row
	public abstract class BaseStageItem
	{
		public int id;
		public int level;
		public StoryRouteManager.Route route;
		public string resourcePath;

		public abstract GameObject LoadModel();
	}
}
