// Plain stand-in of Unity's 2-D physics (UnityEngine): no joints or motors are simulated. Each fixed step
// moves bodies by their velocities, then tells scripts of colliders whose bounds start to overlap;
// Linecast finds colliders by their bounds. Not Unity's code: written from the calls in src/.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
	}

	public class PhysicsMaterial2D : Object {
		public float friction = 0.4f;
	}

	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		internal abstract void Bounds(out Vector2 min, out Vector2 max);
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override void Bounds(out Vector2 min, out Vector2 max) {
			Vector3 c = transform.position;
			min = new Vector2(c.x - radius, c.y - radius);
			max = new Vector2(c.x + radius, c.y + radius);
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);

		/// The bounds of the turned box.
		internal override void Bounds(out Vector2 min, out Vector2 max) {
			Vector3 c = transform.position, right = transform.rotation * new Vector3(size.x / 2, 0f), up = transform.rotation * new Vector3(0f, size.y / 2);
			float hx = Math.Abs(right.x) + Math.Abs(up.x), hy = Math.Abs(right.y) + Math.Abs(up.y);
			min = new Vector2(c.x - hx, c.y - hy);
			max = new Vector2(c.x + hx, c.y + hy);
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public struct JointMotor2D {
		public float motorSpeed, maxMotorTorque;
	}

	public struct JointSuspension2D {
		public float dampingRatio, frequency;
	}

	public class Joint2D : Behaviour {}

	public class HingeJoint2D : Joint2D {}

	public class WheelJoint2D : Joint2D {
		public JointMotor2D motor;
		public JointSuspension2D suspension;
		public bool useMotor;
	}

	public static class Physics2D {
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders() {
			return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
		}

		/// The nearest enabled collider on a layer in layerMask that the segment crosses.
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			var hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.Bounds(out Vector2 min, out Vector2 max);
				float enter = 0f, exit = 1f;
				if (Slab(start.x, end.x, min.x, max.x, ref enter, ref exit) && Slab(start.y, end.y, min.y, max.y, ref enter, ref exit) && enter < nearest) {
					nearest = enter;
					hit.collider = c;
				}
			}
			return hit;
		}

		static bool Slab(float from, float to, float min, float max, ref float enter, ref float exit) {
			float d = to - from;
			if (Math.Abs(d) < 1e-9f) return from >= min && from <= max;
			float t0 = (min - from) / d, t1 = (max - from) / d;
			enter = Math.Max(enter, Math.Min(t0, t1));
			exit = Math.Min(exit, Math.Max(t0, t1));
			return enter <= exit;
		}

		internal static void Step() {
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				body.transform.position = body.transform.position + (Vector3)body.velocity * Host.fixedStep;
				body.transform.rotation = Quaternion.Euler(0f, 0f, body.transform.rotation.eulerAngles.z + body.angularVelocity * Host.fixedStep);
			}
			List<Collider2D> colliders = Colliders();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				colliders[i].Bounds(out Vector2 minA, out Vector2 maxA);
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					b.Bounds(out Vector2 minB, out Vector2 maxB);
					if (a.gameObject == b.gameObject || minA.x >= maxB.x || minB.x >= maxA.x || minA.y >= maxB.y || minB.y >= maxA.y) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) {
						Contact(a, b);
						Contact(b, a);
					}
				}
			}
			touching = now;
		}

		static void Contact(Collider2D self, Collider2D other) {
			if (!self || !other) return;
			object arg = self.isTrigger || other.isTrigger ? other : new Collision2D { gameObject = other.gameObject };
			string message = arg is Collider2D ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
			foreach (Component c in self.gameObject.components.ToArray()) {
				if (c is MonoBehaviour m && m.awoken && m.enabled) m.Send(message, arg);
			}
		}
	}
}
