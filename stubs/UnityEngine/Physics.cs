// Stand-in for the Unity engine (not Unity): plain physics. 3D rays against box colliders, 2D rays and
// 2D boxes, and 2D bodies with velocity and gravity that stop on solid boxes and report contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast (Ray ray, out RaycastHit hitInfo) { return Raycast (ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }

		// The nearest box the ray enters within maxDistance, on a layer of the mask.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in EngineHost.Components ().OfType<BoxCollider> ()) {
				if (!box.enabled || !box.gameObject.activeInHierarchy || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				Vector3 s = box.transform.lossyScale;
				// Box rotation is ignored, so the box is axis-aligned around its scaled center;
				// Unity uses the collider's orientation.
				Vector3 c = box.transform.position + Vector3.Scale (box.center, s), half = Vector3.Scale (box.size, s) * 0.5f;
				// With near starting at 0, a ray whose origin lies inside a box hits it at
				// distance 0; Unity's Physics.Raycast does not detect colliders that contain the
				// origin.
				float near = 0f, far = maxDistance;
				if (!Slab (ray.origin.x, ray.direction.x, c.x, Math.Abs (half.x), ref near, ref far) ||
					!Slab (ray.origin.y, ray.direction.y, c.y, Math.Abs (half.y), ref near, ref far) ||
					!Slab (ray.origin.z, ray.direction.z, c.z, Math.Abs (half.z), ref near, ref far) || near >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { collider = box, distance = near, point = ray.GetPoint (near) };
			}
			return hitInfo.collider != null;
		}

		internal static bool Slab (float origin, float dir, float center, float half, ref float near, ref float far)
		{
			float lo = center - half, hi = center + half;
			if (Math.Abs (dir) < 1e-7f) return origin >= lo && origin <= hi;
			float t1 = (lo - origin) / dir, t2 = (hi - origin) / dir;
			near = Math.Max (near, Math.Min (t1, t2));
			far = Math.Min (far, Math.Max (t1, t2));
			return near <= far;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 Half { get { return Vector2.zero; } }

		internal Vector2 Center { get { return (Vector2)transform.position + (Vector2)Vector3.Scale (offset, transform.lossyScale); } }

		internal bool Live { get { return enabled && gameObject.activeInHierarchy; } }

		internal bool Overlaps (Collider2D o, float margin)
		{
			Vector2 d = Center - o.Center, h = Half + o.Half;
			return Math.Abs (d.x) < h.x - margin && Math.Abs (d.y) < h.y - margin;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		internal override Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y)) * 0.5f; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public static implicit operator bool (RaycastHit2D hit) { return hit.collider != null; }
	}

	public class Collision2D
	{
		public Vector2 relativeVelocity { get; internal set; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool freezeRotation;
		internal HashSet<Collider2D> contacts = new HashSet<Collider2D> (), triggers = new HashSet<Collider2D> ();

		internal override Component CloneFor (GameObject go)
		{
			Rigidbody2D rb = (Rigidbody2D)base.CloneFor (go);
			rb.contacts = new HashSet<Collider2D> ();
			rb.triggers = new HashSet<Collider2D> ();
			return rb;
		}

	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2 (0, -9.81f);

		static IEnumerable<Collider2D> Colliders { get { return EngineHost.Components ().OfType<Collider2D> ().Where (c => c.Live).ToList (); } }

		// A zero direction finds the collider that holds the origin.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction)
		{
			RaycastHit2D best = new RaycastHit2D { distance = float.PositiveInfinity };
			Vector2 dir = direction.normalized;
			foreach (Collider2D c in Colliders) {
				// Rotation is ignored here as well; Unity casts against the rotated shape.
				Vector2 ctr = c.Center, h = c.Half;
				float near = 0f, far = float.PositiveInfinity;
				if (!Physics.Slab (origin.x, dir.x, ctr.x, h.x, ref near, ref far) || !Physics.Slab (origin.y, dir.y, ctr.y, h.y, ref near, ref far) || near >= best.distance) continue;
				best = new RaycastHit2D { collider = c, distance = near, point = origin + dir * near };
			}
			return best;
		}

		/// <summary>
		/// Bodies move one axis at a time and are pushed out of any solid box they overlap, with
		/// velocity on that axis set to zero; mass, friction, bounce and rotation play no part,
		/// unlike Unity's physics solver.
		/// </summary>
		internal static void Step (float dt)
		{
			if (dt <= 0f) return;
			List<Collider2D> all = Colliders.ToList ();
			foreach (Rigidbody2D rb in EngineHost.Components ().OfType<Rigidbody2D> ().Where (r => r.gameObject.activeInHierarchy).ToList ()) {
				Collider2D[] own = all.Where (c => c.gameObject == rb.gameObject).ToArray ();
				Collider2D body = own.FirstOrDefault (c => !c.isTrigger);
				HashSet<Collider2D> touched = new HashSet<Collider2D> ();
				Dictionary<Collider2D, Vector2> hitSpeed = new Dictionary<Collider2D, Vector2> ();
				rb.velocity += gravity * rb.gravityScale * dt;
				for (int axis = 0; axis < 2; axis++) {
					Vector3 p = rb.transform.position;
					float step = (axis == 0 ? rb.velocity.x : rb.velocity.y) * dt;
					if (axis == 0) p.x += step;
					else p.y += step;
					rb.transform.position = p;
					if (body == null) continue;
					foreach (Collider2D o in all) {
						if (o.gameObject == rb.gameObject || o.isTrigger || !body.Overlaps (o, 1e-4f)) continue;
						Vector2 d = body.Center - o.Center, h = body.Half + o.Half;
						p = rb.transform.position;
						Rigidbody2D other = o.GetComponent<Rigidbody2D> ();
						hitSpeed [o] = rb.velocity - (other != null ? other.velocity : Vector2.zero);
						if (axis == 0) {
							p.x += (step > 0 || (step == 0 && d.x < 0) ? -1 : 1) * (h.x - Math.Abs (d.x));
							rb.velocity.x = 0;
						} else {
							p.y += (step > 0 || (step == 0 && d.y < 0) ? -1 : 1) * (h.y - Math.Abs (d.y));
							rb.velocity.y = 0;
						}
						rb.transform.position = p;
						touched.Add (o);
					}
				}
				foreach (Collider2D o in touched.Except (rb.contacts)) Collide (rb, o, "OnCollisionEnter2D", hitSpeed [o]);
				foreach (Collider2D o in touched.Intersect (rb.contacts)) Collide (rb, o, "OnCollisionStay2D", hitSpeed [o]);
				foreach (Collider2D o in rb.contacts.Except (touched)) Collide (rb, o, "OnCollisionExit2D", Vector2.zero);
				rb.contacts = touched;
				HashSet<Collider2D> inside = new HashSet<Collider2D> (all.Where (o => o.gameObject != rb.gameObject && (o.isTrigger || own.Any (c => c.isTrigger)) && own.Any (c => c.Overlaps (o, 0f))));
				foreach (Collider2D o in inside.Except (rb.triggers)) Trigger (rb, own, o, "OnTriggerEnter2D");
				foreach (Collider2D o in rb.triggers.Except (inside)) Trigger (rb, own, o, "OnTriggerExit2D");
				rb.triggers = inside;
			}
		}

		static void Collide (Rigidbody2D rb, Collider2D other, string message, Vector2 speed)
		{
			if (other.destroyed || rb.destroyed) return;
			rb.gameObject.SendMessage (message, new Collision2D { relativeVelocity = speed });
			if (!other.destroyed) other.gameObject.SendMessage (message, new Collision2D { relativeVelocity = -speed });
		}

		static void Trigger (Rigidbody2D rb, Collider2D[] own, Collider2D other, string message)
		{
			if (other.destroyed || rb.destroyed) return;
			rb.gameObject.SendMessage (message, other);
			if (!other.destroyed) other.gameObject.SendMessage (message, own [0]);
		}
	}
}
