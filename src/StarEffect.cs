/*
 * Flies the parent object linearly to the target over time. Meanwhile this object swings sideways
 * and eases back to local x 0, so the flight traces an arc. On arrival it adds Coins to both coin
 * totals, refreshes the top bar if it exists, pulses the target, and hides itself.
 */
using UnityEngine;

public class StarEffect : MonoBehaviour {

	public GameObject _target;
	public float speed;
	public float time;
	public int Coins;

	int index = 0;

	// Use this for initialization
	void Start () {
		iTween.MoveTo (transform.parent.gameObject, iTween.Hash ("position", _target.transform.position, "islocal", false, "time", time, "easetype", iTween.EaseType.linear,"oncomplete","scaleTopbar","oncompletetarget",gameObject));
		// The swing goes away from the target: 2.3 to the left when the target lies to the right,
		// otherwise 2.0 to the right, over the first quarter of the flight.
		if (_target.transform.position.x > transform.position.x)
			iTween.MoveBy (gameObject, iTween.Hash ("x", -2.3f, "time", time / 4, "easetype", iTween.EaseType.easeInOutQuart));
		else
			iTween.MoveBy (gameObject, iTween.Hash ("x", 2.0f, "time", time / 4, "easetype", iTween.EaseType.easeInOutQuart));
			// Runs in both branches and returns to local x 0 over the remaining three quarters.
			iTween.MoveTo (gameObject, iTween.Hash ("x", 0, "islocal", true,"delay",time/4,"time",time*0.75f, "easetype", iTween.EaseType.easeInCubic));
	}

	/// <summary>
	/// Called by name through iTween's oncomplete, with this object as the target.
	/// </summary>
	void scaleTopbar()
	{
		GameSetting.Coins_Tip += Coins;
		GameSetting.Current_Coins += Coins;
		if (TopBar.instance != null) {
			TopBar.instance.updateProgressCoin ();
		}
		// Grows the target to 1.5 over 0.3 seconds, then returns it to 1 after a 0.5 second delay.
		iTween.ScaleTo (_target, iTween.Hash ("scale", Vector3.one * 1.5f, "time", 0.3f));
		iTween.ScaleTo (_target, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "delay", 0.5f));
		gameObject.SetActive (false);
	}
}
