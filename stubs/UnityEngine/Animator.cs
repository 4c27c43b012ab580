// Plain stand-in for Unity's Animator (no rendering).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// One state: length 0 waits for a trigger; onEnter is sent on entering; needsBool skips it while off.
	[Serializable]
	public class AnimatorStateDef
	{
		public string name;
		public float length;
		public string onEnter, needsBool;
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public int shortNameHash;
		public float normalizedTime;
		public bool IsName(string name) => this.name == name;
	}

	public class Animator : Behaviour
	{
		public List<AnimatorStateDef> states = new List<AnimatorStateDef>();
		int current = -1;
		float time;
		readonly Dictionary<int, float> values = new Dictionary<int, float>();
		readonly HashSet<int> triggers = new HashSet<int>();

		// FNV-1a, stable between runs.
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name)
			{
				h = (h ^ c) * 16777619;
			}
			return (int)h;
		}

		public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
		public void SetBool(int id, bool value) => values[id] = value ? 1f : 0f;
		public bool GetBool(string name) => GetBool(StringToHash(name));
		public bool GetBool(int id) => GetFloat(id) != 0f || triggers.Contains(id);
		public void SetFloat(int id, float value) => values[id] = value;
		/// <summary>
		/// Any id is accepted and an unset one reads 0 with no warning, while Unity warns about a
		/// parameter its controller does not define.
		/// </summary>
		public float GetFloat(int id)
		{
			float v;
			values.TryGetValue(id, out v);
			return v;
		}
		public void SetInteger(int id, int value) => SetFloat(id, value);
		public int GetInteger(int id) => (int)GetFloat(id);
		public void SetTrigger(string name) => triggers.Add(StringToHash(name));

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (!Ready())
			{
				return default;
			}
			AnimatorStateDef s = states[current];
			int h = StringToHash(s.name);
			return new AnimatorStateInfo { name = s.name, shortNameHash = h, normalizedTime = s.length > 0f ? time / s.length : 0f };
		}

		/// <summary>
		/// The state changes at once and layer is ignored, while Unity applies Play on the next
		/// animator update; an unknown hash is skipped silently, where Unity logs an error.
		/// </summary>
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			for (int i = 0; i < states.Count; i++)
			{
				if (StringToHash(states[i].name) == stateNameHash)
				{
					Enter(i, normalizedTime > 0f ? normalizedTime * states[i].length : 0f);
				}
			}
		}

		internal void Tick()
		{
			if (!Ready())
			{
				return;
			}
			AnimatorStateDef s = states[current];
			time += Time.deltaTime;
			if (s.length > 0f ? time >= s.length - 1e-4f : triggers.Count > 0)
			{
				if (s.length <= 0f)
				{
					triggers.Clear();
				}
				for (int n = 1; n <= states.Count; n++)
				{
					int i = (current + n) % states.Count;
					string b = states[i].needsBool;
					if (string.IsNullOrEmpty(b) || GetBool(b))
					{
						Enter(i, 0f);
						break;
					}
				}
			}
		}

		// As in Unity, a deactivated animator loses its state and parameters.
		internal void Rewind()
		{
			current = -1;
			values.Clear();
			triggers.Clear();
		}

		// The first state plays when first needed.
		bool Ready()
		{
			if (current < 0 && states.Count > 0)
			{
				Enter(0, 0f);
			}
			return current >= 0;
		}

		void Enter(int index, float at)
		{
			current = index;
			time = at;
			if (at <= 0f && !string.IsNullOrEmpty(states[index].onEnter))
			{
				gameObject.SendMessage(states[index].onEnter);
			}
		}
	}

	public class RuntimeAnimatorController : Object { }
}
