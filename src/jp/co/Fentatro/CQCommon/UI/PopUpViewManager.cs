/*
 * Base popup: Close fires the OnClose listeners first, then destroys the popup's object.
 */
using UnityEngine;
using UnityEngine.Events;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class PopUpViewManager : MonoBehaviour
	{
		public UnityEvent OnClose = new UnityEvent();

		public virtual void Close()
		{
			OnClose.Invoke();
			Destroy(gameObject);
		}
	}
}
