using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class EvolutionInfomation : PopUpViewManager
	{
		/// <summary>
		/// Lines up the book's figures and shows the one of the current stage's item.
		/// </summary>
		protected void Start()
		{
			FindObjectOfType<TargetSpowner>().CollectionBookLineUp();
			SetCameraPosition(SingletonMonoBehaviour<MasterDataManager>.Instance.CollectionItemMaster.CurrentItemIndex());
		}

		public override void Close()
		{
			FindObjectOfType<TargetSpowner>().CollectionBookClear();
			base.Close();
		}

		public virtual void SetCameraPosition(int no)
		{
		}
	}
}
