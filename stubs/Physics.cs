// Stand-in for the Unity engine: plain 2D physics. A Rigidbody2D's velocity moves its object each
// frame, and gravity pulls a Dynamic body (a Kinematic one moves only as its script sets); colliders
// that begin to overlap get OnTriggerEnter2D or OnCollisionEnter2D; rays find the colliders they
// cross. The one collision response: a Dynamic body's solid collider is set back on top of the
// solid ground (a collider with no Rigidbody2D) that it overlaps, and stops falling.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode2D { Force, Impulse }
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		public RigidbodyType2D bodyType;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
			velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}
	}

	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;

		internal Vector2 Center { get { return transform.TransformPoint(offset); } }
		// Half extents of the box, or the radius twice for a circle, in world units.
		internal abstract Vector2 Half { get; }
		internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override Vector2 Half { get { float r = radius * Math.Max(Scale.x, Scale.y); return new Vector2(r, r); } }
	}

	// Axis-aligned, whatever the object's rotation.
	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
		internal override Vector2 Half { get { return new Vector2(size.x * Scale.x, size.y * Scale.y) / 2f; } }
	}

	public class Collision2D {
		internal Collision2D(Collider2D other) { collider = other; }
		public Collider2D collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Vector2 point, normal;
		public float distance;
		public Transform transform { get { return collider?.transform; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public static class Physics2D {
		internal static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		// How far a body that stands on the ground sinks into it, so that it keeps touching it.
		const float Skin = 0.01f;

		internal static void Simulate() {
			var enabled = Engine.Live<Collider2D>().FindAll(c => c.enabled);
			var ground = enabled.FindAll(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() is null);
			foreach (Rigidbody2D rb in Engine.Live<Rigidbody2D>()) {
				if (rb.bodyType == RigidbodyType2D.Static) continue;
				// It moves first and then gains gravity, so that a speed capped in FixedUpdate (the
				// parachute's) is the speed it moves at.
				rb.transform.position += (Vector3)(rb.velocity * Time.fixedDeltaTime);
				if (rb.bodyType == RigidbodyType2D.Dynamic) {
					rb.velocity += (Vector2)Physics.gravity * rb.gravityScale * Time.fixedDeltaTime;
					Land(rb, ground);
				}
			}
			// Bounds once per frame, sorted by left edge, so that only neighbours on x are compared.
			var cols = enabled.Select(c => new Shape(c)).OrderBy(b => b.c.x - b.h.x).ToArray();
			var now = new HashSet<(int, int)>();
			var begun = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length && cols[j].c.x - cols[j].h.x <= cols[i].c.x + cols[i].h.x; j++) {
					// the older collider first, whatever the positions
					Collider2D a = cols[i].col, b = cols[j].col;
					if (a.id > b.id) (a, b) = (b, a);
					if ((object)a.go == b.go || !Overlap(cols[i], cols[j])) continue;
					if (now.Add((a.id, b.id)) && !touching.Contains((a.id, b.id))) begun.Add((a, b));
				}
			touching = now;
			foreach (var (a, b) in begun) {
				if (!a.go.Live || !b.go.Live) continue;
				if (a.isTrigger || b.isTrigger) {
					Engine.Send(a.go, "OnTriggerEnter2D", b);
					Engine.Send(b.go, "OnTriggerEnter2D", a);
				} else {
					Engine.Send(a.go, "OnCollisionEnter2D", new Collision2D(b));
					Engine.Send(b.go, "OnCollisionEnter2D", new Collision2D(a));
				}
			}
		}

		// A solid body that overlaps the ground is set back on top of it, and its fall stops.
		static void Land(Rigidbody2D rb, List<Collider2D> ground) {
			Collider2D own = rb.GetComponent<Collider2D>();
			if (own is null || !own.enabled || own.isTrigger) return;
			foreach (Collider2D g in ground) {
				Shape body = new Shape(own), under = new Shape(g);
				if (!Overlap(body, under)) continue;
				float sink = under.c.y + under.h.y - (body.c.y - body.h.y) - Skin;
				if (sink > 0f) rb.transform.position += new Vector3(0f, sink, 0f);
				if (rb.velocity.y < 0f) rb.velocity = new Vector2(rb.velocity.x, 0f);
			}
		}

		// A collider's world centre and half extents (the radius twice for a circle).
		struct Shape {
			public Collider2D col;
			public Vector2 c, h;
			public bool circle;
			public Shape(Collider2D col) { this.col = col; c = col.Center; h = col.Half; circle = col is CircleCollider2D; }
		}

		static bool Overlap(Shape a, Shape b) {
			if (a.circle && b.circle) return (a.c - b.c).sqrMagnitude <= (a.h.x + b.h.x) * (a.h.x + b.h.x);
			if (!a.circle && !b.circle) return Math.Abs(a.c.x - b.c.x) <= a.h.x + b.h.x && Math.Abs(a.c.y - b.c.y) <= a.h.y + b.h.y;
			if (b.circle) (a, b) = (b, a);
			// a is the circle, b the box
			Vector2 nearest = new Vector2(Mathf.Clamp(a.c.x, b.c.x - b.h.x, b.c.x + b.h.x), Mathf.Clamp(a.c.y, b.c.y - b.h.y, b.c.y + b.h.y));
			return (nearest - a.c).sqrMagnitude <= a.h.x * a.h.x;
		}

		// The colliders that the (endless) ray crosses, nearest first; one holding the origin is at
		// distance 0. The normal is the hit object's up.
		public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results) {
			Vector2 d = direction.normalized;
			var hits = new List<(float t, float centre, Collider2D c)>();
			foreach (Collider2D c in Engine.Live<Collider2D>()) {
				float t = c.enabled ? Enter(c, origin, d) : -1f;
				if (t >= 0f) hits.Add((t, (c.Center - origin).sqrMagnitude, c));
			}
			int n = 0;
			foreach (var h in hits.OrderBy(h => h.t).ThenBy(h => h.centre).Take(results.Length))
				results[n++] = new RaycastHit2D { collider = h.c, distance = h.t, point = origin + d * h.t, normal = h.c.transform.up };
			return n;
		}

		// How far along the ray it enters the collider, 0 if it starts inside, -1 if it misses.
		static float Enter(Collider2D c, Vector2 o, Vector2 d) {
			Vector2 centre = c.Center, half = c.Half;
			if (c is CircleCollider2D) {
				Vector2 m = o - centre;
				float b = Vector2.Dot(m, d), k = m.sqrMagnitude - half.x * half.x;
				if (k <= 0f) return 0f;
				float disc = b * b - k;
				return b > 0f || disc < 0f ? -1f : -b - (float)Math.Sqrt(disc);
			}
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int axis = 0; axis < 2; axis++) {
				float oo = axis == 0 ? o.x : o.y, dd = axis == 0 ? d.x : d.y;
				float lo = (axis == 0 ? centre.x - half.x : centre.y - half.y), hi = (axis == 0 ? centre.x + half.x : centre.y + half.y);
				if (Math.Abs(dd) < 1e-8f) {
					if (oo < lo || oo > hi) return -1f;
					continue;
				}
				float t1 = (lo - oo) / dd, t2 = (hi - oo) / dd;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near > far || far < 0f ? -1f : Math.Max(near, 0f);
		}
	}
}
