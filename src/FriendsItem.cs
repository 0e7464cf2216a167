/*
 * Holds the UI references for a friend entry. AssignValues writes the name and score texts, and
 * SetObjectState shows or hides the entry's object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Facebook.Unity;

public class FriendsItem : MonoBehaviour {

    [HideInInspector]
    public string fId;
    [HideInInspector]
	public string picUrl;
	public Text txtName;
	public Text txtScore;
    public Text txtRank;
	public Image imgPic;
    public Toggle _checkSeclect;
    public string IDfb = "";
	// Use this for initialization
	void Start () {
		
	}

	public void AssignValues(string txtName, string txtScore,string id)
	{
        this.txtName.text = txtName;
        this.txtScore.text = txtScore;
	}

    public void SetObjectState(bool state){ 
        this.gameObject.SetActive(state);
    }
}
