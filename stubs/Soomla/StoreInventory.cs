// Stands in for the Soomla Unity3D store SDK (Soomla.Store): balances kept in memory.
using System.Collections.Generic;

namespace Soomla.Store
{
	public static class StoreInventory
	{
		internal static Dictionary<string, int> balances = new Dictionary<string, int>();

		public static int GetItemBalance(string itemId)
		{
			int balance;
			balances.TryGetValue(itemId, out balance);
			return balance;
		}

		public static void GiveItem(string itemId, int amount)
		{
			balances[itemId] = GetItemBalance(itemId) + amount;
		}

		// Empties every balance.
		public static void Clear()
		{
			balances.Clear();
		}
	}
}
