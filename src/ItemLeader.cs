/*
 * Represents a leaderboard row. AssignValues fills the name, score and rank texts and sets the
 * avatar sprite, and SetObjectState shows or hides the row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ItemLeader : MonoBehaviour {
    
    [HideInInspector]
    public string fId;
    [HideInInspector]
    public string picUrl;
    public Text txtName;
    public Text txtScore;
    public Text txtRank;
    public Image imgPic;
    public void AssignValues(string txtName, string txtScore, string rank,Sprite avata)
    {
        this.txtName.text = txtName;
        this.txtScore.text = txtScore;
        this.txtRank.text = rank;
        // The picture is optional; rows without an image reference skip the sprite.
        if(imgPic != null)
        {
            imgPic.sprite = avata;
        }
    }
    public void SetObjectState(bool state)
    {
        this.gameObject.SetActive(state);
    }
}
