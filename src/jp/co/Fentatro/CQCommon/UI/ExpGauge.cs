/*
 * Text gauge showing the level and exp from GameLevelManager. Level keeps the level last shown,
 * and BaseInGameSceneManager compares it with the new level to detect a level-up.
 */
using UnityEngine;
using UnityEngine.UI;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class ExpGauge : MonoBehaviour
	{
		/// <summary>
		/// Level shown
		/// </summary>
		public int Level;

		void Start()
		{
			Show();
		}

		public void Show()
		{
			GameLevelManager lv = SingletonMonoBehaviour<GameLevelManager>.Instance;
			Level = lv.Level;
			int exp = lv.CurrentExp;
			int maxExp = lv.MaxExp;
			Text text = GetComponentInChildren<Text>();
			if (text != null)
			{
				text.text = "Lv " + Level + " " + exp + "/" + maxExp;
			}
		}

		public void Reset()
		{
			Show();
		}
	}
}
