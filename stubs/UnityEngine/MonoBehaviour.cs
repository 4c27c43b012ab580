// Plain stand-in for Unity's MonoBehaviour and coroutines (no rendering).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Runs the first step now, the rest from Host.Frame.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// The routine starts even when the object is inactive, while Unity refuses with an
			// error.
			var c = new Coroutine { owner = this, frame = Host.frame };
			c.stack.Add(routine);
			Host.routines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.routines)
			{
				if (c.owner == this)
				{
					c.done = true;
				}
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal int frame;
		internal bool done;
		internal readonly List<IEnumerator> stack = new List<IEnumerator>();
		float wait;
		Coroutine waitFor;

		// Runs to the next yield that waits.
		internal void Step()
		{
			if (wait > 1e-4f && (wait -= Time.deltaTime) > 1e-4f || waitFor != null && !waitFor.done)
			{
				return;
			}
			while (!done && stack.Count > 0)
			{
				IEnumerator e = stack[stack.Count - 1];
				if (!e.MoveNext())
				{
					stack.RemoveAt(stack.Count - 1);
					continue;
				}
				if (e.Current is IEnumerator n)
				{
					stack.Add(n);
					continue;
				}
				wait = (e.Current as WaitForSeconds)?.seconds ?? 0f;
				waitFor = e.Current as Coroutine;
				return;
			}
			done = true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
