using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class AdsPanelManager : PopUpViewManager
	{
		public enum AdTiming { LargeExpItemZero }

		public AdTiming timing;

		/// <summary>
		/// The item-bonus movie, whose end starts the bonus; the panel closes.
		/// </summary>
		public void Play()
		{
			SingletonMonoBehaviour<AdsManager>.Instance.Play("UnityAds", AdsManager.MovieType.UnityAds);
			Close();
		}
	}
}
