/*
 * Squash-and-stretch bounce animations for a UI object, built from chained LeanTween calls of 0.1
 * s each. Each effect squashes to 1.1 by 0.95, stretches to 1.2 tall, squashes again and rests,
 * and some add a small hop in parallel. OnEnable captures the resting local y and scale. The
 * Upgrade, Click and Cola variants work relative to those values, and OnDisable puts the scale
 * back. The other variants use absolute values: a resting scale of 1, and either fixed hop heights
 * or the y read at call time.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class UIEffectItem : MonoBehaviour
{
	/// <summary>
	/// The resting local y captured in OnEnable. The hop effects that use it return here.
	/// </summary>
	private float _localY;

	/// <summary>
	/// Stays Vector3.one until OnEnable captures the real scale.
	/// </summary>
	private Vector3 _localScale = Vector3.one;

	public void OnPlayEffectUpgrade()
	{
		// For a rest scale of (2, 2, 1), the steps are (2.2, 1.9, 1), then (2, 2.4, 0), then (2.2,
		// 1.9, 1), then back to (2, 2, 1). The stretch step sets z to 0.
		LeanTween.scale(base.gameObject, new Vector3(_localScale.x * 1.1f, _localScale.y * 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
		{
			// The hop of 5 up and back runs in parallel with the scale chain.
			LeanTween.moveLocalY(base.gameObject, _localY + 5f, 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.moveLocalY(base.gameObject, _localY, 0.1f);
			});
			LeanTween.scale(base.gameObject, new Vector3(_localScale.x, _localScale.y * 1.2f, 0f), 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.scale(base.gameObject, new Vector3(_localScale.x * 1.1f, _localScale.y * 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
				{
					LeanTween.scale(base.gameObject, _localScale, 0.1f);
				});
			});
		});
	}

	public void OnPlayEffectClick()
	{
		LeanTween.scale(base.gameObject, new Vector3(_localScale.x * 1.1f, _localScale.y * 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
		{
			LeanTween.scale(base.gameObject, new Vector3(_localScale.x, _localScale.y * 1.2f, 0f), 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.scale(base.gameObject, new Vector3(_localScale.x * 1.1f, _localScale.y * 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
				{
					LeanTween.scale(base.gameObject, _localScale, 0.1f);
				});
			});
		});
	}

	private void OnEnable()
	{
		_localY = base.transform.localPosition.y;
		_localScale = base.transform.localScale;
	}

	/// <summary>
	/// Putting the scale back means an object disabled mid-animation reappears at its rest size.
	/// </summary>
	private void OnDisable()
	{
		base.transform.localScale = _localScale;
	}

	/// <summary>
	/// Absolute values: the object hops to y 9 and settles at y 4 whatever its current position,
	/// and always ends at scale 1.
	/// </summary>
	public void OnPlayEffect()
	{
		LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
		{
			LeanTween.moveLocalY(base.gameObject, 9f, 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.moveLocalY(base.gameObject, 4f, 0.1f);
			});
			LeanTween.scale(base.gameObject, new Vector3(1f, 1.2f, 0f), 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
				{
					LeanTween.scale(base.gameObject, new Vector3(1f, 1f, 1f), 0.1f);
				});
			});
		});
	}

	public void PlayEffect()
	{
		// startY is captured at call time, so the hop is relative to where the object is now, not
		// to where it was at OnEnable.
		float startY = base.transform.localPosition.y;
		LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
		{
			LeanTween.moveLocalY(base.gameObject, startY + 5f, 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.moveLocalY(base.gameObject, startY, 0.1f);
			});
			LeanTween.scale(base.gameObject, new Vector3(1f, 1.2f, 0f), 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
				{
					LeanTween.scale(base.gameObject, new Vector3(1f, 1f, 1f), 0.1f);
				});
			});
		});
	}

	public void OnPlayEffect1()
	{
		LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
		{
			// Hops to an absolute y of 5 and lands at 0.
			LeanTween.moveLocalY(base.gameObject, 5f, 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.moveLocalY(base.gameObject, 0f, 0.1f);
			});
			LeanTween.scale(base.gameObject, new Vector3(1f, 1.2f, 0f), 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
				{
					LeanTween.scale(base.gameObject, new Vector3(1f, 1f, 1f), 0.1f);
				});
			});
		});
	}

	/// <summary>
	/// A scale-only variant that ends at an absolute scale of 1.
	/// </summary>
	public void OnPlayEffectItem()
	{
		LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
		{
			LeanTween.scale(base.gameObject, new Vector3(1f, 1.2f, 0f), 0.1f).setOnComplete((Action)delegate
			{
				LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
				{
					LeanTween.scale(base.gameObject, new Vector3(1f, 1f, 1f), 0.1f);
				});
			});
		});
	}

	public void OnPlayEffectCola()
	{
		LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
		{
			// Unity's object truth test stops the remaining steps once the object has been
			// destroyed. The hop here is 20 up, with 0.05 s steps.
			if ((bool)base.gameObject)
			{
				LeanTween.moveLocalY(base.gameObject, _localY + 20f, 0.05f).setOnComplete((Action)delegate
				{
					if ((bool)base.gameObject)
					{
						LeanTween.moveLocalY(base.gameObject, _localY, 0.05f);
					}
				});
				LeanTween.scale(base.gameObject, new Vector3(1f, 1.2f, 0f), 0.1f).setOnComplete((Action)delegate
				{
					if ((bool)base.gameObject)
					{
						LeanTween.scale(base.gameObject, new Vector3(1.1f, 0.95f, 1f), 0.1f).setOnComplete((Action)delegate
						{
							if ((bool)base.gameObject)
							{
								LeanTween.scale(base.gameObject, new Vector3(1f, 1f, 1f), 0.1f);
							}
						});
					}
				});
			}
		});
	}
}
