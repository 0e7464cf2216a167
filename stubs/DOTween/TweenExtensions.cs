// Stands in for DOTween (DG.Tweening): the chained settings (TweenSettingsExtensions) and the controls
// (TweenExtensions) of a tween. Like DOTween's, the controls do nothing on a null or killed tween.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			if (t != null) t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t != null && !t.started)
			{
				t.delay = delay;
				t.delayLeft = delay;
			}
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			if (t != null) t.loops = loops;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t != null)
			{
				t.loops = loops;
				t.loopType = loopType;
			}
			return t;
		}

		// true: runs on unscaled time, so it goes on while Time.timeScale is 0.
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			if (t != null) t.isIndependentUpdate = isIndependentUpdate;
			return t;
		}

		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
		{
			if (t != null) t.autoKill = autoKillOnCompletion;
			return t;
		}

		public static T SetId<T>(this T t, object objectId) where T : Tween
		{
			if (t != null) t.id = objectId;
			return t;
		}

		public static T SetTarget<T>(this T t, object target) where T : Tween
		{
			if (t != null) t.target = target;
			return t;
		}

		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			if (t != null && !t.started) t.isRelative = isRelative;
			return t;
		}

		// Jumps the target to the given value now and tweens back to where it was.
		public static T From<T>(this T t) where T : Tweener
		{
			if (t != null) t.SetFrom();
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onStart = action;
			return t;
		}

		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onPlay = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onUpdate = action;
			return t;
		}

		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onStepComplete = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onComplete = action;
			return t;
		}

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onKill = action;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			if (s != null)
			{
				s.lastStart = s.EndTime();
				s.Add(s.lastStart, t);
			}
			return s;
		}

		public static Sequence Join(this Sequence s, Tween t)
		{
			if (s != null) s.Add(s.lastStart, t);
			return s;
		}

		public static Sequence Insert(this Sequence s, float atPosition, Tween t)
		{
			if (s != null) s.Add(atPosition, t);
			return s;
		}

		public static Sequence Prepend(this Sequence s, Tween t)
		{
			if (s != null && t != null)
			{
				s.Shift(t.FullDuration());
				s.Add(0f, t);
			}
			return s;
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			return s.Append(new EmptyTween(interval));
		}

		public static Sequence PrependInterval(this Sequence s, float interval)
		{
			return s.Prepend(new EmptyTween(interval));
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			return s == null ? null : s.InsertCallback(s.EndTime(), callback);
		}

		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
		{
			EmptyTween t = new EmptyTween(0f);
			t.onComplete = callback;
			return s.Insert(atPosition, t);
		}
	}

	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween
		{
			// onPlay fires only when a paused tween is resumed through this call. DOTween also
			// fires OnPlay when a tween first starts playing after its delay, which Advance here
			// never does.
			if (t != null && t.active && !t.playing && !t.completed)
			{
				t.playing = true;
				if (t.onPlay != null) t.onPlay();
			}
			return t;
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (t != null && t.active && t.playing)
			{
				t.playing = false;
				if (t.onPause != null) t.onPause();
			}
			return t;
		}

		// complete: true jumps to the end first, firing OnComplete; false kills without callbacks but OnKill.
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || !t.active)
			{
				return;
			}
			if (complete)
			{
				t.DoComplete();
			}
			t.DoKill();
		}

		public static void Complete(this Tween t)
		{
			if (t != null) t.DoComplete();
		}

		public static bool IsActive(this Tween t)
		{
			return t != null && t.active;
		}

		public static bool IsPlaying(this Tween t)
		{
			return t != null && t.active && t.playing;
		}

		public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f)
		{
			if (t == null || !t.active)
			{
				return;
			}
			if (changeDelayTo >= 0f)
			{
				t.delay = changeDelayTo;
			}
			t.Reset(includeDelay);
			t.playing = true;
		}

		public static void Rewind(this Tween t, bool includeDelay = true)
		{
			if (t == null || !t.active)
			{
				return;
			}
			t.Reset(includeDelay);
			t.playing = false;
		}
	}
}
