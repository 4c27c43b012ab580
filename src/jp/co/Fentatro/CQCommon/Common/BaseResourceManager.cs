/*
 * Loads stage, character and other prefabs from Resources by path, returning null when nothing is
 * found there. Capture paths are built from an item id, e.g. id 12 gives Capture/Complete/12 or
 * Capture/NotComplete/12.
 */
using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Common
{
	/// <summary>
	/// Prefabs come from Resources; captures are named by item id.
	/// </summary>
	public class BaseResourceManager<T> : SingletonMonoBehaviour<T>, IResourceManager where T : MonoBehaviour
	{
		public GameObject LoadStage(string path)
		{
			return Resources.Load<GameObject>(path);
		}

		public GameObject LoadCharacter(string path)
		{
			return Resources.Load<GameObject>(path);
		}

		public GameObject LoadResourceObject(string path)
		{
			return Resources.Load<GameObject>(path);
		}

		public string GetCompleteCollectionItemCapturePath(int id)
		{
			return "Capture/Complete/" + id;
		}

		public string GetNotCompleteCollectionItemCapturePath(int id)
		{
			return "Capture/NotComplete/" + id;
		}
	}
}
