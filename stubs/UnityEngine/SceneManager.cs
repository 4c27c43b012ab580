// Plain stand-in for Unity's scene management (no rendering).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
