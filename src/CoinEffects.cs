using UnityEngine;

/// <summary>
/// Sends the coin along the "movecoins" path.
/// </summary>
public class CoinEffects : MonoBehaviour {

	public void DestroyConis() {
        iTween.MoveTo (gameObject, iTween.Hash ("path", iTweenPath.GetPath ("movecoins"), "time", 1, "easetype", iTween.EaseType.easeOutQuad));
		// This second tween runs at the same time as the path tween, with a 0.25 s delay, and
		// pulls local x to 0 so that both tweens end at 1 s.
		iTween.MoveTo(gameObject, iTween.Hash("x",0, "islocal", true, "delay",0.25f, "time", 0.75f, "easetype", iTween.EaseType.easeInCubic));
    }
}
