// Stands in for the Talvirio.Ads ad SDK's Unity Ads video player.
using UnityEngine;

namespace Talvirio.Ads
{
	public class UnityAdsPlayer : MonoBehaviour
	{
		// Called when a video was watched to the end.
		public System.Action complete;

		bool ready;

		public void Init()
		{
			ready = true;
			Debug.Log("UnityAds Init " + gameObject.name);
		}

		// The video ends at once; before Init there is none.
		public void video_start()
		{
			if (!ready)
			{
				Debug.Log("UnityAds not ready " + gameObject.name);
				return;
			}
			Debug.Log("UnityAds video " + gameObject.name);
			if (complete != null)
			{
				complete();
			}
		}
	}
}
