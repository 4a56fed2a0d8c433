// Plain stand-in of the Unity engine (UnityEngine): vectors, rotations about z, colours and Mathf.
// Not Unity's code: written from the calls in src/.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1f / m) : zero; } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

		/// A critically damped spring that reaches target in about smoothTime seconds of Time.deltaTime.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
			// Unlike Unity's SmoothDamp, this one takes no maxSpeed or deltaTime argument, so the
			// speed is never capped and the step is always Time.deltaTime.
			float dt = Time.deltaTime;
			float omega = 2f / Math.Max(0.0001f, smoothTime);
			float k = omega * dt;
			float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			Vector3 change = current - target;
			Vector3 temp = (currentVelocity + change * omega) * dt;
			currentVelocity = (currentVelocity - temp * omega) * decay;
			Vector3 result = target + (change + temp) * decay;
			Vector3 before = target - current, after = result - target;
			if (before.x * after.x + before.y * after.y + before.z * after.z > 0f) {
				result = target;
				currentVelocity = zero;
			}
			return result;
		}
	}

	/// Rotations about z only (a 2-D game); x and y stay 0.
	public struct Quaternion {
		public float x, y, z, w;

		public static Quaternion identity { get { return Euler(0f, 0f, 0f); } }

		public static Quaternion Euler(float x, float y, float z) {
			double half = z * Math.PI / 360.0;
			return new Quaternion { z = (float)Math.Sin(half), w = (float)Math.Cos(half) };
		}
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		float angle { get { return (float)(2.0 * Math.Atan2(z, w) * 180.0 / Math.PI); } }

		/// z in [0, 360).
		public Vector3 eulerAngles { get { return new Vector3(0f, 0f, ((angle % 360f) + 360f) % 360f); } }

		public static Quaternion Inverse(Quaternion q) { return Euler(0f, 0f, -q.angle); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return Euler(0f, 0f, a.angle + b.angle); }

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			double r = q.angle * Math.PI / 180.0, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}
}
