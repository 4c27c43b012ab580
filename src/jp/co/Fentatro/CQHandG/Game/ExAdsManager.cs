/*
 * Extends the ad manager with a saved cooldown for the reward movie and with ad components found
 * among its children. Initialize reads the cooldown length in seconds from game-system master
 * data. LoadData restores the cooldown timer from play data and writes it straight back.
 * GetMovieTriggerInterval turns the timer into seconds still to wait, which ExMainMenu polls every
 * frame. InitializeAd indexes the child ad controllers by name and delays their Init until the
 * publish checker fires. Play starts a registered UnityAds player and sets what its completion
 * does: the billing-item movie grants an item and restarts the cooldown, and the other movie
 * starts a bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using Talvirio.Ads;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.UI;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQHandG.MasterData;

namespace jp.co.Fentatro.CQHandG.Game {
	using PlayData = CQCommon.Common.PlayData;

	public class ExAdsManager : AdsManager, IPlayDataControl {

		[SerializeField] GameObject giveBonusItemInfo;
		GameTimer adMoviePlayTimer = new GameTimer();
		int adMoviePlayInterval;
		bool isClicked = false;

		protected override void Initialize() {
			base.Initialize();
			adMoviePlayInterval = ((GameSystemMaster)SingletonMonoBehaviour<CQCommon.Common.MasterDataManager>.Instance.GameSystem).adMoviePlayInterval;
		}

		public int GetMovieTriggerInterval() {
			// A positive result is seconds still to wait, and zero or negative means the cooldown
			// is over: with an interval of 300 and 120 counted seconds it returns 180.
			int elapsedSec = Mathf.FloorToInt((float)adMoviePlayTimer.GetTotalSeconds());
			return adMoviePlayInterval - elapsedSec;
		}

		public override void LoadData(PlayData data) {
			base.LoadData(data);
			// This must stay the same key SaveData writes under, or saved timers are not found.
			string key = this.GetType().FullName;

			// This default is dated one full interval back and is used only when play data holds
			// no saved timer, so a new save starts with the cooldown already passed.
			GameTimer timer = new GameTimer();
			timer.time = DateTime.Now.AddSeconds (-1 * adMoviePlayInterval);

			adMoviePlayTimer = data.Load<GameTimer>(key, "adMoviePlayTimer", timer);
			// The restored or default timer is persisted at once under the same key.
			SaveData();
		}

		public override void SaveData() {
			base.SaveData();

			var dict = new Dictionary<string, object>() {
				{ "adMoviePlayTimer",	adMoviePlayTimer },
				};
			SingletonMonoBehaviour<PlayDataManager>.Instance.Save(this.GetType().FullName, dict);


		}

		public override void InitializeAd() {
			// Ads are keyed by GameObject name, and Dictionary.Add throws on a duplicate name or
			// if this runs twice.
			AndCController[] list							= gameObject.GetComponentsInChildren<AndCController>();
			foreach(AndCController ad in list) {
				this._adList.Add(ad.name, ad);
			}

			AMoAdController[] alist							= gameObject.GetComponentsInChildren<AMoAdController>();
			foreach(AMoAdController ad in alist) {
				this._amoadList.Add(ad.name, ad);
			}
			UnityAdsPlayer[] uAdslist						= gameObject.GetComponentsInChildren<UnityAdsPlayer>();
			foreach(UnityAdsPlayer ad in uAdslist) {
				this._unityAdsList.Add(ad.name, ad);
			}

			// サーバーからPublish情報の取得完了したらバナー広告表示
			SingletonMonoBehaviour<CQCommon.Game.AdsPublishChecker>.Instance.OnEnablePublish.AddListener(() => {

					// The closure uses the arrays collected above, so children added later are
					// never initialised here.
					foreach(AndCController ad in list) {
						ad.Init();
					}

					foreach(AMoAdController ad in alist) {
						ad.Init();
					}
					foreach(UnityAdsPlayer ad in uAdslist) {
						ad.Init();
					}

					BaseInGameSceneManager manager = SingletonMonoBehaviour<BaseInGameSceneManager>.Instance;
					// The banner is shown only when an in-game scene manager exists and this is
					// not the first boot.
					if(manager != null && !SingletonMonoBehaviour<CQCommon.Game.ApplicationStateManager>.Instance.IsFirstBoot()) {
						this.BannerShow();
					}
				});
		}

		// 動画再生
		public override void Play(string objName, MovieType type = MovieType.UnityAds) {
			// Other movie types and names that are not registered do nothing.
			if(type == MovieType.UnityAds || type == MovieType.UnityAds4BillingItem) {							// UnityAds動画
				if(_unityAdsList.ContainsKey(objName)) {
					UnityAdsPlayer player						= _unityAdsList[objName];


					if(type == MovieType.UnityAds4BillingItem) {
						// The handler is cleared before it is attached, so replays do not stack
						// rewards.
						player.complete							= null;
						player.complete							+= () => {

							// 報酬画面アイテム追加
							SingletonMonoBehaviour<CQCommon.UI.OverlayManager>.Instance.AddItem(giveBonusItemInfo);
							// Only this path restarts and saves the cooldown.
							adMoviePlayTimer.ResetTimer();
							SaveData();
						};
					}

					// アイテムボーナス
					else {
						player.complete						= null;
						player.complete							+= () => {
							SingletonMonoBehaviour<BaseInGameSceneManager>.Instance.StartBonus(false);
						};
					}
					player.video_start();
				}
			}
		}
	}
}
