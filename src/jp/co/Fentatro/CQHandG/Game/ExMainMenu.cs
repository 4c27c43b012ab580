/*
 * Drives the main-menu reward-ad button from the ads manager's cooldown. Awake moves the button to
 * the last sibling so it draws on top, routes its click to the scene manager and finds the
 * ExAdsManager. Update reads the remaining seconds every frame. While time is left it locks the
 * button and shows a localised countdown. Otherwise it unlocks the button and shows the ready
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQHandG.MasterData;

namespace jp.co.Fentatro.CQHandG.Game {
	public class ExMainMenu : MonoBehaviour {

		[SerializeField] GameObject triggerAd;
		[SerializeField] GameObject triggerAdTime;

		ExAdsManager adManager;

		void Awake() {
			triggerAd.transform.SetAsLastSibling();
			triggerAd.GetComponent<Button>().onClick.AddListener(()=>{
	            SingletonMonoBehaviour<CQCommon.Game.BaseInGameSceneManager>.Instance.OnTouchTriggerAdButton();
			});
			adManager = FindObjectOfType<ExAdsManager>();
		}

		void Update() {

			// Seconds left; positive means the button stays locked.
			int remainingTime = adManager.GetMovieTriggerInterval();

			if(remainingTime > 0) {
				triggerAd.GetComponent<Button>().interactable = false;

				// Integer division splits the seconds into two-digit fields, so 185 gives "03" and
				// "05". The Floor and Ceil calls receive whole numbers and never round.
				string minutes = string.Format("{0:D2}", Mathf.FloorToInt(remainingTime / 60));
				string seconds = string.Format("{0:D2}", Mathf.CeilToInt(remainingTime % 60));

				string format = SingletonMonoBehaviour<CQCommon.Common.MasterDataManager>.Instance.Language.getText("after_ad_movie_play");
				this.triggerAdTime.GetComponentInChildren<Text>().text = string.Format(format, minutes, seconds);
			}
			else if(this.triggerAdTime.GetComponentInChildren<Text>() != null){
				this.triggerAdTime.GetComponentInChildren<Text>().text = SingletonMonoBehaviour<CQCommon.Common.MasterDataManager>.Instance.Language.getText("before_ad_movie_play");
				triggerAd.GetComponent<Button>().interactable = true;
			}
		}
	}
}
