// Plain stand-in for Unity's player loop (no rendering). Host, not a Unity API, runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame;
		internal const BindingFlags All = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "PlayData");
		public static GameObject[] Roots() => roots.ToArray();

		// One frame: Starts, Updates, coroutines, animators, then the destroys.
		public static void Frame(float dt)
		{
			frame++;
			Time.deltaTime = dt;
			var all = new List<Component>();
			foreach (GameObject g in Roots())
			{
				g.Collect(typeof(MonoBehaviour), false, all);
			}
			foreach (MonoBehaviour m in all)
			{
				if (!m.started && m.awoken && m.isActiveAndEnabled)
				{
					m.started = true;
					Call(m, "Start");
				}
			}
			// Only Start and Update are sent each frame; Unity's FixedUpdate and LateUpdate never
			// run here.
			foreach (MonoBehaviour m in all)
			{
				if (m.started && m.isActiveAndEnabled)
				{
					Call(m, "Update");
				}
			}
			foreach (Coroutine r in routines.ToArray())
			{
				if (r.frame != frame && !r.done)
				{
					r.frame = frame;
					r.Step();
				}
			}
			routines.RemoveAll(r => r.done);
			all.Clear();
			foreach (GameObject g in Roots())
			{
				g.Collect(typeof(Animator), false, all);
			}
			foreach (Animator a in all)
			{
				if (a.enabled)
				{
					a.Tick();
				}
			}
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				if (o is GameObject g)
				{
					g.transform.Detach();
				}
				else if (o is Component c)
				{
					c.gameObject.components.Remove(c);
				}
				// Destroyed behaviours get OnDisable through Mark but never OnDestroy, which Unity
				// also sends.
				Mark(o, false);
			}
		}

		// Empties the scene (its objects read as destroyed) and resets time and random.
		public static void Clear()
		{
			foreach (GameObject g in roots)
			{
				Mark(g, true);
			}
			roots.Clear();
			routines.Clear();
			doomed.Clear();
			Time.deltaTime = 0f;
			Random.InitState(0);
			Resources.cache.Clear();
		}

		// Marks the object, and a GameObject's components and children, destroyed (OnDisable follows).
		static void Mark(Object o, bool quiet)
		{
			o.destroyed = true;
			if (o is MonoBehaviour m && !quiet)
			{
				Sync(m);
			}
			if (!(o is GameObject g))
			{
				return;
			}
			foreach (Component c in g.components.ToArray())
			{
				Mark(c, quiet);
			}
			foreach (Transform t in g.transform.children.ToArray())
			{
				Mark(t.gameObject, quiet);
			}
		}

		// Awake on first activation, OnEnable/OnDisable on changes; coroutines stop when inactive.
		internal static void Sync(MonoBehaviour m)
		{
			GameObject g = m.gameObject;
			if (!m.awoken && !m.destroyed && g.inScene && g.activeInHierarchy)
			{
				m.awoken = true;
				Call(m, "Awake");
			}
			bool act = !m.destroyed && g.inScene && g.activeInHierarchy, on = act && m.awoken && m.enabled;
			if (on != m.live)
			{
				m.live = on;
				Call(m, on ? "OnEnable" : "OnDisable");
			}
			if (!act)
			{
				m.StopAllCoroutines();
			}
		}

		// Calls a method by name (private too, most derived first), converting a string argument.
		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo mi;
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out mi))
			{
				for (Type k = type; k != null && mi == null; k = k.BaseType)
				{
					foreach (MethodInfo i in k.GetMethods(All))
					{
						if (i.Name == name && i.GetParameters().Length <= 1)
						{
							mi = i;
						}
					}
				}
			}
			methods[(type, name)] = mi;
			if (mi == null)
			{
				return;
			}
			ParameterInfo[] ps = mi.GetParameters();
			Type t = ps.Length == 1 ? ps[0].ParameterType : null;
			if (t == null)
			{
				arg = null;
			}
			else if (arg == null)
			{
				arg = t.IsValueType ? Activator.CreateInstance(t) : null;
			}
			else if (!t.IsInstanceOfType(arg))
			{
				arg = t.IsEnum ? Enum.Parse(t, arg.ToString(), true) : Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture);
			}
			mi.Invoke(c, BindingFlags.DoNotWrapExceptions, null, t == null ? null : new[] { arg }, null);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// Lies in the system temp folder unless Host.PersistentDataPath is set, where Unity gives
		/// a fixed per-platform folder.
		/// </summary>
		public static string persistentDataPath => Host.PersistentDataPath;
	}
}
