// Unity engine stand-in: 2D physics, plain and axis-aligned (rotation ignored). Bodies integrate gravity, drag,
// forces and velocity; dynamic bodies are pushed out of solid boxes; collision and trigger messages; Linecast; layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionDetectionMode2D { Discrete, Continuous }

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public float drag;
		public bool isKinematic;
		public CollisionDetectionMode2D collisionDetectionMode;
		internal Vector2 force;

		public void AddForce (Vector2 force) { this.force += force; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal Rigidbody2D body;
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);
	}

	public class Collision2D
	{
		public Collider2D collider { get; private set; }
		internal Collision2D (Collider2D other) { collider = other; }
		public GameObject gameObject { get { return collider.body != null ? collider.body.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance, fraction;
		public Transform transform
		{
			get
			{
				if (collider == null) return null;
				var body = Physics2D.BodyOf (collider);
				return body != null ? body.transform : collider.transform;
			}
		}
		public static implicit operator bool (RaycastHit2D hit) { return hit.collider != null; }
	}

	public struct LayerMask
	{
		public static int NameToLayer (string layerName) { return Physics2D.Layer (layerName); }
	}

	public static class Physics2D
	{
		const float Touch = 0.01f, Slop = 1e-4f;
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> ();
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)> ();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static HashSet<(Collider2D, Collider2D)> triggers = new HashSet<(Collider2D, Collider2D)> ();

		struct Box { public float x0, y0, x1, y1; }

		internal static void Reset () { layers.Clear (); ignored.Clear (); contacts.Clear (); triggers.Clear (); }

		internal static int Layer (string name)
		{
			if (name == "Default") return 0;
			// An unknown name gets the next free number from 8 up; Unity's NameToLayer returns -1
			// for a layer that is not defined.
			if (!layers.TryGetValue (name, out int n)) layers[name] = n = 8 + layers.Count;
			return n;
		}

		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore = true)
		{
			if (ignore) ignored.Add (LayerPair (layer1, layer2)); else ignored.Remove (LayerPair (layer1, layer2));
		}
		static (int, int) LayerPair (int a, int b) { return (Math.Min (a, b), Math.Max (a, b)); }
		static bool Ignored (Collider2D a, Collider2D b) { return ignored.Contains (LayerPair (a.gameObject.layer, b.gameObject.layer)); }

		internal static Rigidbody2D BodyOf (Collider2D c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				var body = t.gameObject.GetComponent<Rigidbody2D> ();
				if (body != null) return body;
			}
			return null;
		}

		static List<BoxCollider2D> LiveColliders ()
		{
			return Engine.AllComponents ().OfType<BoxCollider2D> ().Where (c => c.enabled && c.gameObject.activeInHierarchy).ToList ();
		}

		static Box BoxOf (BoxCollider2D c)
		{
			Vector3 p = c.transform.position, s = c.transform.lossyScale;
			float cx = p.x + c.offset.x * s.x, cy = p.y + c.offset.y * s.y;
			float hx = Math.Abs (c.size.x * s.x) / 2f, hy = Math.Abs (c.size.y * s.y) / 2f;
			return new Box { x0 = cx - hx, y0 = cy - hy, x1 = cx + hx, y1 = cy + hy };
		}

		static void Overlap (Box a, Box b, out float ox, out float oy)
		{
			ox = Math.Min (a.x1, b.x1) - Math.Max (a.x0, b.x0);
			oy = Math.Min (a.y1, b.y1) - Math.Max (a.y0, b.y0);
		}

		static bool Solid (Collider2D c, Collider2D o)
		{
			return !c.isTrigger && !o.isTrigger && !ReferenceEquals (c.body, o.body) && !Ignored (c, o);
		}

		static bool Dynamic (Collider2D c) { return c.body != null && !c.body.isKinematic; }

		static (Collider2D, Collider2D) Key (Collider2D a, Collider2D b) { return a.GetInstanceID () < b.GetInstanceID () ? (a, b) : (b, a); }

		static void Move (Rigidbody2D body, float dx, float dy)
		{
			Vector3 p = body.transform.position;
			body.transform.position = new Vector3 (p.x + dx, p.y + dy, p.z);
		}

		internal static void Step (float dt)
		{
			var bodies = Engine.AllComponents ().OfType<Rigidbody2D> ().Where (b => b.gameObject.activeInHierarchy).ToList ();
			foreach (var b in bodies)
			{
				if (!b.isKinematic)
					b.velocity = (b.velocity + (new Vector2 (0f, -9.81f) * b.gravityScale + b.force) * dt) * (1f / (1f + b.drag * dt));
				b.force = Vector2.zero;
				Move (b, b.velocity.x * dt, b.velocity.y * dt);
			}

			var cols = LiveColliders ();
			foreach (var c in cols) c.body = BodyOf (c);

			// Push each dynamic body out of solid boxes, the deepest overlap first, along the axis of least overlap.
			foreach (var b in bodies.Where (b => !b.isKinematic))
				for (int pass = 0; pass < 8; pass++)
				{
					float best = 0f, bx = 0f, by = 0f, dirX = 0f, dirY = 0f;
					foreach (var c in cols.Where (c => c.body == b))
						foreach (var o in cols.Where (o => Solid (c, o)))
						{
							Box p = BoxOf (c), q = BoxOf (o);
							Overlap (p, q, out float ox, out float oy);
							if (ox <= Slop || oy <= Slop || ox * oy <= best) continue;
							best = ox * oy; bx = ox; by = oy;
							dirX = p.x0 + p.x1 < q.x0 + q.x1 ? -1f : 1f;
							dirY = p.y0 + p.y1 < q.y0 + q.y1 ? -1f : 1f;
						}
					if (best == 0f) break;
					if (bx < by)
					{
						Move (b, dirX * bx, 0f);
						if (b.velocity.x * dirX < 0f) b.velocity.x = 0f;
					}
					else
					{
						Move (b, 0f, dirY * by);
						if (b.velocity.y * dirY < 0f) b.velocity.y = 0f;
					}
				}

			var nowContacts = new HashSet<(Collider2D, Collider2D)> ();
			var nowTriggers = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					BoxCollider2D a = cols[i], b = cols[j];
					if ((a.body == null && b.body == null) || ReferenceEquals (a.body, b.body) || Ignored (a, b)) continue;
					Overlap (BoxOf (a), BoxOf (b), out float ox, out float oy);
					if (a.isTrigger || b.isTrigger)
					{
						if (ox > 0f && oy > 0f) nowTriggers.Add (Key (a, b));
					}
					else if ((Dynamic (a) || Dynamic (b)) && ox > -Touch && oy > -Touch)
						nowContacts.Add (Key (a, b));
				}

			var entered = nowContacts.Where (p => !contacts.Contains (p)).ToList ();
			var exited = triggers.Where (p => !nowTriggers.Contains (p)).ToList ();
			var old = triggers;
			contacts = nowContacts;
			triggers = nowTriggers;
			foreach (var p in exited) Both (p, "OnTriggerExit2D", false);
			foreach (var p in nowTriggers.ToList ()) Both (p, old.Contains (p) ? "OnTriggerStay2D" : "OnTriggerEnter2D", false);
			// Solid contacts get only OnCollisionEnter2D; Unity also sends OnCollisionStay2D and
			// OnCollisionExit2D.
			foreach (var p in entered) Both (p, "OnCollisionEnter2D", true);
		}

		// Sends a message to each side (its collider's object and, if different, its body's object) about the other side.
		static void Both ((Collider2D, Collider2D) pair, string message, bool collision)
		{
			Send (pair.Item1, message, collision ? new Collision2D (pair.Item2) : (object)pair.Item2);
			Send (pair.Item2, message, collision ? new Collision2D (pair.Item1) : (object)pair.Item1);
		}

		static void Send (Collider2D to, string message, object arg)
		{
			Engine.SendToObject (to.gameObject, message, arg);
			if (to.body != null && to.body.gameObject != to.gameObject) Engine.SendToObject (to.body.gameObject, message, arg);
		}

		public static RaycastHit2D Linecast (Vector2 start, Vector2 end, int layerMask)
		{
			var hit = new RaycastHit2D ();
			Vector2 d = end - start;
			foreach (var c in LiveColliders ())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Box b = BoxOf (c);
				float t0 = 0f, t1 = 1f;
				if (!Slab (start.x, d.x, b.x0, b.x1, ref t0, ref t1) || !Slab (start.y, d.y, b.y0, b.y1, ref t0, ref t1)) continue;
				if (hit.collider == null || t0 < hit.fraction)
					hit = new RaycastHit2D { collider = c, fraction = t0, point = start + d * t0, distance = d.magnitude * t0 };
			}
			return hit;
		}

		static bool Slab (float s, float d, float lo, float hi, ref float t0, ref float t1)
		{
			if (Math.Abs (d) < 1e-9f) return s >= lo && s <= hi;
			float a = (lo - s) / d, b = (hi - s) / d;
			t0 = Math.Max (t0, Math.Min (a, b));
			t1 = Math.Min (t1, Math.Max (a, b));
			return t0 <= t1;
		}
	}
}
