using System;
using System.Collections.Generic;
using Firebase.Analytics;
using Firebase.RemoteConfig;
using UnityEngine;

/// <summary>
/// The game's Firebase wrapper: analytics events, screens and user properties, and Remote Config.
/// The first getInstance() sets the Remote Config defaults, applies them and starts a fetch; the
/// fetched values are applied when it completes (FirebaseRemoteConfigTrigger hands the result
/// back to the main loop). Every Remote Config key is named after the figure it fills.
/// </summary>
public class MyFirebase
{
    private static MyFirebase instance;

    // Remote values of GameConstan.KEY_VERSION_CODE and KEY_FORCE_UPDATE ("YES" forces the update),
    // read by the menu's version check.
    public static string versionCode = "";
    public static string forceUpdate = "NO";

    // True once the fetch has completed, failed or timed out; the values in use are final then.
    public bool isFetchDone;

    private FirebaseRemoteConfigTrigger trigger;
    private const float FETCH_TIMEOUT = 10f;

    public static MyFirebase getInstance()
    {
        if (instance == null)
        {
            instance = new MyFirebase();
            instance.InitRemoteConfig();
        }
        return instance;
    }

    public void TrackEvent(string eventName, Dictionary<string, object> param)
    {
        List<Parameter> parameters = new List<Parameter>();
        if (param != null)
        {
            foreach (KeyValuePair<string, object> pair in param)
            {
                if (pair.Value is int || pair.Value is long)
                {
                    parameters.Add(new Parameter(pair.Key, Convert.ToInt64(pair.Value)));
                }
                else if (pair.Value is float || pair.Value is double)
                {
                    parameters.Add(new Parameter(pair.Key, Convert.ToDouble(pair.Value)));
                }
                else
                {
                    parameters.Add(new Parameter(pair.Key, pair.Value == null ? "" : pair.Value.ToString()));
                }
            }
        }
        FirebaseAnalytics.LogEvent(eventName, parameters.ToArray());
    }

    public void TrackScreen(string sceneName)
    {
        FirebaseAnalytics.SetCurrentScreen(sceneName, sceneName);
    }

    public void SetUserProperty(string key, string value)
    {
        FirebaseAnalytics.SetUserProperty(key, value);
    }

    void InitRemoteConfig()
    {
        Dictionary<string, object> defaults = new Dictionary<string, object>();
        defaults.Add(GameConstan.KEY_VERSION_CODE, Application.version);
        defaults.Add(GameConstan.KEY_FORCE_UPDATE, "NO");
        defaults.Add("Rate_Num", GameSetting.Rate_Num);
        defaults.Add("Ads_Num", GameSetting.Ads_Num);
        defaults.Add("Ads_On", GameSetting.Ads_On);
        defaults.Add("SP_Num", GameSetting.SP_Num);
        defaults.Add("SP_On", GameSetting.SP_On);
        defaults.Add("State_Ads", GameSetting.State_Ads);
        defaults.Add("ADS_COUNTRY", GameSetting.ADS_COUNTRY);
        defaults.Add("Interstitial_Min_Level", GameSetting.Interstitial_Min_Level);
        // Fast-cook time and the two boost figures, in seconds and percent of the walk time.
        defaults.Add("TimeBoostCook", 1.5);
        defaults.Add("TimeWait", 30.0);
        defaults.Add("_boostSpeed", 60.0);
        // The customer-ads reward amounts, how often it shows (every n-th won level) and the
        // chance of each reward in percent (the rest is unlimited hearts).
        defaults.Add("Customerads_coins", 100);
        defaults.Add("Customerads_gems", 5);
        defaults.Add("Customerads_Boost1", 1);
        defaults.Add("Customerads_Boost2", 1);
        defaults.Add("Customerads_Boost3", 1);
        defaults.Add("Customerads_Boost4", 1);
        defaults.Add("Customerads_Boost5", 1);
        defaults.Add("Customerads_Boost6", 1);
        defaults.Add("Customerads_Boost7", 1);
        defaults.Add("Customerads_Boost8", 1);
        defaults.Add("Customerads_State", 3);
        defaults.Add("Per_customerAds_coins", 30);
        defaults.Add("Per_customerAds_gem", 10);
        defaults.Add("Per_customerAds_boost1", 7);
        defaults.Add("Per_customerAds_boost2", 7);
        defaults.Add("Per_customerAds_boost3", 7);
        defaults.Add("Per_customerAds_boost4", 7);
        defaults.Add("Per_customerAds_boost5", 7);
        defaults.Add("Per_customerAds_boost6", 7);
        defaults.Add("Per_customerAds_boost7", 7);
        defaults.Add("Per_customerAds_boost8", 7);
        FirebaseRemoteConfig.SetDefaults(defaults);
        ApplyRemoteValues();
        FetchData();
    }

