/*
 * Shows one saved progress record, local or cloud, and reports which one the player picks.
 * UpdateUIInfo copies the record's avatar, name, coins, gems, max level and last update time into
 * the labels. A click posts an OnChoiceAProgress notification carrying the type.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UserProgressInfo : MonoBehaviour {
    public enum ProgressType {
        LOCAL,
        CLOUD
    }

    public Image avatar;
    public Text lbName;
    public Text lbGem;
    public Text lbCoin;
    public Text lbLevelMax;
    public Text lbLastTimeActive;

    public ProgressType type;
    public APIUserDataModel user_data;

    public void UpdateUIInfo(APIUserDataModel data) {
        Debug.Log(data);
        // A null record leaves the labels and the stored data as they were.
        if (data == null)
            return;
        user_data = data;
        avatar.GetComponent<RemoteImage>().LoadImageFromURL(data.Avatar_url, 10);
        lbName.text = data.Fullname;
        lbCoin.text = "" + data.Coin;
        lbGem.text = "" + data.Gem;
        lbLevelMax.text = "" + data.Max_level;
        lbLastTimeActive.text = data.Time_last_updated;
    }

    public void clickChoiceProgress() {
        // Nothing is posted when the notification center instance is absent, and errors while
        // posting are only logged.
        if (Singleton<NotificationCenter>.Instance) {
            try {
                Hashtable ht = new Hashtable();
                ht.Add("type", type == ProgressType.LOCAL ? "LOCAL" : "CLOUD");
                Singleton<NotificationCenter>.Instance.PostNotification(this, "OnChoiceAProgress", ht);
            } catch (Exception e) {
                Debug.LogError(e);
            }
        }
    }
}
