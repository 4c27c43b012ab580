/*
 * Stage master. Rows are wrapped in StageItem objects on the first Get and reused after that. Get
 * scans them in row order and returns the first one matching both level and route, or null when
 * none matches.
 */
using System.Collections.Generic;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;
using jp.co.Fentatro.CQHandG.Game;

namespace jp.co.Fentatro.CQHandG.MasterData
{
	public class StageMaster : BaseStageMaster
	{
		public List<Entity_Stage.Param> param = new List<Entity_Stage.Param>();

		List<StageItem> items;

		/// <summary>
		/// The first stage with that level and route
		/// </summary>
		public override BaseStageItem Get(int level, StoryRouteManager.Route route)
		{
			if (items == null)
			{
				items = new List<StageItem>();
				foreach (Entity_Stage.Param row in param)
				{
					items.Add(new StageItem(row));
				}
			}
			foreach (StageItem item in items)
			{
				if (item.level == level && item.route == route)
				{
					return item;
				}
			}
			return null;
		}
	}
}
