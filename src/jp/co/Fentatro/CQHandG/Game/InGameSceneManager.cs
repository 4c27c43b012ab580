/*
 * Runs the in-game screen on top of BaseInGameSceneManager. Feeding a small or large item turns
 * the item into experience and passes the result to DispCutin, which plays a cut-in panel and
 * locks the menu buttons until it ends. A level-up runs EvolutionEvent, a coroutine that plays a
 * staged sequence on a separate camera and then returns to the main stage. RestartGame and
 * StartRouteSelect rebuild the stage, character and backgrounds. Level, route, item stock, overlay
 * and cameras all live in shared singletons, so each step depends on what earlier steps have
 * already written there.
 */
using UnityEngine;
using jp.co.Fentatro.CQCommon.UI;
using jp.co.Fentatro.CQCommon.Game;
using System.Collections;
using jp.co.Fentatro.CQCommon.Common;
using Soomla.Store;
using UnityEngine.UI;
using UnityEngine.Events;
using jp.co.Fentatro.CQCommon.Analytics;

namespace jp.co.Fentatro.CQHandG.Game
{
	public class InGameSceneManager : BaseInGameSceneManager {

		[SerializeField]
		PopUpViewManager cutinPanel;

		[SerializeField]
		MainCharacterSpowner characterSpowner;

		//ゲーム背景エフェクト
		[SerializeField]
		GameObject baseEffect;

		[SerializeField]
		GameObject odekakeEffect;

		/// <summary>
		/// Null until the first cut-in is shown. After that it is reused, so OnReleaseExpButton and
		/// a level-up in DispCutin can close the running animation.
		/// </summary>
		CutoinAnimation cutinAnimation = null;

		[SerializeField]
		GameObject menu;

		/// <summary>
		/// Records whether the current small-item feed came from a long tap. While it is set,
		/// short-tap calls are dropped. OnReleaseExpButton clears it.
		/// </summary>
		bool m_bIsLongTap;

		/// <summary>
		/// False while a short-tap cut-in is playing. Every feed handler returns early until that
		/// cut-in's OnFinish sets it back to true.
		/// </summary>
		bool isMenuActive = true;

		protected override IStoreAssets GetSoomlaAssets()
		{
			return new SoomlaAssets();
		}

		/// <summary>
		/// Locks the main UI, pauses item handling, clears enemies and refills the stock. The main
		/// UI is unlocked again near the end of EvolutionEvent.
		/// </summary>
		protected override void LevelUpEvent()
		{
			SingletonMonoBehaviour<UIManager>.Instance.SetInteractable(UIManager.UIType.Main, false);

			SingletonMonoBehaviour<ExpItemManager>.Instance.Suspend();
			targetSpowner.EnemyClear();
			SingletonMonoBehaviour<ExpItemManager>.Instance.StockFullCharge();
		}

		protected override void Start()
		{
			base.Start();

			// The cut-in panel stays hidden until DispCutin turns it on.
			cutinPanel.gameObject.SetActive(false);

			//ゲーム背景エフェクト
			if (SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute == StoryRouteManager.Route.Route2)
			{
				SwitchKiraKiraEffect(true);
			}
			else
			{
				SwitchKiraKiraEffect(false);
			}
			// Runs after the effect choice so that all three cameras show backgrounds for the
			// stored level and route.
			ChangeBackground();
		}

