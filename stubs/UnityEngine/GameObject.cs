// Plain stand-in for Unity's GameObject (no rendering).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal bool active = true;
		internal bool inScene;
		internal readonly List<Component> components = new List<Component>();
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		// Off the scene: prefabs and copies under construction.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene)
			{
				Host.roots.Add(this);
			}
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			Refresh();
		}

		// Sends Awake/OnEnable/OnDisable as the activation of this subtree changed.
		internal void Refresh()
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour m)
				{
					Host.Sync(m);
				}
				else if (c is Animator a && !activeInHierarchy)
				{
					a.Rewind();
				}
			}
			foreach (Transform c in transform.children.ToArray())
			{
				c.gameObject.Refresh();
			}
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c));

		public T[] GetComponents<T>() => Cast<T>(components.FindAll(c => c is T));

		// Active objects only, this one first, then the children depth-first.
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy)
			{
				return null;
			}
			Component c = GetComponent(type);
			for (int i = 0; c == null && i < transform.children.Count; i++)
			{
				c = transform.children[i].gameObject.GetComponentInChildren(type);
			}
			return c;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<Component>();
			Collect(typeof(T), includeInactive, list);
			return Cast<T>(list);
		}

		static T[] Cast<T>(List<Component> list) => list.ConvertAll(c => (T)(object)c).ToArray();

		internal void Collect(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					list.Add(c);
				}
			}
			foreach (Transform c in transform.children)
			{
				c.gameObject.Collect(type, includeInactive, list);
			}
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m)
			{
				Host.Sync(m);
			}
			return c;
		}

		/// <summary>
		/// Every component gets the message even on an inactive object, and a missing receiver
		/// passes silently; Unity skips inactive objects and by default logs an error when nothing
		/// receives it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				Host.Call(c, methodName, value);
			}
		}

		/// <summary>
		/// The name is matched whole, so a path with '/' finds nothing here, while Unity's Find
		/// follows such paths.
		/// </summary>
		public static GameObject Find(string name)
		{
			var list = new List<Component>();
			foreach (GameObject g in Host.Roots())
			{
				g.Collect(typeof(Transform), false, list);
			}
			return list.Find(t => t.name == name)?.gameObject;
		}
	}
}
