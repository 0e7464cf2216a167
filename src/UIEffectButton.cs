/*
 * Pulses the object's scale toward 1.1 with a DOTween tween set to loop forever as a yoyo, and
 * kills that tween when the object is disabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIEffectButton : MonoBehaviour {
    Tween tween;



	private Button btnPlay;

	// Use this for initialization
	void Start ()
    {


		tween =  transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 1.0f).SetEase(Ease.InOutQuad).OnComplete (() => 
			{
				transform.DOScale(Vector3.one, 1.0f).OnComplete (() => 
					{ 
					});
			});

		// Infinite yoyo looping makes the scale swing back and forth with no end.
		tween.SetLoops (-1, LoopType.Yoyo);
    }
		


    void OnDestroyEffect()
    {
        // Kill(true) completes the tween before removing it. Start runs only once, so re-enabling
        // the object does not restart the pulse.
        tween.Kill(true);
    }

    void OnDisable()
    {

        OnDestroyEffect();
    }
}
