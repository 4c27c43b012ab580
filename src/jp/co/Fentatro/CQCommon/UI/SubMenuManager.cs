/*
 * Each touch toggles the sub menu. isMenuOpen starts false, so the first touch opens it.
 */
using UnityEngine;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class SubMenuManager : MonoBehaviour
	{
		protected bool isMenuOpen;

		[SerializeField] GameObject subMenu;

		public virtual void OnTouch()
		{
			isMenuOpen = !isMenuOpen;
			subMenu.SetActive(isMenuOpen);
		}
	}
}
