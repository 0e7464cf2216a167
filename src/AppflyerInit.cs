/*
 * Starts the AppsFlyer SDK once at Start, setting the developer key and app ID and then calling
 * init with the key and a callback object name.
 */
using UnityEngine;

public class AppflyerInit : MonoBehaviour
{
    const string APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";
    const string APPSFLYER_ANDROID_ID = "YOUR_ANDROID_APP_ID";
    const string APPSFLYER_IOS_ID = "YOUR_IOS_APP_ID";
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("AppflyerInit Start");
        AppsFlyer.setAppsFlyerKey(APPSFLYER_DEV_KEY);
        AppsFlyer.setAppID (APPSFLYER_ANDROID_ID);
        AppsFlyer.init (APPSFLYER_DEV_KEY, "AppsFlyerTrackerCallbacks");
    }
}
