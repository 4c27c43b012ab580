/*
 * Makes the ad menu match isMenuOpen, reading the flag before base.OnTouch handles the touch.
 */
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.UI;

namespace jp.co.Fentatro.CQHandG.Game {
	public class ExSubMenuManager : SubMenuManager {

        [SerializeField] GameObject adMenu;

		public override void OnTouch () {
			if(isMenuOpen) {
				adMenu.SetActive(true);
			}
			else {
				adMenu.SetActive(false);
			}
			base.OnTouch();
		}
	}
}