		protected override IEnumerator EvolutionEvent()
		{
			yield return new WaitForSeconds(0.5f);
			int level = SingletonMonoBehaviour<GameLevelManager>.Instance.Level;
			StoryRouteManager.Route route = SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;
			// Reads the stage row for level - 1, while ShowStage reads the row for the level
			// itself.
			BaseStageItem	stage_item = SingletonMonoBehaviour<MasterDataManager>.Instance.StageMaster.Get(level - 1, route);

			if (SingletonMonoBehaviour<OverlayManager>.Instance.isActiveAndEnabled)
			{
				SingletonMonoBehaviour<OverlayManager>.Instance.enabled = false;
			}

			// Stays LevelUp for the whole sequence and is set back to Main once the camera
			// returns.
			screenState = ScreenState.LevelUp;

			if (SingletonMonoBehaviour<BonusManager>.Instance.IsBonusBannerDisplay)
			{
				SingletonMonoBehaviour<BonusManager>.Instance.CloseBonusBanner();
			}

			// The cast needs targetSpowner to be an ExTargetSpowner; any other type throws
			// InvalidCastException.
			targetSpowner.StageClear();
			//スタンプ台
			GameObject	lvupStageItemObject = ((ExTargetSpowner)targetSpowner).LvupStageItemSpown(stage_item);
			// The spawned stand must carry a NavMeshAgent. Turning the agent off stops it from
			// steering the object.
			lvupStageItemObject.GetComponent<NavMeshAgent>().enabled = false;
			//カメラ変更
			SingletonMonoBehaviour<CameraChanger>.Instance.MoveMainStageToLvUpStage();
			BackgroundManager.Change(BaseInGameSceneManager.ScreenState.Base, SingletonMonoBehaviour<CameraChanger>.Instance.getCurrentCamera(), true);

			yield return null;

			// Music drops to 0.2 and SFX rises to 3 only for this sequence; both go back to 1 near
			// the end.
			SoundManager.SetVolumeMusic(0.2f);

			AudioManager.SetVolumeSFX(3);
			// 仕掛けた箱
			AudioManager.PlaySFX(106);

			Vector3	stampDaiMove = new Vector3( 0, 0, 10);
			//スタンプ台にズームアップ
			Camera levelupCamera =  SingletonMonoBehaviour<CameraChanger>.Instance.getCurrentCamera();
			// Moves the camera 10 units toward -z each frame while z is above 20, so the zoom
			// speed depends on frame rate. From z = 50 it steps to 40, 30, 20 and stops; from z =
			// 55 it ends at 15.
			while (levelupCamera.transform.position.z > 20.0f)
			{
				levelupCamera.transform.position -= stampDaiMove;
				yield return null;
			}

			Instantiate(levelupEffect, new Vector3(0, 1, 0), new Quaternion());

			yield return new WaitForSeconds(1.0f);

			AudioManager.PlaySFX(107);

			yield return new WaitForSeconds(1.0f);

			// Declared outside the lambda so the cleanup after the waits can destroy the text. It
			// is assigned only when the fade-out callback runs.
			GameObject	clone_object	= null;
			// ブラックアウト
			SingletonMonoBehaviour<OverlayManager>.Instance.SetColor(Color.white);
			// The coroutine does not wait here. The fade to white, the fade back in, the colour
			// reset to black and the creation of the level-up text all happen in callbacks while
			// the waits below run.
			SingletonMonoBehaviour<OverlayManager>.Instance.FadeOut(()=>{
				// ブラックイン
				SingletonMonoBehaviour<OverlayManager>.Instance.FadeIn( () => {
					SingletonMonoBehaviour<OverlayManager>.Instance.SetColor(Color.black);
				});
				if(levelUpText!=null){
					clone_object	= Instantiate(levelUpText);
					clone_object.transform.SetParent( uiRoot.transform, false);
				}
				//カメラ変更
				BackgroundManager.Change(BaseInGameSceneManager.ScreenState.Base, SingletonMonoBehaviour<CameraChanger>.Instance.getCurrentCamera(),false);
			});

			AudioManager.PlaySFX(111);

			// After the zoom, the fixed waits add up to 1 + 1 + 4.2 = 6.2 seconds before the
			// camera returns.
			yield return new WaitForSeconds(4.2f);

			// カメラ戻す
			SingletonMonoBehaviour<CameraChanger>.Instance.MoveLvUpStageToMainStage();

			// Restores the characters, backgrounds and Main state before the UI is unlocked, so
			// input comes back only on the main stage.
			targetSpowner.CharacterActive();
			ChangeBackground();
			screenState = BaseInGameSceneManager.ScreenState.Main;

			SingletonMonoBehaviour<UIManager>.Instance.SetInteractable(UIManager.UIType.Main, true);

			if(levelUpText!=null){
				Destroy(clone_object);
			}

			SoundManager.SetVolumeMusic(1);
			AudioManager.SetVolumeSFX(1);
			Destroy(lvupStageItemObject);

			//演出の中でキャラを表示しないようにしていたので、ここで表示
			characterSpowner.SpownCharacter();

			//進化演出終了処理
			onFinishEvolution.Invoke();
		}

