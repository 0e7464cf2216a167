/*
 * Shows a random localized tip in the tip label each time the object is enabled. OnEnable first
 * builds the tip table. It then picks one entry, with level-based filtering only when isGamePlay
 * is false.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
public class ControlLoading : MonoBehaviour {

    public Text tip;
    public bool isGamePlay;
    string[] textContent = new string[11];
    private void OnEnable()
    {
        for (int i = 0; i < textContent.Length; i++)
        {
            textContent[i] = LocalizationManager.GetTranslation("Tip" + (i + 1), true, 0, true, false, null, "English");
            // Index 10 is overwritten after its Tip11 lookup, so the last slot always holds the
            // fixed feedback sentence.
            if (i == 10)
            {
                textContent[i] = "Please leave us some feedback on your Food Diary experience";
            }
        }
        if (isGamePlay)
        {
            OnShowTipsGamePlay();
        }
        else
        {
            OnShowTipsMap();
        }
    }

    void OnShowTipsGamePlay () {
        int ran = UnityEngine.Random.Range(0, textContent.Length);
        tip.text = textContent[ran];
	}

    void OnShowTipsMap()
    {
        int ran = UnityEngine.Random.Range(0, textContent.Length);
        // While the restaurant's saved level is below a booster's unlock level, tips 4, 6 and 5
        // are rerolled into 0 to 2, because Range's upper bound is exclusive.
        if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) < GameSetting.LevBossterNofire)
        {
            if (ran == 4)
            {
                ran = UnityEngine.Random.Range(0, 3);
            }
        }
        if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) < GameSetting.LevBossterSpeed)
        {
            if (ran == 6)
            {
                ran = UnityEngine.Random.Range(0, 3);
            }
        }
        if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) < GameSetting.LevBossterPrice)
        {
            if (ran == 5)
            {
                ran = UnityEngine.Random.Range(0, 3);
            }
        }
        tip.text = textContent[ran];
    }
}
