/*
 * Displays the player's balance of the first store currency in the MyCoin label, using a localized
 * template text.
 */
using UnityEngine;
using jp.co.Fentatro.CQCommon;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.UI;
using Soomla;
using Soomla.Store;

public class ExGiveBonusItemInfo : GiveBonusItemInfo
{
	/// <summary>
	/// アイテム数反映
	/// 仮想通貨ボタンからの反映
	/// </summary>
	protected override void SetItemBalance()
	{
		var Language = SingletonMonoBehaviour<MasterDataManager>.Instance.Language;
		string ItemNo = StoreInfo.Currencies[0].ItemId;
		string Text = Language.getText("review_bonus_item_infomation");
		// The balance fills the template's {0} placeholder; any higher placeholder index throws
		// FormatException.
		string setText = string.Format(Text, StoreInventory.GetItemBalance(ItemNo));
		MyCoin.text = setText;
	}
}
