// Plain stand-in for Unity's Mathf, Random, Debug and LayerMask (no rendering).
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Deg2Rad = 0.0174532924f;
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	// Seeded, so runs repeat.
	public static class Random
	{
		static System.Random rng = new System.Random(0);
		public static void InitState(int seed) => rng = new System.Random(seed);
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public struct LayerMask
	{
		/// <summary>
		/// Built-in layers 1 to 7 are blank here, so names such as "Water" or "UI" give -1, while
		/// Unity gives their indices.
		/// </summary>
		static readonly string[] names = { "Default", "", "", "", "", "", "", "", "Enemy", "Base", "Onigashima", "Bonus", "LevelUp", "Texture" };
		public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
	}
}
