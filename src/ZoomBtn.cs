using UnityEngine;
using DG.Tweening;

public class ZoomBtn : MonoBehaviour
{
	private Tween tween;

	private void OnEnable()
	{
		tween.Kill();
		playBtn();
	}

	public void playBtn()
	{
		// Grows to 1.05 and back over one second, then calls itself again to loop; unscaled time
		// keeps it pulsing while the game is paused.
		tween = base.gameObject.transform.DOScale(new Vector3(1.05f, 1.05f, 1f), 0.5f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
		{
			tween = base.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
			{
				playBtn();
			});
		});
	}

	private void OnDestroy()
	{
		// Whichever half of the pulse is playing is stored, so killing it stops the loop.
		tween.Kill();
	}

	public void KillZoom()
	{
		tween.Kill();
	}
}
