// Stands in for the Soomla Unity3D store SDK (Soomla.Store); no market billing.
using System.Collections.Generic;

namespace Soomla.Store
{
	// The store's items, given to SoomlaStore.Initialize.
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualGood[] GetGoods();
		VirtualCategory[] GetCategories();
	}

	public static class SoomlaStore
	{
		// Fills StoreInfo from the assets; every balance back to 0.
		public static void Initialize(IStoreAssets assets)
		{
			StoreInfo.Currencies = new List<VirtualCurrency>(assets.GetCurrencies());
			StoreInfo.CurrencyPacks = new List<VirtualCurrencyPack>(assets.GetCurrencyPacks());
			StoreInfo.Goods = new List<VirtualGood>(assets.GetGoods());
			StoreInfo.Categories = new List<VirtualCategory>(assets.GetCategories());
			StoreInventory.balances.Clear();
		}
	}

	// The items of the initialized store.
	public static class StoreInfo
	{
		public static List<VirtualCurrency> Currencies;
		public static List<VirtualCurrencyPack> CurrencyPacks;
		public static List<VirtualGood> Goods;
		public static List<VirtualCategory> Categories;
	}
}
