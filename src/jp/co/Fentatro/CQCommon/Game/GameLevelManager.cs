using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// Player level and exp. The exp to fill each level comes from the game system master; its
	/// length is the max level.
	/// </summary>
	public class GameLevelManager : SingletonMonoBehaviour<GameLevelManager>
	{
		int level = 1;
		int currentExp = 0;

		public int Level
		{
			get
			{
				return level;
			}
		}
		public int CurrentExp
		{
			get
			{
				return currentExp;
			}
		}
		public int MaxExp
		{
			get
			{
				return LevelExp[level - 1];
			}
		}

		int[] LevelExp
		{
			get
			{
				return SingletonMonoBehaviour<MasterDataManager>.Instance.GameSystem.levelExp;
			}
		}

		/// <summary>
		/// True when the gauge filled: below the max the level rises and exp restarts at 0; at
		/// the max the gauge stays full.
		/// </summary>
		public bool AddExp(int exp)
		{
			currentExp += exp;
			if (currentExp < MaxExp)
			{
				return false;
			}
			if (level < LevelExp.Length)
			{
				level++;
				currentExp = 0;
			}
			else
			{
				currentExp = MaxExp;
			}
			return true;
		}

		public void Reset()
		{
			level = 1;
			currentExp = 0;
		}
	}
}
