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
		// Fills StoreInfo from the assets; the balances are kept.
		public static void Initialize(IStoreAssets assets)
		{
			StoreInfo.Currencies = new List<VirtualCurrency>(assets.GetCurrencies());
		}
	}

	// The items of the initialized store.
	public static class StoreInfo
	{
		public static List<VirtualCurrency> Currencies;
	}
}
