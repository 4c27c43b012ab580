// Plain stand-in for Unity's Camera, Material and MeshRenderer (no rendering).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour { }

	public class Material : Object
	{
		readonly HashSet<string> keywords = new HashSet<string>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void EnableKeyword(string keyword) => keywords.Add(keyword);
		public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
		public void SetColor(string name, Color color) => colors[name] = color;
		public Color GetColor(string name)
		{
			Color c;
			colors.TryGetValue(name, out c);
			return c;
		}
	}

	public class MeshRenderer : Component
	{
		/// <summary>
		/// Gives the stored array itself; Unity gives a new array of instanced copies.
		/// </summary>
		public Material[] materials { get; set; } = new Material[0];
	}
}
