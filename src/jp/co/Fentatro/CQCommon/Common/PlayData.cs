/*
 * Load reads one stored value back as T, using the same JSON options that PlayDataManager writes
 * with, and falls back to the given default.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace jp.co.Fentatro.CQCommon.Common
{
	/// <summary>
	/// Saved values: key (the saving type) -> name -> value as JSON.
	/// </summary>
	public class PlayData
	{
		public Dictionary<string, Dictionary<string, JsonElement>> data = new Dictionary<string, Dictionary<string, JsonElement>>();

		public T Load<T>(string key, string name, T defaultValue)
		{
			Dictionary<string, JsonElement> values;
			JsonElement value;
			// The default is returned when either the key or the name under it is missing.
			if (data.TryGetValue(key, out values) && values.TryGetValue(name, out value))
			{
				// A stored value whose JSON shape does not fit T throws here instead of returning
				// the default.
				return value.Deserialize<T>(PlayDataManager.JsonOptions);
			}
			return defaultValue;
		}
	}
}
