/*
 * Collection book popup. On start it lines up the book figures and selects item 0. SelectItem aims
 * the view through the SetCameraPosition hook, then fills in the name, the story for the item's
 * completion state and the capture path. Closing removes the figures before the popup is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class CollectionBook : PopUpViewManager
	{
		[SerializeField] Text nameText;
		[SerializeField] Text storyText;
		[SerializeField] Text captureText;

		protected void Start()
		{
			FindObjectOfType<TargetSpowner>().CollectionBookLineUp();
			SelectItem(0);
		}

		public void SelectItem(int no)
		{
			SetCameraPosition(no);
			BaseCollectionItem item = SingletonMonoBehaviour<MasterDataManager>.Instance.CollectionItemMaster.Items[no];
			bool complete = item.IsCompleteItem();
			nameText.text = item.Name;
			storyText.text = complete ? item.GetAfterStory() : item.GetBeforeStory();
			captureText.text = item.GetCapturePath(complete);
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
