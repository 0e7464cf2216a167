// Stands in for DOTween (DG.Tweening): the Tween, Tweener and Sequence objects and their timing.
// A small working replacement: tweens run on the host's frames (linear easing), move their value through
// their setter, land on the end value and fire their callbacks.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	/// <summary>
	/// Only a few of DOTween's ease names are defined, and Advance never reads the chosen ease.
	/// Every tween and sequence here moves linearly, so an OutBack pop-in grows steadily without
	/// the overshoot DOTween gives it.
	/// </summary>
	public enum Ease { Unset, Linear, InOutSine, OutQuad, InOutQuad, InBack, OutBack, OutBounce }
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast, FastBeyond360 }

	public abstract class Tween
	{
		internal object target;
		internal object id;
		internal float delay;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Ease ease = Ease.OutQuad;
		internal bool isIndependentUpdate;
		internal bool autoKill = true;
		internal bool isRelative;
		internal TweenCallback onStart, onPlay, onPause, onUpdate, onStepComplete, onComplete, onKill;

		internal bool active = true;
		internal bool playing = true;
		internal bool started;
		internal bool completed;
		internal Sequence parent;
		internal float delayLeft;
		internal float position;
		internal float consumed;
		internal int completedLoops;

		// Captures the start values (once, after the delay).
		internal abstract void Startup();
		// Puts the value at t (0..1) of one loop.
		internal abstract void Apply(float t);

		internal bool TargetGone()
		{
			UnityEngine.Object obj = target as UnityEngine.Object;
			return target is UnityEngine.Object && obj == null;
		}

		internal float FullDuration()
		{
			return delay + duration * Math.Max(loops, 1);
		}

		float LoopT(float t)
		{
			// LoopType.Incremental is treated like Restart here, so each loop replays the same
			// start-to-end range. DOTween instead adds the start-to-end change again on every
			// loop, so the value keeps growing.
			return loopType == LoopType.Yoyo && completedLoops % 2 == 1 ? 1f - t : t;
		}

		internal void Advance(float dt)
		{
			if (!active || !playing || completed)
			{
				return;
			}
			if (TargetGone())
			{
				active = false;
				playing = false;
				return;
			}
			consumed += dt;
			if (!started)
			{
				if (delayLeft > 0f)
				{
					delayLeft -= dt;
					if (delayLeft > 0f)
					{
						return;
					}
					dt = -delayLeft;
					delayLeft = 0f;
				}
				started = true;
				Startup();
				if (onStart != null) onStart();
			}
			position += dt;
			while (active)
			{
				if (duration > 0f && position < duration)
				{
					Apply(LoopT(position / duration));
					if (onUpdate != null) onUpdate();
					return;
				}
				Apply(LoopT(1f));
				completedLoops++;
				if (onUpdate != null) onUpdate();
				if (onStepComplete != null) onStepComplete();
				if (loops >= 0 && completedLoops >= Math.Max(loops, 1))
				{
					Finish();
					return;
				}
				if (duration <= 0f)
				{
					position = 0f;
					return;
				}
				position -= duration;
			}
		}

		void Finish()
		{
			completed = true;
			playing = false;
			if (onComplete != null) onComplete();
			if (autoKill && parent == null)
			{
				DoKill();
			}
		}

		// Moves a sequenced tween to the given time since the sequence (re)started.
		internal void SeekTo(float time)
		{
			if (time < consumed - 1e-6f)
			{
				Reset(true);
			}
			if (time >= 0f && !completed)
			{
				Advance(Math.Max(0f, time - consumed));
			}
		}

		internal virtual void Reset(bool includeDelay)
		{
			if (started)
			{
				completedLoops = 0;
				Apply(0f);
			}
			started = false;
			completed = false;
			position = 0f;
			consumed = 0f;
			completedLoops = 0;
			delayLeft = includeDelay ? delay : 0f;
		}

		internal void DoComplete()
		{
			if (!active || completed)
			{
				return;
			}
			if (!started)
			{
				started = true;
				delayLeft = 0f;
				Startup();
				if (onStart != null) onStart();
			}
			if (loops >= 0)
			{
				completedLoops = Math.Max(loops, 1) - 1;
			}
			Apply(LoopT(1f));
			completedLoops++;
			if (onUpdate != null) onUpdate();
			if (onStepComplete != null) onStepComplete();
			Finish();
		}

		internal void DoKill()
		{
			if (!active)
			{
				return;
			}
			active = false;
			playing = false;
			if (onKill != null) onKill();
		}
	}

	public abstract class Tweener : Tween
	{
		internal abstract void SetFrom();
	}

	// A tween of one value of type T through a getter and a setter.
	internal class ValueTweener<T> : Tweener
	{
		DOGetter<T> getter;
		DOSetter<T> setter;
		Func<T, T, float, T> lerp;
		Func<T, T, T> add;
		T startValue;
		T endValue;
		bool isFrom;

		internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
			this.add = add;
		}

		internal override void SetFrom()
		{
			if (started || isFrom)
			{
				return;
			}
			isFrom = true;
			T current = getter();
			startValue = isRelative ? add(current, endValue) : endValue;
			endValue = current;
			setter(startValue);
		}

		internal override void Startup()
		{
			if (isFrom)
			{
				return;
			}
			startValue = getter();
			if (isRelative)
			{
				endValue = add(startValue, endValue);
				isRelative = false;
			}
		}

		internal override void Apply(float t)
		{
			if (TargetGone())
			{
				return;
			}
			setter(t >= 1f ? endValue : t <= 0f ? startValue : lerp(startValue, endValue, t));
		}
	}

	// A tween that moves nothing: an interval or a callback inside a sequence, or a delayed call.
	internal class EmptyTween : Tween
	{
		internal EmptyTween(float duration)
		{
			this.duration = duration;
		}

		internal override void Startup() { }
		internal override void Apply(float t) { }
	}

	// A tween whose start and steps are given as delegates (used by DOJump, LeanTween and iTween).
	internal class ActionTween : Tween
	{
		internal Action startup;
		internal Action<float> apply;

		internal ActionTween(float duration, object target, Action startup, Action<float> apply)
		{
			this.duration = duration;
			this.target = target;
			this.startup = startup;
			this.apply = apply;
		}

		internal override void Startup()
		{
			if (startup != null) startup();
		}

		internal override void Apply(float t)
		{
			if (apply != null && !TargetGone()) apply(t);
		}
	}

	public class Sequence : Tween
	{
		internal List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
		internal float lastStart;

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		internal float EndTime()
		{
			float end = 0f;
			foreach (KeyValuePair<float, Tween> item in items)
			{
				end = Math.Max(end, item.Key + item.Value.FullDuration());
			}
			return end;
		}

		internal void Add(float at, Tween t)
		{
			if (t == null)
			{
				return;
			}
			t.parent = this;
			TweenManager.Remove(t);
			items.Add(new KeyValuePair<float, Tween>(at, t));
			duration = EndTime();
		}

		internal void Shift(float by)
		{
			for (int i = 0; i < items.Count; i++)
			{
				items[i] = new KeyValuePair<float, Tween>(items[i].Key + by, items[i].Value);
			}
			lastStart += by;
			duration = EndTime();
		}

		internal override void Startup()
		{
			duration = EndTime();
		}

		internal override void Apply(float t)
		{
			float time = t * duration;
			foreach (KeyValuePair<float, Tween> item in items.ToArray())
			{
				item.Value.SeekTo(t >= 1f ? item.Value.FullDuration() + 1f : time - item.Key);
			}
		}

		internal override void Reset(bool includeDelay)
		{
			base.Reset(includeDelay);
			foreach (KeyValuePair<float, Tween> item in items)
			{
				item.Value.Reset(true);
			}
		}
	}
}
