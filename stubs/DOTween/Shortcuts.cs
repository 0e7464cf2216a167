// Stands in for DOTween (DG.Tweening): the shortcut tweens the game calls on Transform and RectTransform
// (ShortcutExtensions) and on UI Image and Text (DOTweenModuleUI). Each tween's target is the
// component, so it dies quietly with it.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener Vector3Tween(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			Tweener t = TweenManager.Add(new ValueTweener<Vector3>(getter, setter, endValue, duration, TweenManager.Lerp, (a, b) => a + b));
			t.target = target;
			return t;
		}

		static Tweener FloatTween(Transform target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			Tweener t = TweenManager.Add(new ValueTweener<float>(getter, setter, endValue, duration, TweenManager.Lerp, (a, b) => a + b));
			t.target = target;
			return t;
		}

		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.Kill(target, complete);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Vector3Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return Vector3Tween(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration);
		}

		/// <summary>
		/// The snapping flag is ignored here, as it is in every position shortcut of this stub.
		/// DOTween instead rounds each stepped value to whole numbers when snapping is true.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Vector3Tween(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return FloatTween(target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Vector3Tween(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return FloatTween(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return FloatTween(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
		}

		// The angles are tweened as given (FastBeyond360 style), with no shortest-path wrap.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Vector3Tween(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);
		}

		// Moves to endValue while hopping numJumps times jumpPower high.
		public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Vector3 start = Vector3.zero;
			int jumps = numJumps < 1 ? 1 : numJumps;
			Tween move = new ActionTween(duration, target, () => start = target.position, p =>
			{
				float hop = (p * jumps) % 1f;
				Vector3 v = TweenManager.Lerp(start, endValue, p);
				v.y += p >= 1f ? 0f : jumpPower * 4f * hop * (1f - hop);
				target.position = v;
			});
			Sequence s = DOTween.Sequence();
			s.target = target;
			s.Append(move);
			return s;
		}
	}

	public static class DOTweenModuleUI
	{
		static Tweener Add<T>(Component target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, System.Func<T, T, float, T> lerp, System.Func<T, T, T> add)
		{
			Tweener t = TweenManager.Add(new ValueTweener<T>(getter, setter, endValue, duration, lerp, add));
			t.target = target;
			return t;
		}

		static Color WithAlpha(Color c, float a)
		{
			return new Color(c.r, c.g, c.b, a);
		}

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return Add<Vector2>(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, TweenManager.Lerp, (a, b) => a + b);
		}

		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return Add<float>(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration, TweenManager.Lerp, (a, b) => a + b);
		}

		public static Tweener DOFade(this Text target, float endValue, float duration)
		{
			return Add<float>(target, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, duration, TweenManager.Lerp, (a, b) => a + b);
		}

		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
		{
			if (endValue > 1f) endValue = 1f;
			else if (endValue < 0f) endValue = 0f;
			return Add<float>(target, () => target.fillAmount, f => target.fillAmount = f, endValue, duration, TweenManager.Lerp, (a, b) => a + b);
		}

		public static Tweener DOColor(this Text target, Color endValue, float duration)
		{
			return Add<Color>(target, () => target.color, c => target.color = c, endValue, duration, TweenManager.Lerp, (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));
		}
	}
}
