// Plain stand-in for Unity's asset types (no rendering).
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => System.Activator.CreateInstance<T>();
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }
}
