// Stands in for the Talvirio.Ads ad SDK's AMoAd banner controller.
using UnityEngine;

namespace Talvirio.Ads
{
	public class AMoAdController : MonoBehaviour
	{
		public void Init() { Debug.Log("AMoAd Init " + gameObject.name); }
		public void Show() { Debug.Log("AMoAd Show " + gameObject.name); }
	}
}
