using UnityEngine;
using UnityEngine.UI;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class CutoinAnimation : MonoBehaviour
	{
		public enum EFFECT_ACTION { SIMPLE, RICH }

		public System.Action OnFinish;

		/// <summary>
		/// Length of one SIMPLE pass
		/// </summary>
		[SerializeField] float simpleTime = 1f;
		/// <summary>
		/// Length of one RICH pass
		/// </summary>
		[SerializeField] float richTime = 2f;

		public EFFECT_ACTION effectAction;
		public int effectLevel;
		/// <summary>
		/// Passes to play; -1 plays until Close()
		/// </summary>
		int passes = 1;
		int pass;
		float timer;
		bool playing;

		public void SetEffectLevel(EFFECT_ACTION action, int level)
		{
			effectAction = action;
			effectLevel = level;
			// The panel may still be hidden here.
			Image[] imgs = GetComponentsInChildren<Image>(true);
			Sprite[] sprites = Resources.LoadAll<Sprite>("Cutin/" + level);
			if (imgs.Length > 0 && sprites.Length > 0)
			{
				imgs[0].sprite = sprites[0];
			}
		}

		public void SetLoop(bool loop, int count)
		{
			passes = loop ? count : 1;
		}

		public void Reset()
		{
			timer = 0f;
			pass = 0;
			playing = true;
		}

		public bool IsAnimation()
		{
			return playing;
		}

		/// <summary>
		/// Ends a cut-in that is playing; a finished one is not finished again.
		/// </summary>
		public void Close()
		{
			if (!playing)
			{
				return;
			}
			playing = false;
			if (OnFinish != null)
			{
				OnFinish();
			}
		}

		void Update()
		{
			if (!playing)
			{
				return;
			}
			timer += Time.deltaTime;
			float len = effectAction == EFFECT_ACTION.RICH ? richTime : simpleTime;
			if (timer < len)
			{
				return;
			}
			timer -= len;
			pass++;
			if (passes != -1 && pass >= passes)
			{
				Close();
			}
		}
	}
}
