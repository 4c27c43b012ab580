using System.Collections.Generic;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class SharerPanelManager : PopUpViewManager
	{
		// Shows the item of the current stage (the first when none).
		protected void Start()
		{
			List<BaseCollectionItem> items = SingletonMonoBehaviour<MasterDataManager>.Instance.CollectionItemMaster.Items;
			int no = 0;
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].IsCurrentStageItem()) { no = i; break; }
			}
			SetCameraPosition(no);
		}

		public virtual void SetCameraPosition(int no) { }
	}
}
