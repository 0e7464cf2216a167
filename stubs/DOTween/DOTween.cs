// Stands in for DOTween (DG.Tweening): the DOTween and DOVirtual entry points and the hidden runner
// (DOTweenComponent) that steps every live tween once a frame, on Time.deltaTime or, for
// SetUpdate(true), on Time.unscaledDeltaTime.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return TweenManager.Add(new ValueTweener<float>(getter, setter, endValue, duration, TweenManager.Lerp, (a, b) => a + b));
		}

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return TweenManager.Add(new ValueTweener<int>(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t), (a, b) => a + b));
		}

		public static Sequence Sequence()
		{
			return TweenManager.Add(new Sequence());
		}

		// Kills the tweens whose target or id is targetOrId; returns how many.
		public static int Kill(object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in TweenManager.Live())
			{
				if (Equals(t.target, targetOrId) || Equals(t.id, targetOrId))
				{
					t.Kill(complete);
					count++;
				}
			}
			return count;
		}

		public static int KillAll(bool complete = false)
		{
			int count = 0;
			foreach (Tween t in TweenManager.Live())
			{
				t.Kill(complete);
				count++;
			}
			return count;
		}
	}

	public static class DOVirtual
	{
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			Tween t = TweenManager.Add(new EmptyTween(0f));
			t.delay = t.delayLeft = delay;
			t.isIndependentUpdate = ignoreTimeScale;
			t.onComplete = callback;
			return t;
		}
	}

	internal static class TweenManager
	{
		static List<Tween> tweens = new List<Tween>();
		static DOTweenComponent runner;

		internal static T Add<T>(T t) where T : Tween
		{
			if (runner == null)
			{
				// A new runner means a new engine world: tweens of an older one are dropped.
				tweens.Clear();
				GameObject go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<DOTweenComponent>();
			}
			tweens.Add(t);
			return t;
		}

		internal static void Remove(Tween t)
		{
			tweens.Remove(t);
		}

		internal static Tween[] Live()
		{
			return tweens.FindAll(t => t.active).ToArray();
		}

		internal static void Step(float deltaTime, float unscaledDeltaTime)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.parent == null)
				{
					t.Advance(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
				}
			}
			tweens.RemoveAll(t => !t.active || t.parent != null);
		}

		internal static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * t;
		}

		internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		internal static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		internal static Color Lerp(Color a, Color b, float t)
		{
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}
}

namespace DG.Tweening.Core
{
	// The hidden runner: one GameObject, kept across scenes.
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DG.Tweening.TweenManager.Step(Time.deltaTime, Time.unscaledDeltaTime);
		}
	}
}

