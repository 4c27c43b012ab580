// Stands in for the Talvirio.Ads ad SDK's Unity Ads video player.
using UnityEngine;

namespace Talvirio.Ads
{
	public class UnityAdsPlayer : MonoBehaviour
	{
		// Called when a video was watched to the end.
		public System.Action complete;

		public void Init() { Debug.Log("UnityAds Init " + gameObject.name); }

		// The video ends at once.
		public void video_start()
		{
			Debug.Log("UnityAds video " + gameObject.name);
			if (complete != null) complete();
		}
	}
}
