/*
 * On start, the Image jumps to half alpha, then fades to full over 0.7 seconds.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class FadeImage : MonoBehaviour {
    Image img;
	// Use this for initialization
	void Awake () {
        img = GetComponent<Image>();
	}
    void Start()
    {
        img.DOFade(0.5f, 0);
        img.DOFade(1f, 0.7f);
    }
	
}
