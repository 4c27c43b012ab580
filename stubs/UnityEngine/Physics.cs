// Plain stand-in for Unity's physics (no rendering).
namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest active, enabled collider whose centre is within its radius of the ray.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction / (float)System.Math.Sqrt(Dot(direction, direction));
			float best = float.PositiveInfinity;
			foreach (GameObject g in Host.roots)
			{
				foreach (Collider c in g.GetComponentsInChildren<Collider>())
				{
					float t = Mathf.Clamp(Dot(c.transform.position - origin, d), 0f, maxDistance);
					Vector3 off = origin + d * t - c.transform.position;
					if (c.enabled && Dot(off, off) <= c.radius * c.radius && t < best)
					{
						best = t;
						hitInfo.collider = c;
					}
				}
			}
			return hitInfo.collider != null;
		}

		static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}
}
