// Plain stand-in for Unity's Transform (no rendering).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		Transform p;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			// Parent rotation and scale are ignored: world position is the parent's plus
			// localPosition and rotation is kept as set, unlike Unity.
			get => p == null ? localPosition : p.position + localPosition;
			set => localPosition = p == null ? value : value - p.position;
		}

		public Transform parent => p;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			Detach();
			p = parent;
			Attach();
			if (worldPositionStays)
			{
				position = world;
			}
			if (gameObject.inScene)
			{
				gameObject.Refresh();
			}
		}

		internal void Detach()
		{
			if (p)
			{
				p.children.Remove(this);
			}
			else
			{
				Host.roots.Remove(gameObject);
			}
		}

		void Attach()
		{
			if (p)
			{
				p.children.Add(this);
			}
			else if (gameObject.inScene)
			{
				Host.roots.Add(gameObject);
			}
		}

		public void SetAsLastSibling()
		{
			Detach();
			Attach();
		}
	}
}
