using System.Collections;
using UnityEngine;
using jp.co.Fentatro.CQCommon.Common;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class OverlayManager : SingletonMonoBehaviour<OverlayManager>
	{
		[SerializeField] float fadeTime = 0.5f;

		public Color color = Color.black;
		// 0 clear, 1 covered
		public float alpha;

		// An active copy of the prefab under the overlay.
		public GameObject AddItem(GameObject prefab)
		{
			GameObject go = Instantiate(prefab);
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
			StartCoroutine(Fade(0f, 1f, callback));
		}

		public void FadeIn(System.Action callback)
		{
			StartCoroutine(Fade(1f, 0f, callback));
		}

		IEnumerator Fade(float from, float to, System.Action callback)
		{
			for (float t = 0f; t < fadeTime; t += Time.deltaTime)
			{
				alpha = Mathf.Lerp(from, to, t / fadeTime);
				yield return null;
			}
			alpha = to;
			if (callback != null)
			{
				callback();
			}
		}
	}
}
