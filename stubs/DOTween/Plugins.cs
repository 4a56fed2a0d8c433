// Small working replacement of DOTween's value plugins (DG.Tweening.Plugins): how each kind of value
// moves between its start and end. Not DOTween's code: written from the calls in src/.
using UnityEngine;

namespace DG.Tweening.Plugins {
	/// Unclamped, so eases that overshoot (InBack) pass beyond the ends.
	public static class Interpolate {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Color Lerp(Color a, Color b, float t) { return new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t)); }
	}
}
