using System;

namespace jp.co.Fentatro.CQCommon.Common
{
	/// <summary>
	/// Counts wall-clock time from its start point, so it keeps running while the game is off.
	/// </summary>
	[Serializable]
	public class GameTimer
	{
		public DateTime time = DateTime.Now;

		public double GetTotalSeconds()
		{
			return (DateTime.Now - time).TotalSeconds;
		}

		public void ResetTimer()
		{
			time = DateTime.Now;
		}
	}
}
