using System.Collections.Generic;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	public class CollectItemManager : SingletonMonoBehaviour<CollectItemManager>
	{
		/// <summary>
		/// A random item of the current level and route, or null when there is none.
		/// </summary>
		public BaseCollectionItem GetSpownableEnemy()
		{
			List<BaseCollectionItem> list = new List<BaseCollectionItem>();
			foreach (BaseCollectionItem item in SingletonMonoBehaviour<MasterDataManager>.Instance.CollectionItemMaster.Items)
			{
				if (item.IsCurrentStageItem())
				{
					list.Add(item);
				}
			}
			if (list.Count == 0)
			{
				return null;
			}
			return list[Random.Range(0, list.Count)];
		}
	}
}
