using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Sounds sheet: SFX clips by id and music groups.
/// </summary>
public class Entity_audio : ScriptableObject
{
	public List<Sheet> sheets = new List<Sheet>();

	[System.Serializable]
	public class Sheet
	{
		public List<Param> list = new List<Param>();
	}

	[System.Serializable]
	public class Param
	{
		public int id;
		/// <summary>
		/// "SFX" or "SOUND"
		/// </summary>
		public string type;
		public string group;
		public string clipname;
		public string path;
	}
}
