using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQHandG.MasterData
{
	public class GameSystemMaster : BaseGameSystemMaster
	{
		// Seconds between rewarded videos
		public int adMoviePlayInterval = 300;
		public string adMovieEnableCheckUrl;
	}
}
