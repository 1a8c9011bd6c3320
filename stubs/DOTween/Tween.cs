// Stand-in for DOTween (DG.Tweening): tweens, tweeners and sequences that advance with the engine stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear, InSine, OutSine, InQuad, OutQuad, InQuart, InExpo, OutExpo, InBack, OutBack, OutBounce, OutFlash }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast, FastBeyond360 }
	public enum PathType { CatmullRom }
	public enum PathMode { Full3D }

	/// <summary>
	/// A tween waits its delay, then runs its loops; a time inside a loop is rendered by the
	/// subclass. Standalone tweens are advanced every frame by TweenManager and killed when they
	/// complete or when their target was destroyed; nested ones are rendered by their Sequence.
	/// </summary>
	public abstract class Tween
	{
		internal object id;
		internal object target;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool isIndependentUpdate;
		internal TweenCallback onUpdate;
		internal TweenCallback onComplete;
		internal Sequence sequenceParent;
		internal bool active = true;
		internal bool started;
		internal bool completed;
		internal float elapsedDelay;
		internal float position;

		internal Tween() { TweenManager.Add(this); }

		/// <summary>Length of one loop, without the delay.</summary>
		internal abstract float LoopDuration { get; }
		internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : LoopDuration * loops; } }

		/// <summary>Sets the values for a time inside one loop.</summary>
		internal abstract void Render(float loopTime, int loop);
		internal virtual void Startup() { }

		internal bool TargetDestroyed { get { return target is UnityEngine.Object o && o == null; } }

		internal bool Matches(object targetOrId)
		{
			return Equals(id, targetOrId) || Equals(target, targetOrId);
		}

		/// <summary>Goes to a time after the delay and fires OnUpdate, and OnComplete when it ends there.</summary>
		internal void Goto(float pos)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			position = pos;
			float loopDuration = LoopDuration;
			if (loopDuration <= 0f || (loops >= 0 && pos >= loopDuration * loops))
			{
				// Marked complete before its end is rendered, as DOTween does: callbacks there no
				// longer see it tweening.
				int total = loops < 0 ? 1 : loops;
				bool wasCompleted = completed;
				completed = true;
				Render(loopType == LoopType.Yoyo && total % 2 == 0 ? 0f : loopDuration, total - 1);
				onUpdate?.Invoke();
				if (!wasCompleted)
					onComplete?.Invoke();
				return;
			}
			completed = false;
			int loop = (int)(pos / loopDuration);
			float t = pos - loop * loopDuration;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
				t = loopDuration - t;
			Render(t, loop);
			onUpdate?.Invoke();
		}

		/// <summary>One frame of a standalone tween.</summary>
		internal void Advance(float dt)
		{
			if (TargetDestroyed)
			{
				Kill(false);
				return;
			}
			if (elapsedDelay < delay)
			{
				elapsedDelay += dt;
				if (elapsedDelay < delay)
					return;
				dt = elapsedDelay - delay;
				elapsedDelay = delay;
			}
			Goto(position + dt);
			if (completed)
				Kill(false);
		}

		internal void Kill(bool complete)
		{
			if (!active)
				return;
			if (complete && !completed && loops >= 0 && !TargetDestroyed)
				Goto(FullDuration);
			active = false;
			TweenManager.Remove(this);
		}
	}

	public abstract class Tweener : Tween
	{
		internal float duration;

		internal override float LoopDuration { get { return duration; } }

		internal float Eased(float loopTime)
		{
			return Eases.Evaluate(ease, duration > 0f ? loopTime / duration : 1f);
		}
	}

	/// <summary>Tweens a value read by a getter and written by a setter from its value at start to an end value.</summary>
	internal sealed class ValueTweener<T> : Tweener
	{
		readonly Func<T> getter;
		readonly Action<T> setter;
		readonly Func<T, T, float, T> lerp;
		internal T startValue;
		internal T endValue;

		internal ValueTweener(Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
		}

		internal override void Startup() { startValue = getter(); }

		internal override void Render(float loopTime, int loop)
		{
			setter(lerp(startValue, endValue, Eased(loopTime)));
		}
	}

	/// <summary>Tweens and callbacks placed on a time line, played as one tween.</summary>
	public sealed class Sequence : Tween
	{
		sealed class Item
		{
			public float start;
			public Tween tween;
			public TweenCallback callback;
			public bool fired;
		}

		readonly List<Item> items = new List<Item>();
		float loopDuration;
		int renderedLoop = -1;

		internal Sequence() { }

		internal override float LoopDuration { get { return loopDuration; } }

		internal void Add(float start, Tween tween, TweenCallback callback)
		{
			if (tween != null)
			{
				TweenManager.Remove(tween);
				tween.sequenceParent = this;
				loopDuration = Math.Max(loopDuration, start + tween.delay + tween.FullDuration);
			}
			loopDuration = Math.Max(loopDuration, start);
			Item item = new Item { start = start, tween = tween, callback = callback };
			int i = items.Count;
			while (i > 0 && items[i - 1].start > start)
				i--;
			items.Insert(i, item);
		}

		internal override void Render(float loopTime, int loop)
		{
			if (loop != renderedLoop)
			{
				renderedLoop = loop;
				foreach (Item item in items)
				{
					item.fired = false;
					if (item.tween != null)
						item.tween.completed = false;
				}
			}
			foreach (Item item in items)
			{
				float local = loopTime - item.start;
				if (item.callback != null)
				{
					if (local >= 0f && !item.fired)
					{
						item.fired = true;
						item.callback();
					}
					continue;
				}
				Tween tween = item.tween;
				local -= tween.delay;
				if (local < 0f || !tween.active || tween.TargetDestroyed || (tween.completed && local >= tween.FullDuration))
					continue;
				tween.Goto(local);
			}
		}
	}

	/// <summary>Advances the standalone tweens once a frame, after the scripts' Update.</summary>
	internal static class TweenManager
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static bool hooked;

		internal static IEnumerable<Tween> Active { get { return tweens.ToArray(); } }

		internal static void Add(Tween tween)
		{
			if (!hooked)
			{
				hooked = true;
				PlayerHost.FrameTick += Tick;
			}
			tweens.Add(tween);
		}

		internal static void Remove(Tween tween) { tweens.Remove(tween); }

		static void Tick()
		{
			foreach (Tween tween in tweens.ToArray())
			{
				if (tween.active && tween.sequenceParent == null)
					tween.Advance(tween.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
			}
		}
	}

	internal static class Eases
	{
		const float Back = 1.70158f;

		internal static float Evaluate(Ease ease, float t)
		{
			if (t >= 1f)
				return 1f;
			switch (ease)
			{
				case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
				case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
				case Ease.InQuad: return t * t;
				case Ease.InQuart: return t * t * t * t;
				case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
				case Ease.OutExpo: return 1f - (float)Math.Pow(2, -10 * t);
				case Ease.InBack: return t * t * ((Back + 1) * t - Back);
				case Ease.OutBack: { float u = t - 1f; return u * u * ((Back + 1) * u + Back) + 1f; }
				case Ease.OutBounce: return Bounce(t);
				case Ease.Linear: return t;
				// OutFlash goes out like OutQuad; its flashes are left out.
				default: return t * (2f - t);
			}
		}

		static float Bounce(float t)
		{
			if (t < 1f / 2.75f)
				return 7.5625f * t * t;
			if (t < 2f / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}
