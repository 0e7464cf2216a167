using UnityEngine;
using System;

public class SetData : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject buttonPlay;
    public GameObject character;
    public ProcessLoading _loading;
    bool isDBFinal;
    void Start()
    {
        UserDataUtils.SetInt("Starterpark", 1);
        UserDataUtils.SetInt("ShowDaily", 1);
        UserDataUtils.SetString("deviceID", SystemInfo.deviceModel);
        OnCheckTimePlay();
    }

    private void OnCheckTimePlay()
    {
        DateTime now = DateTime.Now;
        if (!PlayerPrefs.HasKey("TIME_PLAY"))
        {
            UserDataUtils.SetString("TIME_PLAY", now.ToString());
            AchievementControl.AddScoreAchiment(AchievementType.Type7, 1);
        }
        else
        {
            // Parses the stored text with the current culture's format, the same format used by
            // now.ToString() when it was saved; text this culture can't read (saved under another
            // language or region) yields MinValue, so the day counts and the time is saved again.
            DateTime Lasttime;
            DateTime.TryParse(PlayerPrefs.GetString("TIME_PLAY"), out Lasttime);
            TimeSpan subtract = now - Lasttime;
            // Days counts whole 24-hour spans, so the reward needs a full day since the last
            // recorded play, e.g. 23 hours later gives nothing.
            if (subtract.Days >= 1)
            {
                AchievementControl.AddScoreAchiment(AchievementType.Type7, 1);
                // The time is only reset when the reward is given, so plays within a day do not
                // push the next reward back.
                UserDataUtils.SetString("TIME_PLAY", now.ToString());
            }
        }
    }

    /// <summary>
    /// timeAnimation is not used; only nextScene is passed to the loader.
    /// </summary>
    public void Loading(int timeAnimation, int nextScene)
    {
        _loading.gameObject.SetActive(true);
        _loading.StartLoading(nextScene);
    }

    public void StartGame()
    {
        // Each restaurant keeps its own level key, e.g. "Levels_3"; a new restaurant starts at
        // level 1.
        if (!PlayerPrefs.HasKey("Levels_" + GameSetting.IDRestaurant))
        {
            UserDataUtils.SetInt("Levels_" + GameSetting.IDRestaurant, 1);
            GameSetting.Num_Levels = 1;
            Loading(1, GameConstan.id_map);
        }
        else
        {
            GameSetting.Num_Levels = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);
            Loading(1, GameConstan.id_map);
        }
    }
}
