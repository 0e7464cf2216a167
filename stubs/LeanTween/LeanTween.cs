// Stands in for LeanTween (global namespace): LeanTween's static tweens, LTDescr and LeanTweenType, as
// the game calls them. They run on the same hidden runner as the DOTween replacement (linear easing),
// land on the end value and then call setOnComplete's action; cancel stops them without it.
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { notUsed, linear, easeOutQuad, easeInBack, easeOutBack }

public class LTDescr
{
	internal Tween tween;
	internal GameObject gameObject;

	public int id { get; internal set; }

	public LTDescr setOnComplete(Action onComplete)
	{
		tween.onComplete = onComplete == null ? null : new TweenCallback(onComplete);
		return this;
	}

	public LTDescr setEase(LeanTweenType easeType)
	{
		return this;
	}

	// true: runs on unscaled time, so it goes on while Time.timeScale is 0.
	public LTDescr setUseEstimatedTime(bool useEstimatedTime)
	{
		tween.isIndependentUpdate = useEstimatedTime;
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	static int lastId;
	static System.Collections.Generic.List<LTDescr> descrs = new System.Collections.Generic.List<LTDescr>();

	static LTDescr Add(GameObject gameObject, float time, Action startup, Action<float> apply)
	{
		LTDescr d = new LTDescr();
		d.gameObject = gameObject;
		d.id = ++lastId;
		d.tween = TweenManager.Add(new ActionTween(time, gameObject, startup, apply));
		d.tween.ease = Ease.Linear;
		descrs.RemoveAll(x => !x.tween.active);
		descrs.Add(d);
		return d;
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = Vector3.zero;
		return Add(gameObject, time, () => from = tr.position, t => tr.position = Lerp(from, to, t));
	}

	// Moves a RectTransform's anchored position.
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
	{
		Vector3 from = Vector3.zero;
		return Add(rectTrans.gameObject, time, () => from = rectTrans.anchoredPosition, t => rectTrans.anchoredPosition = Lerp(from, to, t));
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = Vector3.zero;
		return Add(gameObject, time, () => from = tr.localPosition, t => tr.localPosition = Lerp(from, to, t));
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform tr = gameObject.transform;
		float from = 0f;
		return Add(gameObject, time, () => from = tr.localPosition.y, t =>
		{
			Vector3 p = tr.localPosition;
			p.y = from + (to - from) * t;
			tr.localPosition = p;
		});
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		Vector3 from = Vector3.zero;
		return Add(gameObject, time, () => from = tr.localScale, t => tr.localScale = Lerp(from, to, t));
	}

	// Fades the object's sprite or UI image.
	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
		Image image = gameObject.GetComponent<Image>();
		float from = 1f;
		return Add(gameObject, time, () => from = sprite != null ? sprite.color.a : image != null ? image.color.a : 1f, t =>
		{
			float a = from + (to - from) * t;
			if (sprite != null) sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, a);
			if (image != null) image.color = new Color(image.color.r, image.color.g, image.color.b, a);
		});
	}

	public static LTDescr delayedCall(float delayTime, Action callback)
	{
		LTDescr d = Add(null, 0f, null, null);
		d.tween.delay = d.tween.delayLeft = delayTime;
		return d.setOnComplete(callback);
	}

	// Stops every tween on the object, without their completion actions.
	public static void cancel(GameObject gameObject)
	{
		foreach (LTDescr d in descrs.ToArray())
		{
			if (d.gameObject == gameObject && d.gameObject != null)
			{
				d.tween.Kill();
			}
		}
		descrs.RemoveAll(x => !x.tween.active);
	}

	public static void cancel(int uniqueId)
	{
		foreach (LTDescr d in descrs.ToArray())
		{
			if (d.id == uniqueId)
			{
				d.tween.Kill();
			}
		}
		descrs.RemoveAll(x => !x.tween.active);
	}
}
