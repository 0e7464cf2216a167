/*
 * Shows a short-lived expression popup. Awake picks a random happy sprite, Start scales the popup
 * with an elastic ease and raises it to local y 250 over 1.5 s, and the object destroys itself
 * after 1.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpressionsController : MonoBehaviour {
	public Image ExpressImage;
	private float moveUpto;
	public int expressions;

    public Sprite[] LstSprHappy;

	void Awake(){
        // Integer Random.Range excludes its upper bound, so id is 0 to 3 and LstSprHappy needs at
        // least four sprites.
        int id = UnityEngine.Random.Range(0, 4);
        ExpressImage.sprite = LstSprHappy[id];
	}

	// Use this for initialization
	void Start ()
    {
        
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0.9f), "speed", 1, "easetype", "easeOutElastic"));
        moveUpto=transform.localPosition.y-100;
        moveUp ();	
		Destroy (gameObject, 1.5f);
	}

	private void moveUp(){
        LeanTween.moveLocalY(gameObject,250, 1.5f);
	}

	private void disableExpressions(){
		ExpressImage.enabled = false;
	}
}
