// Stand-in for the analytics service: a hit is logged, not sent.
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Analytics
{
	public class CGoogleAnalytics : SingletonMonoBehaviour<CGoogleAnalytics>
	{
		public void Tracking(string category, string action, string label, int value)
		{
			Debug.Log("Analytics " + category + " " + action + " " + label + " " + value);
		}
	}
}
