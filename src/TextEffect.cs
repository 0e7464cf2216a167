/*
 * Typewriter effect: Awake saves the Text's initial string and clears it. It hides the optional
 * icon and OK button, then adds one character every 0.015 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TextEffect : MonoBehaviour {

	Text txt;
	string story;
	public GameObject icon;
	public GameObject btnOK;

	void Awake () {
		txt = GetComponent<Text> ();
		story = txt.text;
		txt.text = "";
		if (icon) {
			icon.SetActive (false);
		}
		if (btnOK) {
			btnOK.SetActive (false);
		}
		StartCoroutine ("PlayText");
	}

	IEnumerator PlayText()
	{
		foreach (char c in story) {
			txt.text += c;
			yield return new WaitForSeconds (0.015f);
		}
	}
}
