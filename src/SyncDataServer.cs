/*
 * Sets the PlayerPrefs flags for data-sync checks and forced user-info setup; at Start it raises
 * the sync-check flag whenever a Facebook login is active.
 */
using ExternalModules.ServerAPI;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class SyncDataServer : Singleton<SyncDataServer>
{
    void Start()
    {
        if (MyFacebookUtil.IsLoginFB())
        {
            PlayerPrefs.SetInt("NEED_CHECK_DATA_SYNC", 1);
        }
    }

    public void SetNeedCheckDataSync(int isNeed)
    {
        PlayerPrefs.SetInt("NEED_CHECK_DATA_SYNC", isNeed);
    }

    public void SetNeedDoRequestForceSetupUserInfo(int isNeed)
    {
        PlayerPrefs.SetInt("NeedDoRequestForceSetupUserInfo", isNeed);
    }

}
