using UnityEngine;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.Common
{
	public abstract class BaseStageMaster : ScriptableObject
	{
		/// <summary>
		/// The stage of that level and route, or null when there is none.
		/// </summary>
		public abstract BaseStageItem Get(int level, StoryRouteManager.Route route);
	}
}
