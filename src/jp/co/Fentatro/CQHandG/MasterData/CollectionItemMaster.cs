using System.Collections.Generic;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQHandG.Game;

namespace jp.co.Fentatro.CQHandG.MasterData
{
	public class CollectionItemMaster : BaseCollectionItemMaster
	{
		public List<Entity_CollectionItem.Param> param = new List<Entity_CollectionItem.Param>();

		List<BaseCollectionItem> items;

		/// <summary>
		/// Built once from the rows, so every caller sees the same items
		/// </summary>
		public override List<BaseCollectionItem> Items
		{
			get
			{
				if (items == null)
				{
					items = new List<BaseCollectionItem>();
					foreach (Entity_CollectionItem.Param row in param)
					{
						items.Add(new CollectionItem(row));
					}
				}
				return items;
			}
		}
	}
}
