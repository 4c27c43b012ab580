using UnityEngine;
using UnityEngine.UI;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class UIManager : SingletonMonoBehaviour<UIManager>
	{
		public enum UIType { Main }

		[SerializeField] GameObject mainUI;

		/// <summary>
		/// Every button under the root, hidden ones included.
		/// </summary>
		public void SetInteractable(UIType type, bool flag)
		{
			foreach (Button btn in mainUI.GetComponentsInChildren<Button>(true))
			{
				btn.interactable = flag;
			}
		}
	}
}
