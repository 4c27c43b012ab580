namespace jp.co.Fentatro.CQCommon.UI
{
	/// <summary>
	/// The share panel stands over the current item's figure, as the evolution info does.
	/// </summary>
	public class SharerPanelManager : EvolutionInfomation
	{
	}
}
