using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Common
{
	public class BaseGameSystemMaster : ScriptableObject
	{
		/// <summary>
		/// Bonus characters at most on the field
		/// </summary>
		public int bonusTargetMax = 3;
		public string bannerEnableCheckUrl;
		/// <summary>
		/// Exp to fill each level's gauge; max level = levelExp.Length
		/// </summary>
		public int[] levelExp;
	}
}
