using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Common
{
	/// <summary>
	/// Play data in one JSON file under Application.persistentDataPath.
	/// </summary>
	public class PlayDataManager : SingletonMonoBehaviour<PlayDataManager>
	{
		public static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { IncludeFields = true };

		[SerializeField] string fileName = "playdata.json";

		string FilePath
		{
			get
			{
				return Path.Combine(Application.persistentDataPath, fileName);
			}
		}

		/// <summary>
		/// A saved file is there
		/// </summary>
		public bool Exists()
		{
			return File.Exists(FilePath);
		}

		/// <summary>
		/// Empty play data when nothing is saved
		/// </summary>
		public PlayData Load()
		{
			PlayData playData = new PlayData();
			if (Exists())
			{
				playData.data = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(FilePath));
			}
			return playData;
		}

		/// <summary>
		/// Merges the values into those stored under the key and writes the file.
		/// </summary>
		public void Save(string key, Dictionary<string, object> dict)
		{
			PlayData playData = Load();
			Dictionary<string, JsonElement> values;
			if (!playData.data.TryGetValue(key, out values))
			{
				values = new Dictionary<string, JsonElement>();
				playData.data[key] = values;
			}
			foreach (KeyValuePair<string, object> pair in dict)
			{
				values[pair.Key] = JsonSerializer.SerializeToElement(pair.Value, JsonOptions);
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(playData.data));
		}
	}
}
