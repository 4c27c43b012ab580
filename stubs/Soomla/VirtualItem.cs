// Stands in for the Soomla Unity3D store SDK (Soomla.Store): items (only ItemId is read).
using System.Collections.Generic;

namespace Soomla.Store
{
	public class VirtualItem
	{
		public string ItemId;
		public VirtualItem(string itemId)
		{
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		/// <summary>
		/// This stub drops name and description; Soomla's VirtualItem keeps them as Name and
		/// Description.
		/// </summary>
		public VirtualCurrency(string name, string description, string itemId) : base(itemId) { }
	}

	public class VirtualCurrencyPack : VirtualItem
	{
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount,
			string currencyItemId, PurchaseType purchaseType) : base(itemId) { }
	}

	public class VirtualGood : VirtualItem
	{
		public VirtualGood(string itemId) : base(itemId) { }
	}

	public class EquippableVG : VirtualGood
	{
		public enum EquippingModel { LOCAL }
		public EquippableVG(EquippingModel model, string name, string description, string itemId,
			PurchaseType purchaseType) : base(itemId) { }
	}

	public class VirtualCategory
	{
		public VirtualCategory(string name, List<string> goodItemIds) { }
	}

	public class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public PurchaseWithMarket(string productId, double price) { }
	}

	public class PurchaseWithVirtualItem : PurchaseType
	{
		public PurchaseWithVirtualItem(string targetItemId, int amount) { }
	}
}
