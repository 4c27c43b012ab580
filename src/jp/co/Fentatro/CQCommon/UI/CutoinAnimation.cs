using UnityEngine;
using UnityEngine.UI;

namespace jp.co.Fentatro.CQCommon.UI
{
	public class CutoinAnimation : MonoBehaviour
	{
		public enum EFFECT_ACTION { SIMPLE, RICH }

		public System.Action OnFinish;

		// Length of one pass
		[SerializeField] float simpleTime = 1f, richTime = 2f;

		public EFFECT_ACTION effectAction;
		public int effectLevel;
		// Passes to play; -1 plays until Close()
		public int passes = 1;
		public int pass;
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

		// Ends a cut-in that is playing; a finished one is not finished again.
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
