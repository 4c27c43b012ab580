/*
 * Holds a spawned character's collection item and center position, its zombie and movable flags,
 * and the scales it uses on stage and in the book.
 */
using UnityEngine;

namespace jp.co.Fentatro.CQCommon.Game
{
	/// <summary>
	/// A spawned character: its item, state and scales.
	/// </summary>
	public class TargetController : MonoBehaviour
	{
		public bool isZombie = false;
		public bool isMovable = true;

		[SerializeField] float scale = 1f;
		[SerializeField] float bookScale = 1f;

		public BaseCollectionItem CollectionItem { get; set; }
		public Vector3 CenterPosition { get; set; }

		public void SetNormal()
		{
			isZombie = false;
		}

		public void SetZombie()
		{
			isZombie = true;
		}

		public void SetMovable(bool movable)
		{
			isMovable = movable;
			// A character with a NavMeshAgent is held in place by stopping the agent; one without
			// an agent only gets the flag changed.
			NavMeshAgent agent = GetComponent<NavMeshAgent>();
			if (agent != null)
			{
				agent.isStopped = !movable;
			}
		}

		public float GetScale()
		{
			return scale;
		}

		public float GetCollectionBookScale()
		{
			return bookScale;
		}
	}
}
