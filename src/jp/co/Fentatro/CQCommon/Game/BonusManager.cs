using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// Adventure bonus: the banner and the bonus characters.
	/// </summary>
	public class BonusManager : SingletonMonoBehaviour<BonusManager>
	{
		[SerializeField] GameObject bonusBanner;

		public bool IsBonusBannerDisplay
		{
			get
			{
				return bonusBanner.activeSelf;
			}
		}

		/// <summary>
		/// A bonus character per spawn point (the spawner caps them)
		/// </summary>
		public void StartBonus()
		{
			bonusBanner.SetActive(true);
			TargetSpowner spowner = FindObjectOfType<TargetSpowner>();
			for (int i = 0; i < spowner.BonusSpownCount; i++)
			{
				spowner.BonusSpown(SingletonMonoBehaviour<CollectItemManager>.Instance.GetSpownableEnemy());
			}
		}

		public void CloseBonusBanner()
		{
			bonusBanner.SetActive(false);
			FindObjectOfType<TargetSpowner>().BonusClear();
		}
	}
}
