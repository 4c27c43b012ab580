/*
 * Keeps name-keyed ad controllers and gives subclasses hooks for setup, play data and video
 * playback, all of which do nothing here. Start runs Initialize, then LoadData with
 * PlayDataManager's loaded data, then InitializeAd. ShowInst shows the interstitial registered
 * under a name and ignores unknown names; BannerShow shows every registered banner.
 */
using System.Collections.Generic;
using UnityEngine;
using Talvirio.Ads;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// Ads by object name: interstitials, banners and videos. The game's subclass fills the lists
	/// and plays the videos.
	/// </summary>
	public class AdsManager : SingletonMonoBehaviour<AdsManager>, IPlayDataControl
	{
		public enum MovieType { UnityAds, UnityAds4BillingItem }

		protected Dictionary<string, AndCController> _adList = new Dictionary<string, AndCController>();
		protected Dictionary<string, AMoAdController> _amoadList = new Dictionary<string, AMoAdController>();
		protected Dictionary<string, UnityAdsPlayer> _unityAdsList = new Dictionary<string, UnityAdsPlayer>();

		protected virtual void Start()
		{
			Initialize();
			// LoadData comes after Initialize and before InitializeAd, so ad setup in a subclass
			// can already use the loaded play data.
			LoadData(SingletonMonoBehaviour<PlayDataManager>.Instance.Load());
			InitializeAd();
		}

		protected virtual void Initialize()
		{
		}

		public virtual void LoadData(PlayData data)
		{
		}

		public virtual void SaveData()
		{
		}

		public virtual void InitializeAd()
		{
		}

		public virtual void Play(string objName, MovieType type = MovieType.UnityAds)
		{
		}

		/// <summary>
		/// Interstitial
		/// </summary>
		public void ShowInst(string name)
		{
			AndCController ad;
			if (_adList.TryGetValue(name, out ad))
			{
				ad.Show();
			}
		}

		public void BannerShow()
		{
			foreach (AMoAdController ad in _amoadList.Values)
			{
				ad.Show();
			}
		}
	}
}
