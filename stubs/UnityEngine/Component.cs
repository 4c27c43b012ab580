// Plain stand-in for Unity's Component and Behaviour (no rendering).
namespace UnityEngine
{
	public class Component : Object
	{
		// Message state, kept here so Instantiate does not copy it.
		internal bool awoken, started, live;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
				{
					return;
				}
				on = value;
				if (this is MonoBehaviour m)
				{
					Host.Sync(m);
				}
			}
		}

		public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
	}
}
