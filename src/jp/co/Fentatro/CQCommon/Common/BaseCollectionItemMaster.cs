using System.Collections.Generic;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.Common
{
	public abstract class BaseCollectionItemMaster : ScriptableObject
	{
		/// <summary>
		/// All items, in master data order
		/// </summary>
		public abstract List<BaseCollectionItem> Items { get; }

		/// <summary>
		/// The item of the current level and route (the first when none)
		/// </summary>
		public int CurrentItemIndex()
		{
			for (int i = 0; i < Items.Count; i++)
			{
				if (Items[i].IsCurrentStageItem())
				{
					return i;
				}
			}
			return 0;
		}
	}
}
