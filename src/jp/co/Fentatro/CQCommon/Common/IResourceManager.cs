/*
 * Prefab loading and capture path lookup; SingletonInitializer.ResourceManager returns the
 * component on its own object that implements this.
 */
using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Common
{
	public interface IResourceManager
	{
		GameObject LoadStage(string path);
		GameObject LoadCharacter(string path);
		GameObject LoadResourceObject(string path);
		string GetCompleteCollectionItemCapturePath(int id);
		string GetNotCompleteCollectionItemCapturePath(int id);
	}
}
