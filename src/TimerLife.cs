/*
 * Destroys its own object once time seconds have passed after Start.
 */
using UnityEngine;

public class TimerLife : MonoBehaviour {
	public float time;

	void Start(){
		Invoke ("Destroy", time);
	}

	void Destroy()
	{
		GameObject.Destroy (gameObject);
	}
}
