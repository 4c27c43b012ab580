using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class EvolutionInfomation : PopUpViewManager
	{
		// Shows the figure of the current stage's item.
		protected void Start()
		{
			SetCameraPosition(SingletonMonoBehaviour<MasterDataManager>.Instance.CollectionItemMaster.CurrentItemIndex());
		}

		public virtual void SetCameraPosition(int no) { }
	}
}
