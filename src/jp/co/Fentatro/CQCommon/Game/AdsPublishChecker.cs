/*
 * Supplies the banner check address from the GameSystem master; MasterDataManager's Awake must
 * have run first, or GameSystem is null.
 */
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// Banner publish check
	/// </summary>
	public class AdsPublishChecker : BasePublishChecker<AdsPublishChecker>
	{
		public override string GetCheckURL()
		{
			return SingletonMonoBehaviour<MasterDataManager>.Instance.GameSystem.bannerEnableCheckUrl;
		}
	}
}
