// Stand-in for Unity's engine: physics reduced to box colliders (Ray, RaycastHit, Collider, BoxCollider, Physics).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collider : Component
	{
		static int nextId;
		internal int id = NewId();

		internal static int NewId()
		{
			return ++nextId;
		}
		bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}

		// The world box; a plain Collider is a point.
		internal virtual void GetBox(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			// Rotation is not applied, so the box stays axis-aligned; Unity's BoxCollider turns
			// with its transform.
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + center;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			bool any = false;
			foreach (RaycastHit h in Cast(ray.origin, ray.direction, float.PositiveInfinity))
				if (!any || h.distance < hitInfo.distance)
				{
					hitInfo = h;
					any = true;
				}
			return any;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			// layerMask is ignored and every collider counts, whereas Unity skips layers outside
			// the mask.
			return Cast(origin, direction.normalized, distance).ToArray();
		}

		static float Axis(Vector3 v, int i)
		{
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}

		// Slab test against every active enabled collider of the scene.
		static List<RaycastHit> Cast(Vector3 o, Vector3 d, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.lifeActive)
					continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					if (col == null || !col.enabled)
						continue;
					Vector3 min, max;
					col.GetBox(out min, out max);
					double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
					bool miss = false;
					for (int i = 0; i < 3 && !miss; i++)
					{
						double oi = Axis(o, i), di = Axis(d, i), lo = Axis(min, i), hi = Axis(max, i);
						if (Math.Abs(di) < 1e-9)
						{
							miss = oi < lo || oi > hi;
							continue;
						}
						double t1 = (lo - oi) / di, t2 = (hi - oi) / di;
						tmin = Math.Max(tmin, Math.Min(t1, t2));
						tmax = Math.Min(tmax, Math.Max(t1, t2));
					}
					if (miss || tmax < Math.Max(tmin, 0))
						continue;
					// An origin inside a box gives a hit at distance 0; Unity's raycasts miss a
					// collider they start in.
					float t = (float)Math.Max(tmin, 0);
					if (t > maxDistance)
						continue;
					hits.Add(new RaycastHit { collider = col, point = o + d * t, distance = t });
				}
			}
			return hits;
		}
	}
}
