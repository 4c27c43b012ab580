using UnityEngine;
using UnityEngine.UI;
using jp.co.Fentatro.CQCommon.Common;
using jp.co.Fentatro.CQCommon.Game;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class ExpGauge : MonoBehaviour
	{
		// Values shown
		public int Level;
		public int Exp, MaxExp;

		void Start()
		{
			Show();
		}

		public void Show()
		{
			GameLevelManager lv = SingletonMonoBehaviour<GameLevelManager>.Instance;
			Level = lv.Level;
			Exp = lv.CurrentExp;
			MaxExp = lv.MaxExp;
			Text text = GetComponentInChildren<Text>();
			if (text != null)
			{
				text.text = "Lv " + Level + " " + Exp + "/" + MaxExp;
			}
		}

		public void Reset()
		{
			Show();
		}
	}
}
