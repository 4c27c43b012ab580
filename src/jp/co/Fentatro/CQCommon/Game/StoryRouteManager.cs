using System.Collections.Generic;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// Current story route and the routes cleared so far (kept across Reset).
	/// </summary>
	public class StoryRouteManager : SingletonMonoBehaviour<StoryRouteManager>
	{
		/// <summary>
		/// Numbers 0-3 as in the master data
		/// </summary>
		public enum Route { Normal, Route1, Route2, Route3 }

		public Route storyRoute = Route.Normal;
		public int clearCount = 0;

		HashSet<Route> clearRoutes = new HashSet<Route>();

		public bool IsClear(Route route)
		{
			return clearRoutes.Contains(route);
		}

		public bool IsAllClear()
		{
			return IsClear(Route.Route1) && IsClear(Route.Route2) && IsClear(Route.Route3);
		}

		public void SetRoute(Route route)
		{
			storyRoute = route;
		}

		public void Reset()
		{
			storyRoute = Route.Normal;
		}

		/// <summary>
		/// Records the current route cleared
		/// </summary>
		public void ClearRoute()
		{
			clearRoutes.Add(storyRoute);
			clearCount++;
		}
	}
}
