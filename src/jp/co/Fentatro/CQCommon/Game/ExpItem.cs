/*
 * Names the two kinds of exp item that ExpItemManager stocks.
 */
namespace jp.co.Fentatro.CQCommon.Game
{
	public class ExpItem
	{
		public enum ItemType { Small, Large }
	}
}
