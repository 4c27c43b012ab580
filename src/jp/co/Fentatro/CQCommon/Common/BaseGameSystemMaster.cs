using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Common
{
	public class BaseGameSystemMaster : ScriptableObject
	{
		// Bonus characters at most on the field
		public int bonusTargetMax = 3;
		public string bannerEnableCheckUrl;
		// Exp to fill each level's gauge; max level = levelExp.Length
		public int[] levelExp;
	}
}
