using UnityEngine.Events;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class StoryRouteSelectPopUpViewManager : PopUpViewManager
	{
		public UnityEvent<StoryRouteManager.Route> OnFixRoute = new UnityEvent<StoryRouteManager.Route>();

		/// <summary>
		/// Route button: the number of the chosen route.
		/// </summary>
		public void OnSelectRoute(int route)
		{
			OnFixRoute.Invoke((StoryRouteManager.Route)route);
			Close();
		}
	}
}
