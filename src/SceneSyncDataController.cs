/*
 * Shows local and cached cloud progress side by side, then applies the player's choice. Start
 * calls UpdateUISync, which builds a local model from GameConstan and a cloud model from the JSON,
 * delete-key flag and timestamp cached in PlayerPrefs. It hands each model to its panel's
 * UserProgressInfo. OnEnable and OnDisable add and remove this object as an observer of two
 * notifications. OnChoiceAProgress clears the cached sync keys, forces a sync in the chosen
 * direction and loads the menu scene.
 */
using ExternalModules.ServerAPI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class SceneSyncDataController : MonoBehaviour
{
    public GameObject local;
    public GameObject cloud;

    public GameObject UIChoiceDataSync;
    public GameObject LoadingPopup;

    public ProcessLoading _loading;

    // Start is called before the first frame update
    void Start()
    {
        UpdateUISync();
        UIChoiceDataSync.SetActive(true);
    }

    public void GoToSceneMenu()
    {
        // With a loader assigned, the menu loads through it using id_scene_menu. Without one,
        // SceneManager loads id_menu directly.
        if (_loading != null)
        {
            _loading.gameObject.SetActive(true);
            _loading.StartLoading(GameConstan.id_scene_menu);
        }
        else
        {
            SceneManager.LoadScene(GameConstan.id_menu);
        }
    }

    /// <summary>
    /// Slices a compact timestamp by fixed widths 4, 2, 2, 2, 2, 2: "12345678901234" becomes
    /// "1234/56/78 90:12:34". A blank string or one under 14 characters gives "", and characters
    /// past the 14th are dropped.
    /// </summary>
    public string getFormatLastTimeSync(string timeSync)
    {
        if (string.IsNullOrWhiteSpace(timeSync))
        {
            return "";
        }

        if (timeSync.Length < 14) return "";

        return timeSync.Substring(0, 4) + "/" + timeSync.Substring(4, 2) + "/" + timeSync.Substring(6, 2) + " " +
               timeSync.Substring(8, 2) + ":" + timeSync.Substring(10, 2) + ":" + timeSync.Substring(12, 2);
    }

    private void UpdateUISync()
    {
        var userDataLocal = GetUserDataLocal();
        // The local panel's name shows the user ID instead of a stored name.
        userDataLocal.Fullname = UserDataSyncTask.GetUserID();
        local.GetComponent<UserProgressInfo>().UpdateUIInfo(userDataLocal);

        var cloudData = new APIUserDataModel();
        cloudData.ForceSyncDeleteOldKey = PlayerPrefs.GetInt("SYNC_DATA_CLOUD_DELKEY", 0);
        // Defaults to "{}", which is not blank, so the menu shortcut below runs only for a stored
        // blank string. An empty object instead sets Gem, Coin and Max_level to 0.
        cloudData.ForceSyncServerData = PlayerPrefs.GetString("SYNC_DATA_CLOUD", "{}");
        cloudData.Time_last_updated =
            getFormatLastTimeSync(PlayerPrefs.GetString("SYNC_LAST_TIME_CLOUD", ""));

        if (string.IsNullOrWhiteSpace(cloudData.ForceSyncServerData))
        {
            // After the menu load starts, execution still continues and fills the cloud panel.
            GoToSceneMenu();
        }
        else
        {
            try
            {
                var dsServerData =
                    JsonConvert.DeserializeObject<Dictionary<string, object>>(cloudData.ForceSyncServerData);
                // Each field has its own try, so a value that fails to parse is logged and only
                // that field is left unset. The outer try logs JSON that fails to deserialize.
                try
                {
                    if (dsServerData.ContainsKey("PlayerGems1"))
                    {
                        // Values arrive as object and are read through ToString and int.Parse:
                        // "12" gives 12, while "12.5" or a number beyond int range throws.
                        cloudData.Gem = int.Parse(dsServerData["PlayerGems1"].ToString());
                    }
                    else
                    {
                        cloudData.Gem = 0;
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }

                try
                {
                    if (dsServerData.ContainsKey("PlayerCoins"))
                    {
                        cloudData.Coin = int.Parse(dsServerData["PlayerCoins"].ToString());
                    }
                    else
                    {
                        cloudData.Coin = 0;
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }

                try
                {
                    if (dsServerData.ContainsKey("Levels"))
                    {
                        cloudData.Max_level = int.Parse(dsServerData["Levels"]
                            .ToString());
                    }
                    else
                    {
                        cloudData.Max_level = 0;
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }


        // Reached whether or not parsing succeeded, so the cloud panel gets a model with defaults
        // for anything unread.
        cloud.GetComponent<UserProgressInfo>().UpdateUIInfo(cloudData);
        UIChoiceDataSync.SetActive(true);
    }

    private void OnEnable()
    {
        // Both calls are skipped when no NotificationCenter instance exists. Each observer added
        // here is removed under the same check in OnDisable.
        if (Singleton<NotificationCenter>.Instance)
        {
            Singleton<NotificationCenter>.Instance.AddObserver(this, "DetectInfoAfterLogin");
            Singleton<NotificationCenter>.Instance.AddObserver(this, "OnChoiceAProgress");
        }
    }

    private void OnDisable()
    {
        if (Singleton<NotificationCenter>.Instance)
        {
            Singleton<NotificationCenter>.Instance.RemoveObserver(this, "DetectInfoAfterLogin");
            Singleton<NotificationCenter>.Instance.RemoveObserver(this, "OnChoiceAProgress");
        }
    }


    /// <summary>
    /// The timestamp comes from SYNC_LAST_TIME, while the cloud model reads SYNC_LAST_TIME_CLOUD.
    /// </summary>
    public APIUserDataModel GetUserDataLocal()
    {
        var infoUserLocal = new APIUserDataModel
        {
            Gem = GameConstan.GetGem(),
            Coin = GameConstan.GetCoin(),
            Max_level = GameConstan.getMaxLevelPassed(),
            Time_last_updated = getFormatLastTimeSync(PlayerPrefs.GetString("SYNC_LAST_TIME", ""))
        };
        return infoUserLocal;
    }

    public void OnChoiceAProgress(NotificationCenter.Notification notification)
    {
        Debug.Log("OnChoiceAProgress");
        string choice = (string) notification.data["type"];
        Debug.Log("OnChoiceAProgress choice " + choice);
        // The four keys are deleted before either branch runs, clearing the pending choice and the
        // cached cloud copy.
        UserDataUtils.DeleteKey("IS_NEED_CHOICE_SYNC");
        UserDataUtils.DeleteKey("SYNC_DATA_CLOUD");
        UserDataUtils.DeleteKey("SYNC_DATA_CLOUD_DELKEY");
        UserDataUtils.DeleteKey("SYNC_LAST_TIME_CLOUD");
        // Only "LOCAL" keeps local progress; any other value takes the cloud branch.
        if ("LOCAL".Equals(choice))
        {
            // Pushes local data to the server. The callback restarts periodic syncing whatever the
            // result and logs only on failure. The menu load below starts right after this call,
            // not from the callback.
            Singleton<UserDataSyncBehavior>.Instance.DoForceSyncUserData(delegate(RequestResult result)
            {
                Singleton<UserDataSyncBehavior>.Instance.StartInvokeSyncData();
                Debug.Log("OnChoiceAProgress RequestForceSetUserInfo DONE");
                if (!result.request_state)
                {
                    Debug.Log("RequestForceSetUserInfo " + result.request_data);
                }
            });
            UIChoiceDataSync.SetActive(false);
            // _loading is used here without a null check, so it must be assigned.
            _loading.gameObject.SetActive(true);
            _loading.StartLoading(GameConstan.id_menu);
        }
        else
        {
            // Cloud data is read back from the cloud panel's user_data and applied locally, with
            // its delete-key flag, before the forced sync.
            var infoUserCloud = cloud.GetComponent<UserProgressInfo>().user_data;
            UserDataSyncTask.ForceUseDataFromServer(infoUserCloud.ForceSyncServerData,
                infoUserCloud.ForceSyncDeleteOldKey);
            Singleton<UserDataSyncBehavior>.Instance.DoForceSyncUserData(delegate(RequestResult obj)
            {
                Singleton<UserDataSyncBehavior>.Instance.StartInvokeSyncData();
            });
            _loading.gameObject.SetActive(true);
            _loading.StartLoading(GameConstan.id_menu);
        }
    }
}