		/// <summary>
		/// Ignored while the menu is locked or while a long-tap feed is running. Otherwise it
		/// spends one small item, adds its experience, then shows the SIMPLE cut-in with no loop
		/// count.
		/// </summary>
		public override void OnTouchSmallExpItemUseButton(bool _bIsLongTap)
		{
			if (!isMenuActive)
			{
				return;
			}

			//小さいエサ
			if(m_bIsLongTap && !_bIsLongTap)
			{
				return;
			}
			m_bIsLongTap = _bIsLongTap;

			//所持しているかどうか
			if(!SingletonMonoBehaviour<ExpItemManager>.Instance.HasPossessionItem(ExpItem.ItemType.Small)){
				return;
			}

			int add_exp = SingletonMonoBehaviour<ExpItemManager>.Instance.UseItem(ExpItem.ItemType.Small);
			if(SingletonMonoBehaviour<StoryRouteManager>.Instance.clearCount > 0){
				// After at least one clear the experience is doubled; for example, 15 becomes 30.
				// CeilToInt changes nothing because the product is already whole.
				add_exp = Mathf.CeilToInt(add_exp * 2.0f);
			}

			// AddExp reports whether this feed caused a level-up. The stock is checked after the
			// item is used, so bHasItem means an item is still left.
			bool bIsLeveling = SingletonMonoBehaviour<GameLevelManager>.Instance.AddExp(add_exp);
			bool bHasItem = SingletonMonoBehaviour<ExpItemManager>.Instance.HasPossessionItem(ExpItem.ItemType.Small);

			AudioManager.PlaySFX(112);

			int level = SingletonMonoBehaviour<GameLevelManager>.Instance.Level;
			StoryRouteManager.Route route = SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;
			// Changes only the effect level passed to the cut-in, not the game level. Level 8
			// shows as 9 on Route2 and as 10 on Route3; every other case passes through unchanged.
			if (route == StoryRouteManager.Route.Route2 && level == 8)
			{
				level = 9;
			}
			if (route == StoryRouteManager.Route.Route3 && level == 8)
			{
				level = 10;
			}
			DispCutin(bIsLeveling, bHasItem, add_exp, CutoinAnimation.EFFECT_ACTION.SIMPLE, level, -1, _bIsLongTap, false);
		}

		/// <summary>
		/// Does nothing while a short-tap cut-in has the menu locked. Otherwise it closes any
		/// running (looping) cut-in and ends long-tap mode.
		/// </summary>
		public override void OnReleaseExpButton()
		{
			if (isMenuActive)
			{
				if (cutinAnimation != null && cutinAnimation.IsAnimation())
				{
					cutinAnimation.Close();
				}
				m_bIsLongTap = false;
			}
		}

		/// <summary>
		/// Always sends the experience to the gauge first. A level-up closes any open cut-in and
		/// shows none, leaving the display to the evolution sequence. If a cut-in is already
		/// playing, the new call does not restart it; only the gauge value is added.
		/// </summary>
		public void DispCutin(bool _bLevelUp, bool _bHasItem, int _iExp, CutoinAnimation.EFFECT_ACTION _eEffectAction, int _iEffectLevel, int _iCount, bool _bIsLongTap, bool _isMoviePlay)
		{
			//経験値の値はゲージが反映された段階でゲージの要素に渡す
			AddExpGaugeTargetExp(_iExp);	

			if(!_bLevelUp && !_bHasItem && !_isMoviePlay){
				// Shows an interstitial when the last item is gone, there was no level-up and the
				// caller did not ask for the movie panel.
				SingletonMonoBehaviour<AdsManager>.Instance.ShowInst("ItemCountZeroInst");
			}
			
			//カットイン演出
			if(!_bLevelUp) {
				if (cutinAnimation == null || !cutinAnimation.IsAnimation()) {
					cutinAnimation = cutinPanel.GetComponent<CutoinAnimation>();
					// Replaced on every new cut-in, so it captures this call's arguments.
					cutinAnimation.OnFinish = delegate(){
						if(!_bLevelUp && !_bHasItem){
							//大きいエサゼロVer
							if(_isMoviePlay){
								GameObject go = SingletonMonoBehaviour<OverlayManager>.Instance.AddItem(largeItemZeroMoviePanel.gameObject);
								go.GetComponent<AdsPanelManager>().timing = AdsPanelManager.AdTiming.LargeExpItemZero;
							}
						}
						// Long-tap cut-ins never lock the menu, so only short-tap ones unlock it.
						if(!_bIsLongTap){
							foreach (Button btn in menu.GetComponentsInChildren<Button>()) {
								btn.interactable = true;					
							}
							isMenuActive = true;
						}
						cutinPanel.gameObject.SetActive(false);
					};
					cutinAnimation.SetEffectLevel(_eEffectAction, _iEffectLevel);
					// Small feeds pass a count of -1 with their own tap flag. Large feeds pass 2
					// with long tap set.
					cutinAnimation.SetLoop(_bIsLongTap, _iCount);
					cutinAnimation.Reset();
					cutinPanel.gameObject.SetActive(true);
					if(!_bIsLongTap){
						foreach (Button btn in menu.GetComponentsInChildren<Button>()) {
							btn.interactable = false;					
						}
						isMenuActive = false;
					}
				}
			}else if (cutinAnimation != null){
				cutinAnimation.Close();
			}
		}


