// Stands in for the Talvirio.Ads ad SDK's AndC banner controller.
using UnityEngine;

namespace Talvirio.Ads
{
	public class AndCController : MonoBehaviour
	{
		public void Init() { Debug.Log("AndC Init " + gameObject.name); }
		public void Show() { Debug.Log("AndC Show " + gameObject.name); }
	}
}
