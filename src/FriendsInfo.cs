/*
 * Represents one friend row whose checkbox keeps GameSetting's shared friend ID and name lists in
 * step. Checking adds the pair once and unchecking removes it. ShowInfo should set ID and Name
 * before the toggle changes, because the handler reads the current fields.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Facebook.Unity;
using System.Collections.Generic;
using System;

public class FriendsInfo : MonoBehaviour {

    public string ID = "";
    public string picUrl;
    public string Name;

    public Toggle Checkbox;
    public Image ImgAvata;
    public Text txtName;
	// Use this for initialization
	void Start () {
        Checkbox.onValueChanged.AddListener((on) =>
        {
            ChangeListAsk(on);
        });
	}

    /// <summary>
    /// The Contains check on ID keeps duplicates out, and the name is added or removed alongside
    /// its ID.
    /// </summary>
    void ChangeListAsk(bool check)
    {
        if(check)
        {
            if(!GameSetting.LstIDFriends.Contains(ID))
            {
                GameSetting.LstIDFriends.Add(ID);
                GameSetting.LstNameFriends.Add(Name);
            }
        }
        else
        {
            if(GameSetting.LstIDFriends.Contains(ID))
            {
                GameSetting.LstIDFriends.Remove(ID);
                GameSetting.LstNameFriends.Remove(Name);
            }
        }
    }

    public void ShowInfo(string name,string id)
    {
        ID = id;
        Name = name;
        txtName.text = name;
    }
}