		/// <summary>
		/// The analytics event is sent before any guard, so taps that are ignored are counted too.
		/// Large feeds always pass long tap and movie play as true. That means they never lock the
		/// menu, never show the interstitial, and open the movie panel when the stock runs out
		/// without a level-up.
		/// </summary>
		public override void OnTouchLargeExpItemUseButton()
		{
			//解析
			SingletonMonoBehaviour<CGoogleAnalytics>.Instance.Tracking("main_a", "explarge", "button", 0);

			if (!isMenuActive)
			{
				return;
			}

			//所持しているかどうか
			if(!SingletonMonoBehaviour<ExpItemManager>.Instance.HasPossessionItem(ExpItem.ItemType.Large)){
				return;
			}

			int add_exp = SingletonMonoBehaviour<ExpItemManager>.Instance.UseItem(ExpItem.ItemType.Large);
			if(SingletonMonoBehaviour<StoryRouteManager>.Instance.clearCount > 0){
				add_exp = Mathf.CeilToInt(add_exp * 2.0f);
			}

			bool bIsLeveling = SingletonMonoBehaviour<GameLevelManager>.Instance.AddExp(add_exp);
			bool bHasItem = SingletonMonoBehaviour<ExpItemManager>.Instance.HasPossessionItem(ExpItem.ItemType.Large);


			int level = SingletonMonoBehaviour<GameLevelManager>.Instance.Level;
			StoryRouteManager.Route route = SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;
			if (route == StoryRouteManager.Route.Route2 && level == 8)
			{
				level = 9;
			}
			if (route == StoryRouteManager.Route.Route3 && level == 8)
			{
				level = 10;
			}

			DispCutin(bIsLeveling, bHasItem, add_exp, CutoinAnimation.EFFECT_ACTION.RICH, level, 2, true, true);
		}


		/// <summary>
		/// Replaces the stage for the current level. The odekake and bonus stages are destroyed
		/// before they are spawned again, so only one of each exists.
		/// </summary>
		protected override void ShowStage(){
			if(stage!=null){
				Destroy(stage);
			}
			int level = SingletonMonoBehaviour<GameLevelManager>.Instance.Level;
			StoryRouteManager.Route route = SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;
			BaseStageItem	stage_item = SingletonMonoBehaviour<MasterDataManager>.Instance.StageMaster.Get(level, route);
			stage = targetSpowner.StageSpown(stage_item);
			((ExTargetSpowner)targetSpowner).DestroyStageOdekake();
			((ExTargetSpowner)targetSpowner).DestroyStageBonus();
			((ExTargetSpowner)targetSpowner).StageOdekakeSpown(stage_item);
			((ExTargetSpowner)targetSpowner).StageBonusSpown(stage_item);
		}

		protected override void OpenEvolutionEvent()
		{
			// Characters are hidden after the base opens the event. EvolutionEvent spawns them
			// again at its end.
			base.OpenEvolutionEvent();

			//次のステップに演出するキャラを表示しないように修正
			characterSpowner.AllCharacterHidden();
		}

