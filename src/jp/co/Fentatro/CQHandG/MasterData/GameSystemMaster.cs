using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQHandG.MasterData
{
	public class GameSystemMaster : BaseGameSystemMaster
	{
		/// <summary>
		/// Seconds between rewarded videos
		/// </summary>
		public int adMoviePlayInterval = 300;
		public string adMovieEnableCheckUrl;
	}
}
