using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Common
{
	public static class GameObjectExtensions
	{
		/// <summary>
		/// The object and all its children
		/// </summary>
		public static void SetLayer(this GameObject go, int layer)
		{
			go.layer = layer;
			for (int i = 0; i < go.transform.childCount; i++)
			{
				go.transform.GetChild(i).gameObject.SetLayer(layer);
			}
		}
	}
}
