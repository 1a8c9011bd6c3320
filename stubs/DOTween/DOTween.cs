// Stand-in for DOTween (DG.Tweening): the static entry points, DOVirtual and the tween settings and control extensions.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
		{
			return new ValueTweener<double>(() => getter(), v => setter(v), endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		public static Sequence Sequence()
		{
			return new Sequence();
		}

		/// <summary>Kills the tweens whose id or target is the given object; gives how many.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (Tween tween in TweenManager.Active)
			{
				if (tween.active && tween.Matches(targetOrId))
				{
					tween.Kill(complete);
					count++;
				}
			}
			return count;
		}

		/// <summary>Kills every tween except those whose id or target is one of the given objects.</summary>
		public static int KillAll(bool complete, params object[] idsOrTargetsToExclude)
		{
			int count = 0;
			foreach (Tween tween in TweenManager.Active)
			{
				if (!tween.active || Array.Exists(idsOrTargetsToExclude, tween.Matches))
					continue;
				tween.Kill(complete);
				count++;
			}
			return count;
		}

		/// <summary>Nothing pauses a tween here, so every live tween that is not complete is playing.</summary>
		public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
		{
			foreach (Tween tween in TweenManager.Active)
			{
				if (tween.active && !tween.completed && tween.Matches(targetOrId))
					return true;
			}
			return false;
		}
	}

	public static class DOVirtual
	{
		/// <summary>Calls back once after the delay, by default on unscaled time.</summary>
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			Sequence sequence = new Sequence();
			sequence.Add(delay, null, callback);
			sequence.isIndependentUpdate = ignoreTimeScale;
			return sequence;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		/// <summary>-1 loops for ever.</summary>
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Add(s.LoopDuration, t, null);
			return s;
		}

		public static Sequence Insert(this Sequence s, float atPosition, Tween t)
		{
			s.Add(atPosition, t, null);
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			s.Add(s.LoopDuration, null, callback);
			return s;
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t != null)
				t.Kill(complete);
		}

		/// <summary>Tweens play from the start, so this only hands the tween back.</summary>
		public static T Play<T>(this T t) where T : Tween
		{
			return t;
		}

		public static float Duration(this Tween t, bool includeLoops = true)
		{
			return includeLoops ? t.FullDuration : t.LoopDuration;
		}
	}
}
