/*
 * Parents popup instances under itself and runs timed fades that call back when they finish.
 */
using System.Collections;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class OverlayManager : SingletonMonoBehaviour<OverlayManager>
	{
		[SerializeField] float fadeTime = 0.5f;

		public Color color = Color.black;

		/// <summary>
		/// An active copy of the prefab under the overlay.
		/// </summary>
		public GameObject AddItem(GameObject prefab)
		{
			GameObject go = Instantiate(prefab);
			// With false, the copy keeps the prefab's local layout under the overlay rather than
			// its world position.
			go.transform.SetParent(transform, false);
			go.SetActive(true);
			return go;
		}

		public void SetColor(Color c)
		{
			color = c;
		}

		public void FadeOut(System.Action callback)
		{
			StartCoroutine(Fade(callback));
		}

		public void FadeIn(System.Action callback)
		{
			StartCoroutine(Fade(callback));
		}

		/// <summary>
		/// FadeOut and FadeIn run the same wait. The callback fires after fadeTime seconds of
		/// frames; 0.5 seconds at 60 fps is about 30 frames.
		/// </summary>
		IEnumerator Fade(System.Action callback)
		{
			for (float t = 0f; t < fadeTime; t += Time.deltaTime)
			{
				yield return null;
			}
			if (callback != null)
			{
				callback();
			}
		}
	}
}
