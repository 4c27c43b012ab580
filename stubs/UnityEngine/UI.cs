// Plain stand-in for Unity's UI components (no rendering).
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
		public bool interactable = true;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}
