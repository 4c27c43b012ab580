namespace jp.co.Fentatro.CQCommon.UI
{
	public class AdsPanelManager : PopUpViewManager
	{
		public enum AdTiming { Normal, LargeExpItemZero }

		public AdTiming timing;
	}
}
