// Plain stand-in for Unity's Resources (no rendering).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object => Load(path) as T;

		public static Object Load(string path)
		{
			Object o;
			string file = Path.Combine(Root, path + ".json");
			if (cache.TryGetValue(path, out o) || !File.Exists(file))
			{
				return o;
			}
			JsonNode json = JsonNode.Parse(File.ReadAllText(file));
			Type type = FindType(json);
			o = type == typeof(GameObject) ? Build(json, null) : (Object)json.Deserialize(type, options);
			o.name = o.name ?? Path.GetFileName(path);
			return cache[path] = o;
		}

		// One asset per file of the folder, named by the file, in name order.
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Root, path);
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
			Array.Sort(files, StringComparer.Ordinal);
			var result = new T[files.Length];
			for (int i = 0; i < files.Length; i++)
			{
				// Each file yields a new blank T with only its name set; the file is not read and
				// counts whatever its type, whereas Unity loads the stored assets and returns only
				// those of type T.
				result[i] = (T)Activator.CreateInstance(typeof(T), true);
				result[i].name = Path.GetFileNameWithoutExtension(files[i]);
			}
			return result;
		}

		// A prefab stays off the scene and gets no messages until instantiated.
		static GameObject Build(JsonNode json, Transform parent)
		{
			var g = new GameObject((string)json["name"], false)
			{
				active = (bool?)json["active"] ?? true,
				layer = (int?)json["layer"] ?? 0,
				tag = (string)json["tag"] ?? "Untagged"
			};
			g.transform.localPosition = json["localPosition"]?.Deserialize<Vector3>(options) ?? Vector3.zero;
			g.transform.localScale = json["localScale"]?.Deserialize<Vector3>(options) ?? Vector3.one;
			if (parent)
			{
				g.transform.SetParent(parent, false);
			}
			foreach (JsonNode c in json["components"]?.AsArray() ?? new JsonArray())
			{
				Type type = FindType(c);
				Component comp = type == typeof(Transform) ? g.transform : g.AddComponent(type);
				foreach (var pair in c.AsObject())
				{
					FieldInfo f = null;
					for (Type k = type; f == null && k != null; k = k.BaseType)
					{
						f = k.GetField(pair.Key, Host.All);
					}
					if (f != null)
					{
						f.SetValue(comp, pair.Value.Deserialize(f.FieldType, options));
					}
				}
			}
			foreach (JsonNode c in json["children"]?.AsArray() ?? new JsonArray())
			{
				Build(c, g.transform);
			}
			return g;
		}

		static Type FindType(JsonNode json)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.GetType((string)json["type"]) is Type t)
				{
					return t;
				}
			}
			return null;
		}
	}
}
