// Plain stand-in for Unity's Object (no rendering).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Host.doomed.Add(obj);
			}
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Host.Roots())
			{
				if (g.GetComponentInChildren(type) is Component c)
				{
					return c;
				}
			}
			return null;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			Owner(copy).transform.position = position;
			Owner(copy).transform.rotation = rotation;
			return copy;
		}

		// Copies the tree and each component's fields; references inside the tree point at the copies.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = Owner(original);
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(src, null, map);
			foreach (var pair in map)
			{
				if (pair.Value is GameObject g)
				{
					g.inScene = true;
				}
				else if (!(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			copy.name = src.name + "(Clone)";
			Host.roots.Add(copy);
			copy.Refresh();
			return (T)map[original];
		}

		static GameObject Owner(Object o) => o as GameObject ?? (o as Component).gameObject;

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, false) { active = src.active, layer = src.layer, tag = src.tag };
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localScale = src.transform.localScale;
			g.transform.rotation = src.transform.rotation;
			if (parent != null)
			{
				g.transform.SetParent(parent, false);
			}
			foreach (Component c in src.components)
			{
				if (!(c is Transform))
				{
					map[c] = g.AddComponent(c.GetType());
				}
			}
			foreach (Transform child in src.transform.children)
			{
				Clone(child.gameObject, g.transform, map);
			}
			return g;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			// All instance fields are copied, private unserialized ones too, but readonly ones
			// keep their defaults, and UnityEvents start empty; Unity copies only serialized
			// fields and deep-copies serializable class values, which here stay shared between
			// original and copy.
			for (Type k = from.GetType(); k != typeof(Component); k = k.BaseType)
			{
				foreach (FieldInfo f in k.GetFields(Host.All))
				{
					if (f.IsInitOnly)
					{
						continue;
					}
					object v = f.GetValue(from);
					if (v is Events.UnityEventBase)
					{
						v = Activator.CreateInstance(v.GetType());
					}
					else if (v is IList l && (v is Array || v.GetType().IsGenericType))
					{
						IList n = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType(), l);
						for (int i = 0; i < n.Count; i++)
						{
							n[i] = Remap(n[i], map);
						}
						v = n;
					}
					else
					{
						v = Remap(v, map);
					}
					f.SetValue(to, v);
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map) => v is Object o && map.TryGetValue(o, out Object m) ? m : v;
	}
}
