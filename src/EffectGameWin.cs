/*
 * Plays the win effect when the object starts: it stops sound, shows starFly after 0.25 s if one
 * is assigned, slides the object to (x, yStart) and then to (x, yEnd), and places spineChar at a
 * fixed local position.
 */
using DG.Tweening;
using UnityEngine;

public class EffectGameWin : MonoBehaviour
{

    [SerializeField] private int yStart;
    [SerializeField] private int x;
    [SerializeField] private int yEnd;
    [SerializeField] private GameObject starFly;

    [SerializeField] private GameObject spineChar;
    // Use this for initialization
	void Start ()
	{
	    AudioManage.instance.stopSound();
	    if (starFly)
	    {
	        // Invoke finds the method by its name string, so renaming ActiveStar would make this
	        // call do nothing without any compile error.
	        Invoke("ActiveStar",0.25f);
	    }
        StartAnim();
	    setPosChar();
	}

    /// <summary>
    /// Start Animation 
    /// </summary>
    private void StartAnim()
    {
        // move local y to yStart, then yEnd
	    transform.DOLocalMove(new Vector3(x, yStart, 0), 0.15f).OnComplete(() =>
	        {
	            transform.DOLocalMove(new Vector3(x, yEnd, 0), 0.4f).OnComplete(() =>
	            {
	            });
	        });
    }

    private void ActiveStar()
    {
        starFly.SetActive(true);
    }

    private void setPosChar()
    {
        spineChar.gameObject.transform.localPosition = new Vector2(-435,-386);
    }

}
