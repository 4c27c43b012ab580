using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Soomla.Store;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.UI;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// Base of the main scene controller: the exp gauge flow that leads to level-up, route
	/// select and restart. The game's scene manager fills in the hooks.
	/// </summary>
	public class BaseInGameSceneManager : SingletonMonoBehaviour<BaseInGameSceneManager>
	{
		public enum ScreenState { Main, Base, GoingOut, LevelUp }

		protected ScreenState screenState = ScreenState.Main;

		[SerializeField] protected TargetSpowner targetSpowner;
		[SerializeField] protected GameObject levelupEffect;
		[SerializeField] protected GameObject levelUpText;
		[SerializeField] protected GameObject uiRoot;
		[SerializeField] protected GameObject expGauge;
		[SerializeField] protected GameObject stage;
		[SerializeField] protected GameObject clearInfomation;
		[SerializeField] protected GameObject storyRouteView;
		[SerializeField] protected GameObject storyRouteSelectPanel;
		[SerializeField] protected GameObject largeItemZeroMoviePanel;
		[SerializeField] protected GameObject evolutionInfomation;
		[SerializeField] protected UnityEvent onFinishEvolution = new UnityEvent();
		[SerializeField] protected string billingItemMovieName = "UnityAds";

		protected virtual IStoreAssets GetSoomlaAssets()
		{
			return null;
		}

		protected virtual void Start()
		{
			SoomlaStore.Initialize(GetSoomlaAssets());
			// After the evolution: item generation resumes and the info popup opens
			onFinishEvolution.AddListener(() => {
				SingletonMonoBehaviour<ExpItemManager>.Instance.Resume();
				OpenEvolutionInfomation();
			});
			ShowStage();
		}

		/// <summary>
		/// The gauge shows the gain; a level rise below the max starts the evolution, reaching the
		/// max starts route select, and a full gauge at the max clears the route and restarts.
		/// </summary>
		protected void AddExpGaugeTargetExp(int exp)
		{
			ExpGauge gauge = expGauge.GetComponent<ExpGauge>();
			int shown = gauge.Level;
			gauge.Show();

			GameLevelManager lm = SingletonMonoBehaviour<GameLevelManager>.Instance;
			int maxLevel = SingletonMonoBehaviour<MasterDataManager>.Instance.GameSystem.levelExp.Length;
			if (lm.Level > shown)
			{
				if (lm.Level == maxLevel)
				{
					StartRouteSelect();
				}
				else
				{
					LevelUpEvent();
					OpenEvolutionEvent();
				}
			}
			else if (lm.Level == maxLevel && lm.CurrentExp >= lm.MaxExp)
			{
				// The main UI stays off until the restart turns it on again
				SingletonMonoBehaviour<UIManager>.Instance.SetInteractable(UIManager.UIType.Main, false);
				SingletonMonoBehaviour<StoryRouteManager>.Instance.ClearRoute();
				RestartGame();
			}
		}

		protected virtual void LevelUpEvent()
		{
		}

		protected virtual IEnumerator EvolutionEvent()
		{
			yield break;
		}

		protected virtual void OpenEvolutionEvent()
		{
			StartCoroutine(EvolutionEvent());
		}

		/// <summary>
		/// The stage is rebuilt when the info popup closes
		/// </summary>
		protected void OpenEvolutionInfomation()
		{
			GameObject go = SingletonMonoBehaviour<OverlayManager>.Instance.AddItem(evolutionInfomation);
			go.GetComponent<PopUpViewManager>().OnClose.AddListener(ShowStage);
		}

		public virtual void OnTouchSmallExpItemUseButton(bool isLongTap)
		{
		}

		public virtual void OnReleaseExpButton()
		{
		}

		public virtual void OnTouchLargeExpItemUseButton()
		{
		}

		protected virtual void ShowStage()
		{
		}

		public virtual void RestartGame()
		{
		}

		protected virtual void StartRouteSelect()
		{
		}

		public void OnTouchTriggerAdButton()
		{
			SingletonMonoBehaviour<AdsManager>.Instance.Play(billingItemMovieName, AdsManager.MovieType.UnityAds4BillingItem);
		}

		public void StartBonus(bool isBilling)
		{
			SingletonMonoBehaviour<BonusManager>.Instance.StartBonus();
		}
	}
}
