// Stand-in for Unity's engine (UnityEngine): 2D colliders and Physics2D; a ray is tested against the world
// bounds of the active colliders (a box's size and offset under its transform).
using System;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;

		public override Bounds bounds { get { return transform.WorldBounds(offset, size); } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Vector2 point { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		// Where the ray enters the box (0 when it starts inside), or -1 when it misses it within distance.
		static float Enter(Bounds b, Vector2 origin, Vector2 dir, float distance)
		{
			float tMin = 0f, tMax = distance;
			for (int axis = 0; axis < 2; axis++)
			{
				float o = origin[axis], d = dir[axis], lo = b.min[axis], hi = b.max[axis];
				if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return -1f; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
				if (tMin > tMax) return -1f;
			}
			return tMin;
		}

		// The nearest hit; between equally near colliders the one nearest the camera (smallest z). By default every
		// layer but "Ignore Raycast" (2) is tested, as in Unity.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = ~(1 << 2))
		{
			Vector2 dir = direction.normalized;
			var best = new RaycastHit2D();
			float bestT = 0f, bestZ = 0f;
			foreach (var c in Object.FindObjectsOfType<Collider2D>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t = Enter(c.bounds, origin, dir, distance);
				if (t < 0f) continue;
				float z = c.transform.position.z;
				if (best.collider == null || t < bestT || (t == bestT && z < bestZ))
				{
					best = new RaycastHit2D { collider = c, point = origin + dir * t };
					bestT = t;
					bestZ = z;
				}
			}
			return best;
		}
	}
}
