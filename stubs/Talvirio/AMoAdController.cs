// Stands in for the Talvirio.Ads ad SDK's AMoAd banner controller.
using UnityEngine;

namespace Talvirio.Ads
{
	public class AMoAdController : MonoBehaviour
	{
		bool ready;

		public void Init()
		{
			ready = true;
			Debug.Log("AMoAd Init " + gameObject.name);
		}

		// Nothing to show before Init.
		public void Show()
		{
			Debug.Log((ready ? "AMoAd Show " : "AMoAd not ready ") + gameObject.name);
		}
	}
}
