using System.Collections.Generic;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.Common
{
	public abstract class BaseCollectionItemMaster : ScriptableObject
	{
		// All items, in master data order
		public abstract List<BaseCollectionItem> Items { get; }
	}
}
