// Stands in for the Talvirio.Ads ad SDK's AndC banner controller.
using UnityEngine;

namespace Talvirio.Ads
{
	public class AndCController : MonoBehaviour
	{
		bool ready;

		public void Init()
		{
			ready = true;
			Debug.Log("AndC Init " + gameObject.name);
		}

		// Nothing to show before Init.
		public void Show()
		{
			Debug.Log((ready ? "AndC Show " : "AndC not ready ") + gameObject.name);
		}
	}
}