    void FetchData()
    {
        if (trigger == null)
        {
            GameObject obj = new GameObject("FirebaseRemoteConfigTrigger");
            UnityEngine.Object.DontDestroyOnLoad(obj);
            trigger = obj.AddComponent<FirebaseRemoteConfigTrigger>();
        }
        trigger.Invoke("StartDownloadTimeout", FETCH_TIMEOUT);
        // The task may finish on another thread, so it only raises the trigger's flags.
        FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero).ContinueWith(task =>
        {
            if (task.IsFaulted || task.IsCanceled)
            {
                trigger.isFetchedDataError = true;
            }
            else
            {
                trigger.isFetchedData = true;
            }
        }, System.Threading.Tasks.TaskContinuationOptions.ExecuteSynchronously);
    }

    public void OnFetchDataComplete()
    {
        trigger.CancelInvoke("StartDownloadTimeout");
        FirebaseRemoteConfig.ActivateFetched();
        ApplyRemoteValues();
        isFetchDone = true;
    }

    /// <summary>
    /// The fetch timed out: the defaults (or the last values activated) stay in use.
    /// </summary>
    public void OnFetchDataCompleteWithErrorStatus()
    {
        isFetchDone = true;
    }

    void ApplyRemoteValues()
    {
        versionCode = FirebaseRemoteConfig.GetValue(GameConstan.KEY_VERSION_CODE).StringValue;
        forceUpdate = FirebaseRemoteConfig.GetValue(GameConstan.KEY_FORCE_UPDATE).StringValue;
        GameSetting.Rate_Num = GetInt("Rate_Num");
        GameSetting.Ads_Num = GetInt("Ads_Num");
        GameSetting.Ads_On = GetInt("Ads_On");
        GameSetting.SP_Num = GetInt("SP_Num");
        GameSetting.SP_On = GetInt("SP_On");
        GameSetting.State_Ads = GetInt("State_Ads");
        GameSetting.ADS_COUNTRY = GetInt("ADS_COUNTRY");
        GameSetting.Interstitial_Min_Level = GetInt("Interstitial_Min_Level");
        GameSetting.TimeBoostCook = GetFloat("TimeBoostCook");
        GameSetting.TimeWait = GetFloat("TimeWait");
        GameSetting._boostSpeed = GetFloat("_boostSpeed");
        GameSetting.Customerads_coins = GetInt("Customerads_coins");
        GameSetting.Customerads_gems = GetInt("Customerads_gems");
        GameSetting.Customerads_Boost1 = GetInt("Customerads_Boost1");
        GameSetting.Customerads_Boost2 = GetInt("Customerads_Boost2");
        GameSetting.Customerads_Boost3 = GetInt("Customerads_Boost3");
        GameSetting.Customerads_Boost4 = GetInt("Customerads_Boost4");
        GameSetting.Customerads_Boost5 = GetInt("Customerads_Boost5");
        GameSetting.Customerads_Boost6 = GetInt("Customerads_Boost6");
        GameSetting.Customerads_Boost7 = GetInt("Customerads_Boost7");
        GameSetting.Customerads_Boost8 = GetInt("Customerads_Boost8");
        GameSetting.Customerads_State = GetInt("Customerads_State");
        GameSetting.Per_customerAds_coins = GetInt("Per_customerAds_coins");
        GameSetting.Per_customerAds_gem = GetInt("Per_customerAds_gem");
        GameSetting.Per_customerAds_boost1 = GetInt("Per_customerAds_boost1");
        GameSetting.Per_customerAds_boost2 = GetInt("Per_customerAds_boost2");
        GameSetting.Per_customerAds_boost3 = GetInt("Per_customerAds_boost3");
        GameSetting.Per_customerAds_boost4 = GetInt("Per_customerAds_boost4");
        GameSetting.Per_customerAds_boost5 = GetInt("Per_customerAds_boost5");
        GameSetting.Per_customerAds_boost6 = GetInt("Per_customerAds_boost6");
        GameSetting.Per_customerAds_boost7 = GetInt("Per_customerAds_boost7");
        GameSetting.Per_customerAds_boost8 = GetInt("Per_customerAds_boost8");
    }

    static int GetInt(string key)
    {
        return (int)FirebaseRemoteConfig.GetValue(key).LongValue;
    }

    static float GetFloat(string key)
    {
        return (float)FirebaseRemoteConfig.GetValue(key).DoubleValue;
    }
}
