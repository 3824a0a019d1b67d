// Stand-in for Unity's physics: box colliders as axis-aligned boxes, trigger and collision messages, and raycasts.
// No forces or collision response: a body moves only where its scripts put it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 size = Vector3.one;

		internal bool Active { get { return enabled && !destroyed && !gameObject.destroyed && gameObject.activeInHierarchy; } }

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.localScale, c = transform.position;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
			min = c - half;
			max = c + half;
		}
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider body, Collider other)> touching = new HashSet<(Collider, Collider)>();

		static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		static Collider[] Colliders() { return GameObject.all.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Active).ToArray(); }

		/// <summary>Sends OnTriggerEnter, OnCollisionEnter and OnCollisionExit to bodies whose boxes start or stop overlapping others.</summary>
		internal static void Step()
		{
			Collider[] all = Colliders();
			var now = new List<(Collider body, Collider other)>();
			// Only colliders whose object has a Rigidbody receive messages, and no stay or trigger
			// exit message is sent, unlike Unity, which messages the trigger's object too and
			// sends OnTriggerStay, OnTriggerExit and OnCollisionStay.
			foreach (Collider body in all.Where(c => c.rigidbody))
				foreach (Collider other in all.Where(o => o.gameObject != body.gameObject))
				{
					body.Bounds(out Vector3 a0, out Vector3 a1);
					other.Bounds(out Vector3 b0, out Vector3 b1);
					if (Enumerable.Range(0, 3).All(i => Axis(a0, i) < Axis(b1, i) && Axis(b0, i) < Axis(a1, i))) now.Add((body, other));
				}
			foreach (var p in now.Where(p => !touching.Contains(p)))
				Send(p.body, p.other.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", p.other);
			foreach (var p in touching.Where(p => !now.Contains(p) && !p.other.isTrigger && p.body.Active).ToArray())
				Send(p.body, "OnCollisionExit", p.other);
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Send(Collider body, string message, Collider other)
		{
			object arg = other.isTrigger ? other : new Collision { collider = other };
			foreach (MonoBehaviour b in body.gameObject.components.OfType<MonoBehaviour>().ToArray()) b.Send(message, arg);
		}

		/// <summary>The nearest active collider that the ray meets within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (Collider c in Colliders())
			{
				c.Bounds(out Vector3 min, out Vector3 max);
				// A ray whose origin lies inside a box hits it at distance 0 here, unlike Unity,
				// where a raycast misses colliders it starts inside.
				float near = 0, far = best;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = Axis(ray.origin, i), d = Axis(ray.direction, i);
					if (d == 0)
					{
						if (o < Axis(min, i) || o > Axis(max, i)) near = far + 1;
						continue;
					}
					float t1 = (Axis(min, i) - o) / d, t2 = (Axis(max, i) - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && (hit.collider == null || near < best))
				{
					best = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}
}
