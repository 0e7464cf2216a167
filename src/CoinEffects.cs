/*
 * Flies a coin along the iTween path named "movecoins" over one second while pulling its local x
 * toward zero.
 */
using UnityEngine;

public class CoinEffects : MonoBehaviour {

	public void DestroyConis() {
        iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("movecoins"), "time", 1, "easetype", iTween.EaseType.easeOutQuad));
		// Starts after 0.25 s and lasts 0.75 s, so it ends with the move. Each update PullLocalX
		// lerps the current x toward 0 by t: at x = 100 and t = 0.5 the result is 50.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "onupdate", "PullLocalX", "delay",0.25f, "time", 0.75f, "easetype", iTween.EaseType.easeInCubic));
    }

	private void PullLocalX(float t) {
		Vector3 p = transform.localPosition;
		p.x = Mathf.Lerp(p.x, 0f, t);
		transform.localPosition = p;
	}
}