		public override void RestartGame()
		{
			Debug.Log("Restart Game ****");
			// Everything runs inside the fade-out callback. Level and route are reset first, so
			// every later read of Level and storyRoute sees the reset values.
			SingletonMonoBehaviour<OverlayManager>.Instance.FadeOut(() => {

				//レベルアップとステージ情報を初期化
				SingletonMonoBehaviour<GameLevelManager>.Instance.Reset();
				SingletonMonoBehaviour<StoryRouteManager>.Instance.Reset();
				SingletonMonoBehaviour<OverlayManager>.Instance.FadeIn(null);

				expGauge.GetComponent<ExpGauge>().Reset();
				
				//冒険ボーナス
				SingletonMonoBehaviour<BonusManager>.Instance.CloseBonusBanner();
				//ターゲットリセット
				targetSpowner.Reset();
				//エサの在庫を０にもどす
				SingletonMonoBehaviour<ExpItemManager>.Instance.Reset();
				//各ボタンの起動をONに
				SingletonMonoBehaviour<UIManager>.Instance.SetInteractable(UIManager.UIType.Main, true);
				int level = SingletonMonoBehaviour<GameLevelManager>.Instance.Level;
				StoryRouteManager.Route route = SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;
				BaseStageItem	stage_item = SingletonMonoBehaviour<MasterDataManager>.Instance.StageMaster.Get(level, route);
				// This local hides the stage field, so the field is left unchanged. The new stage
				// is destroyed when the clear-information popup closes.
				GameObject stage = targetSpowner.StageSpown( stage_item );

				// The effect is turned off here because the route has just been reset.
				SwitchKiraKiraEffect(false);

				if (SingletonMonoBehaviour<StoryRouteManager>.Instance.IsAllClear())
				{
					OpenEvolutionInfomation();
				}
				else
				{
					GameObject go = SingletonMonoBehaviour<OverlayManager>.Instance.AddItem(clearInfomation.gameObject);
					go.GetComponent<PopUpViewManager>().OnClose.AddListener(delegate
					{
						Destroy(stage);

						OpenEvolutionInfomation();
					});
				}

				//IdleCharからNormalCharに変更
				characterSpowner.SpownCharacter();
				ChangeBackground();
			});
		}

		/// <summary>
		/// Pauses items, hides characters and places the previous level's stage in the field. It
		/// then shows the route story, followed by the route select panel. Fixing a route spawns
		/// the character, stores the route, resumes items and updates the backgrounds before
		/// opening the evolution information and removing the stage.
		/// </summary>
		protected override void StartRouteSelect()
		{
			SingletonMonoBehaviour<ExpItemManager>.Instance.Suspend();
			characterSpowner.AllCharacterHidden();


			int level = SingletonMonoBehaviour<GameLevelManager>.Instance.Level;
			StoryRouteManager.Route route = SingletonMonoBehaviour<StoryRouteManager>.Instance.storyRoute;

			BaseStageItem	stage_item = SingletonMonoBehaviour<MasterDataManager>.Instance.StageMaster.Get(level-1, route);
			stage = targetSpowner.StageSpown( stage_item );


			GameObject go = SingletonMonoBehaviour<OverlayManager>.Instance.AddItem(storyRouteView.gameObject);
			go.GetComponent<PopUpViewManager>().OnClose.AddListener(delegate
			{
				GameObject go2 = SingletonMonoBehaviour<OverlayManager>.Instance.AddItem(storyRouteSelectPanel.gameObject);
				go2.GetComponent<StoryRouteSelectPopUpViewManager>().OnFixRoute.AddListener(delegate(StoryRouteManager.Route _route)
				{
					//IdleCharからNormalCharに変更
					characterSpowner.SpownCharacter(_route);
					SingletonMonoBehaviour<StoryRouteManager>.Instance.SetRoute(_route);

					SingletonMonoBehaviour<ExpItemManager>.Instance.Resume();

					//背景変更
					ChangeBackground();

					//ゲーム背景エフェクト
					if (_route == StoryRouteManager.Route.Route2)
					{
						// Turns the effect on only for Route2; no branch here turns it off.
						SwitchKiraKiraEffect(true);
					}

					OpenEvolutionInfomation();
					Destroy(stage);
				});
			});
		}

		/// <summary>
		/// The base and odekake effects always switch together.
		/// </summary>
		void SwitchKiraKiraEffect(bool isActive)
		{
			baseEffect.gameObject.SetActive(isActive);
			odekakeEffect.gameObject.SetActive(isActive);
		}


		void ChangeBackground(){
			// The base camera gets the Base state, while the onigashima and bonus cameras both get
			// the GoingOut state.
			BackgroundManager.Change(BaseInGameSceneManager.ScreenState.Base, SingletonMonoBehaviour<CameraChanger>.Instance.getBaseCamera(), false);
			BackgroundManager.Change(BaseInGameSceneManager.ScreenState.GoingOut, SingletonMonoBehaviour<CameraChanger>.Instance.getOnigashimaCamera(), false);
			BackgroundManager.Change(BaseInGameSceneManager.ScreenState.GoingOut, SingletonMonoBehaviour<CameraChanger>.Instance.getBonusCamera(), false);
		}

	}
}
