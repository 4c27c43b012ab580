/*
 * Bonus reward popup. On start it gives one unit of the store's first currency, then calls the
 * balance hook.
 */
using UnityEngine.UI;
using Soomla.Store;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class GiveBonusItemInfo : PopUpViewManager
	{
		public Text MyCoin;

		/// <summary>
		/// The reward: one coin.
		/// </summary>
		protected void Start()
		{
			StoreInventory.GiveItem(StoreInfo.Currencies[0].ItemId, 1);
			SetItemBalance();
		}

		protected virtual void SetItemBalance()
		{
		}
	}
}
