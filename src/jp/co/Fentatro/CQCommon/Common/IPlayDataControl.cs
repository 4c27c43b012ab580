/*
 * Components that read their state from loaded play data and write it back; AdsManager.Start calls
 * LoadData with PlayDataManager's loaded data.
 */
namespace jp.co.Fentatro.CQCommon.Common
{
	public interface IPlayDataControl
	{
		void LoadData(PlayData data);
		void SaveData();
	}
}
