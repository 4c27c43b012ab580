/*
 * Maps text keys to display text; getText indexes the dictionary directly, so an unknown key
 * throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Common
{
	public class LanguageMaster : ScriptableObject
	{
		/// <summary>
		/// key -> display text
		/// </summary>
		public Dictionary<string, string> texts = new Dictionary<string, string>();

		public string getText(string key)
		{
			return texts[key];
		}
	}
}
