// Stand-in for DOTween (DG.Tweening): the shortcut extensions that tween engine components.
using System;
using DG.Tweening.Plugins;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	/// <summary>
	/// Each shortcut tweens one property of its target from the value it has when the tween starts.
	/// The snapping flags are not honoured (every caller passes false).
	/// </summary>
	public static class ShortcutExtensions
	{
		static Tweener Make<T>(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			return new ValueTweener<T>(getter, setter, endValue, duration, lerp) { target = target };
		}

		static readonly System.Random Rng = new System.Random();

		static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

		static Tweener Float(object target, Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			return Make(target, getter, setter, endValue, duration, Lerp);
		}

		static Tweener Vector(object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
		{
			return Make(target, getter, setter, endValue, duration, Vector3.LerpUnclamped);
		}

		static Tweener Colour(object target, Func<Color> getter, Action<Color> setter, Color endValue, float duration)
		{
			return Make(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		// Transform

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Vector(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Float(target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Float(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Float(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Float(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			return Float(target, () => target.localScale.x, x => { Vector3 s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return Float(target, () => target.localScale.y, y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration);
		}

		/// <summary>Fast turns each axis the short way; FastBeyond360 turns through the whole difference of angles.</summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			ValueTweener<Vector3> tween = null;
			tween = new ValueTweener<Vector3>(() =>
			{
				Vector3 start = target.eulerAngles;
				if (mode == RotateMode.Fast)
				{
					for (int i = 0; i < 3; i++)
						tween.endValue[i] = start[i] + (float)Math.IEEERemainder(endValue[i] - start[i], 360.0);
				}
				return start;
			}, v => target.rotation = Quaternion.Euler(v), endValue, duration, Vector3.LerpUnclamped) { target = target };
			return tween;
		}

		/// <summary>Moves along a Catmull-Rom curve (the only path type the game asks for) through the way points, from the position the target has when the tween starts.</summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode = PathMode.Full3D)
		{
			// pathType and pathMode are ignored in this stub, so a PathType.Linear path still
			// curves. DOTween draws straight segments between the way points for Linear.
			PathPlugin.Path line = null;
			return Make(target, () =>
			{
				line = new PathPlugin.Path(target.position, path);
				return 0f;
			}, t => target.position = line.At(t), 1f, duration, Lerp);
		}

		/// <summary>Swings the scale away by punch and back, ending where it started.</summary>
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			// elasticity is ignored here, so the scale always swings as far past the start as
			// toward the punch. DOTween uses elasticity (0 to 1) to set how far the bounce goes
			// past the start; at 0 the swing stays between the punch and the start.
			return Make(target, () => target.localScale, v => target.localScale = v, Vector3.zero, duration, (start, end, t) =>
				start + punch * ((float)Math.Sin(t * Math.PI * (2 * vibrato + 1)) * (1f - t)));
		}

		public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
		{
			return Shake(target, () => target.localScale, v => target.localScale = v, duration, strength, vibrato, fadeOut);
		}

		public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
		{
			return Shake(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), duration, strength, vibrato, fadeOut);
		}

		/// <summary>Shakes along one random direction, vibrato times a second, ending where it started.</summary>
		static Tweener Shake(Transform target, Func<Vector3> getter, Action<Vector3> setter, float duration, float strength, int vibrato, bool fadeOut)
		{
			// Both shakes ignore randomness. DOTween turns each shake step to a new random
			// direction within that many degrees, while this stub keeps the one direction drawn
			// here for the whole tween.
			Vector3 direction = new Vector3((float)Rng.NextDouble() - 0.5f, (float)Rng.NextDouble() - 0.5f, (float)Rng.NextDouble() - 0.5f).normalized * strength;
			return Make(target, getter, setter, Vector3.zero, duration, (start, end, t) =>
				t >= 1f ? start : start + direction * ((float)Math.Sin(t * duration * vibrato * 2 * Math.PI) * (fadeOut ? 1f - t : 1f))).SetEase(Ease.Linear);
		}

		// UI and renderers

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return Float(target, () => target.anchoredPosition.y, y => { Vector2 p = target.anchoredPosition; p.y = y; target.anchoredPosition = p; }, endValue, duration);
		}

		public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
		{
			return Float(target, () => target.horizontalNormalizedPosition, x => target.horizontalNormalizedPosition = x, endValue, duration);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return Float(target, () => target.alpha, a => target.alpha = a, endValue, duration);
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return Float(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration);
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return Float(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration);
		}

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
		{
			return Colour(target, () => target.color, c => target.color = c, endValue, duration);
		}

		/// <summary>Kills the tweens whose target or id is this component; gives how many.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}
	}
}
