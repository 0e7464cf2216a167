/*
 * Drives a loading screen. beginAnimLoading replays the slide-in animation every 3 seconds and
 * tweens a value from 0 to 0.97 over timeLoad seconds. Each tweened value goes to changeVals,
 * which fills the slider image and writes a whole-number percentage. When the tween ends, iTween
 * sends the message named by nameMethod to the passed object. OnEnable hides a firework object
 * under the canvas.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadingAnimation : MonoBehaviour
{
	[SerializeField]
	private GameObject disk;

	[SerializeField]
	private GameObject slider;

	[SerializeField]
	private GameObject sliderText;

	[SerializeField]
	private GameObject levelScene;

	[SerializeField]
	private Text loadingTxt;

	[SerializeField]
	private List<GameObject> item = new List<GameObject>();

	public float timeLoad;

	public static GameObject gameObj;

	private void OnEnable()
	{
		GameObject firework = GameObject.Find("Canvas/Firework");
		if (firework)
		{
			firework.SetActive(value: false);
		}
	}

	public void beginAnimLoading(string nameMethod, GameObject Object)
	{
		// Calls Animation by name right away, then every 3 seconds.
		InvokeRepeating("Animation", 0f, 3f);
		animSlider(nameMethod, Object);
	}

	private void animSlider(string nameMethod, GameObject Object)
	{
		// Because the tween stops at 0.97, the bar never fills completely before the completion
		// message is sent.
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", 0.97f, "time", timeLoad, "onupdate", "changeVals", "onupdatetarget", base.gameObject, "oncomplete", nameMethod, "oncompletetarget", Object));
	}

	private void changeVals(float val)
	{
		slider.GetComponent<Image>().fillAmount = val;
		// The int cast truncates, so 0.456 becomes 45.6 and shows "45%".
		sliderText.GetComponent<Text>().text = ((int)(val * 100f)).ToString() + "%";
	}

	private void Update()
	{
		// Runs every frame on the separate loading label, leaving the percentage text alone;
		// alpha ping-pongs between 0 and 1 each second.
		if (loadingTxt == null || loadingTxt.gameObject == sliderText)
		{
			return;
		}
		loadingTxt.text = "Loading...";
		loadingTxt.color = new Color(loadingTxt.color.r, loadingTxt.color.g, loadingTxt.color.b, Mathf.PingPong(Time.time, 1f));
	}

	public void Animation()
	{
		base.transform.position = Vector3.zero;
		// MoveFrom places the disk 1000 local units to the left, then returns it to its current
		// spot in 0.4 seconds.
		iTween.MoveFrom(disk, iTween.Hash("x", -1000, "time", 0.4f, "islocal", true));
		for (int i = 0; i < item.Count; i++)
		{
			// Each item drops in from 600 units above, staggered: item 0 starts at 0.5 seconds,
			// item 1 at 0.7, item 2 at 0.9.
			iTween.MoveFrom(item[i], iTween.Hash("y", 600, "islocal", true, "time", 0.4f, "delay", 0.5f + i * 0.2f, "oncomplete", "completeAnimation", "oncompletetarget", base.gameObject));
		}
	}

	private void completeAnimation()
	{
	}
}
