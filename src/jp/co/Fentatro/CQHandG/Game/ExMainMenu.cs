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

			// This holds the time left, not the time elapsed; positive means the button stays
			// locked.
			int elapsedTime = adManager.GetMovieTriggerInterval();

			if(elapsedTime > 0) {
				triggerAd.GetComponent<Button>().interactable = false;

				// Integer division already floors here, so 125 seconds shows as 02 and 05.
				string minites = string.Format("{0:D2}", Mathf.FloorToInt(elapsedTime / 60));
				string seconds = string.Format("{0:D2}", Mathf.CeilToInt(elapsedTime % 60));

				string ret = SingletonMonoBehaviour<CQCommon.Common.MasterDataManager>.Instance.Language.getText("after_ad_movie_play");
				this.triggerAdTime.GetComponentInChildren<Text>().text = string.Format(ret, minites, seconds);
			}
			else if(this.triggerAdTime.GetComponentInChildren<Text>() != null){
				this.triggerAdTime.GetComponentInChildren<Text>().text = SingletonMonoBehaviour<CQCommon.Common.MasterDataManager>.Instance.Language.getText("before_ad_movie_play");
				triggerAd.GetComponent<Button>().interactable = true;
			}
		}
	}
}
