// Plain stand-in for Unity's navigation components (no rendering).
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public bool isStopped;
	}

	public class NavMeshObstacle : Behaviour
	{
		public Vector3 size = Vector3.one;
	}
}
