// Small working replacement of DOTween (DG.Tweening): tweens start from the value at their first step,
// advance by scaled Time.deltaTime each frame, end exactly on the end value, and stop when killed or
// when their target is destroyed. Not DOTween's code: written from the calls in src/.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Plugins;

namespace DG.Tweening {
	/// <summary>
	/// Five eases only, unlike DOTween, which has many more, Linear among them; Eased treats any
	/// value it does not name as OutQuad.
	/// </summary>
	public enum Ease { OutQuad, InExpo, OutExpo, InOutExpo, InBack }

	public class Tweener {
		internal object target;
		internal float duration, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal bool started, killed;
		internal Action begin;
		internal Action<float, bool> apply;

		public Tweener SetEase(Ease ease) {
			this.ease = ease;
			return this;
		}

		internal float Eased(float t) {
			switch (ease) {
				case Ease.InExpo: return t == 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
				case Ease.OutExpo: return t == 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
				case Ease.InOutExpo:
					if (t == 0f || t == 1f) return t;
					return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
				case Ease.InBack: return t * t * (2.70158f * t - 1.70158f);
				default: return t * (2 - t);
			}
		}
	}

	public static class DOTween {
		static readonly List<Tweener> tweens = new List<Tweener>();

		static DOTween() {
			Host.afterUpdate += Update;
			Host.reset += tweens.Clear;
		}

		public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) {
			return Add(null, getter, setter, endValue, duration, Interpolate.Lerp);
		}

		internal static Tweener Add<T>(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp) {
			T from = default(T);
			var tween = new Tweener { target = target, duration = duration };
			tween.begin = () => from = getter();
			tween.apply = (t, done) => setter(done ? endValue : lerp(from, endValue, t));
			tweens.Add(tween);
			return tween;
		}

		internal static int Kill(object target) {
			int count = 0;
			foreach (Tweener t in tweens) {
				if (t.target == target && !t.killed) {
					t.killed = true;
					count++;
				}
			}
			return count;
		}

		static void Update() {
			foreach (Tweener t in tweens.ToArray()) {
				if (!t.killed && !(t.target is UnityEngine.Object o && o == null)) {
					if (!t.started) {
						t.begin();
						t.started = true;
					}
					t.elapsed += Time.deltaTime;
					bool done = t.elapsed >= t.duration;
					t.apply(done ? 1f : t.Eased(t.elapsed / t.duration), done);
					if (!done) continue;
				}
				tweens.Remove(t);
			}
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOScale(this Transform target, float endValue, float duration) {
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) {
			return DOTween.Add(target, () => target.localScale, v => target.localScale = v, endValue, duration, Interpolate.Lerp);
		}

		/// Turns the Euler angle z from its value to endValue.z, without wrapping.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) {
			return DOTween.Add(target, () => target.rotation.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, Interpolate.Lerp);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) {
			return DOTween.Add(target, () => target.localPosition.y, y => target.localPosition.y = y, endValue, duration, Interpolate.Lerp);
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) {
			return DOTween.Add(target, () => target.color.a, a => target.color.a = a, endValue, duration, Interpolate.Lerp);
		}

		public static Tweener DOColor(this Image target, Color endValue, float duration) {
			return DOTween.Add(target, () => target.color, c => target.color = c, endValue, duration, Interpolate.Lerp);
		}

		public static int DOKill(this Component target) {
			return DOTween.Kill(target);
		}
	}
}
