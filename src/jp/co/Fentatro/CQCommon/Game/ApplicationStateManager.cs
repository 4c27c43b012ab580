using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.Game
{
	public class ApplicationStateManager : SingletonMonoBehaviour<ApplicationStateManager>
	{
		bool firstBoot;

		/// <summary>
		/// First boot: no play data saved yet
		/// </summary>
		void Awake()
		{
			firstBoot = !SingletonMonoBehaviour<PlayDataManager>.Instance.Exists();
		}

		public bool IsFirstBoot()
		{
			return firstBoot;
		}
	}
}
