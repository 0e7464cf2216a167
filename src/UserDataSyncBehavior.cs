/*
 * Keeps locally stored player data in step with a game server through form POSTs. Two logins, by
 * device id or by cloud username, store SYNC_USER_ID and SYNC_LOGIN_TYPE. A delta upload repeats
 * on a timer, and a forced upload sends everything. All state is shared through PlayerPrefs keys
 * and UserDataSyncTask's pending lists. Each reply carries JSON as a string in its data field, and
 * that string is parsed a second time. Its flags can force a full upload, apply server data, store
 * cloud data and post a choice notification, or request a relogin that stops syncing, deletes the
 * id and restarts syncing after the login.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ExternalModules.ServerAPI;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Invoke, InvokeRepeating, IsInvoking and CancelInvoke find DoSyncUserData,
/// DoReloginCloudAndServerNoCallback and RetryForceSyncUserData by their string names, so renaming
/// any of them silently breaks its scheduling.
/// </summary>
public class UserDataSyncBehavior : Singleton<UserDataSyncBehavior>
{
    /// <summary>
    /// The URLs are built once per instance from GameSetting.SERVER_API_BASE_URL. Every request
    /// sends user_id, username, device_id, login_type, os, language and sync_last_time as form
    /// fields.
    /// </summary>
    private string API_URL_USER_SYNC_DATA =
        GameSetting.SERVER_API_BASE_URL + "/api2/user_sync_data";

    private string API_URL_USER_FORCE_SYNC_DATA =
        GameSetting.SERVER_API_BASE_URL + "/api2/user_force_sync_data";

    private string API_URL_USER_LOGIN_BY_DEVICE_ID =
        GameSetting.SERVER_API_BASE_URL + "/api2/user_login_by_device_id";

    private string API_URL_USER_LOGIN_BY_CLOUD_USERNAME =
        GameSetting.SERVER_API_BASE_URL + "/api2/user_login_by_cloud_username";

    private string passPhrase = "YOUR_PASSPHRASE";

    /// <summary>
    /// Period in seconds of the repeating DoSyncUserData call; with 5, runs come at 0 s, 5 s, 10 s
    /// and so on after scheduling.
    /// </summary>
    private const float TIME_SYNC_USER_DATA = 5;

    public void StartSync()
    {
        // The first run is immediate because the delay is 0. Unlike StartInvokeSyncData, no
        // IsInvoking check is made here.
        InvokeRepeating("DoSyncUserData", 0, TIME_SYNC_USER_DATA);
    }

    public void StopSync()
    {
        // Same effect as StopInvokeSyncData; StartInvokeSyncData or StartSync resumes the timer.
        StopInvokeSyncData();
    }

    public void DoLoginByDeviceIdNoCallBack()
    {
        // Fire-and-forget form of the device-id login; its outcome and any retries it schedules go
        // unreported.
        DoLoginByDeviceId(null);
    }

    public void DoLoginByCloudUserNameNoCallback()
    {
        DoLoginByCloudUserName(null);
    }

    public void DoLoginByCloudUserName(Action<RequestResult> callback)
    {
        // Skips the request when a cloud login is already recorded. In this class, type 1 is
        // written by the cloud-username path and type 0 by the device path. Example: type 1 with
        // SYNC_USER_ID 42 reports success at once, while type 0 posts to the server.
        if (PlayerPrefs.HasKey("SYNC_LOGIN_TYPE") && PlayerPrefs.GetInt("SYNC_LOGIN_TYPE", 0) > 0 && PlayerPrefs.HasKey("SYNC_USER_ID") )
        {
            if (callback != null)
            {
                var result = new RequestResult(true, "Logined by cloud username SYNC_USER_ID");
                callback(result);
            }
            return;
        }
        StartCoroutine(LoginByCloudUsername(callback));
    }

    public void DoLoginByDeviceId(System.Action<RequestResult> callback)
    {
        // Uses the same test as the cloud login. An earlier cloud login (type 1) with an id
        // returns success without contacting the server. A recorded device login (type 0) never
        // passes the test, so the device-id request is always sent again.
        if (PlayerPrefs.GetInt("SYNC_LOGIN_TYPE", 0) > 0 && PlayerPrefs.HasKey("SYNC_USER_ID"))
        {
            if (callback != null)
            {
                var result = new RequestResult(true, "Logined SYNC_USER_ID");
                callback(result);
            }
            return;
        }
        StartCoroutine(LoginByDeviceId(callback));
    }
    IEnumerator LoginByCloudUsername(Action<RequestResult> callback)
    {
        // When offline, the callback gets a failure at once and DoReloginCloudAndServerNoCallback
        // is queued for 15 seconds; that method requeues itself every 15 seconds until HasInternet
        // is true.
        if (!SkeletonIRVExample.HasInternet())
        {
            //DO RETRY LOGIN
            this.Invoke("DoReloginCloudAndServerNoCallback", 15);
            if (callback != null)
            {
                callback(new RequestResult(false, "No internet"));
            }
            yield break;
        }
        
        WWWForm form = new WWWForm();
        form.AddField("user_id", UserDataSyncTask.GetUserID());
        form.AddField("username", UserDataSyncTask.GetUserName());
        form.AddField("device_id", UserDataSyncTask.GetDeviceID());
        form.AddField("login_type", UserDataSyncTask.GetLoginType());
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("language", Application.systemLanguage.ToString());
        // Falls back to "0" when no reply has yet stored a server sync time.
        form.AddField("sync_last_time", PlayerPrefs.GetString("SYNC_LAST_TIME", "0"));
        // The encoded body is decoded as UTF-8 only for the log line; the request is built from
        // form itself.
        byte[] paramJsons = form.data;
        string paramJsonUTF8 = System.Text.Encoding.UTF8.GetString(paramJsons);
        Debug.Log("LoginByCloudUsername params " + paramJsonUTF8);
        UnityWebRequest uwr = UnityWebRequest.Post(API_URL_USER_LOGIN_BY_CLOUD_USERNAME, form);
        yield return uwr.SendWebRequest();
        // Only transport failures take this branch and schedule a retry; a reply with a nonzero
        // status still reaches the parsing branch.
        if (uwr.isNetworkError)
        {
            this.Invoke("DoReloginCloudAndServerNoCallback", 15);
            if (callback != null)
            {
                callback(new RequestResult(false, "No internet"));
            }
        }
        else
        {
            string rs = uwr.downloadHandler.text;
            try
            {
                var jsonResult = SimpleJSON.JSON.Parse(rs);
                Debug.Log("jsonResult LoginByCloudUsername" + jsonResult.ToString());
                // A status of "0" means success. The data field holds JSON encoded as a string, so
                // its Value is parsed again on the next line.
                if (jsonResult["status"].Value.Equals("0"))
                {
                    //Success
                    try
                    {
                        var jsonData = SimpleJSON.JSON.Parse(jsonResult["data"].Value);
                        // Each flag is read in its own try with a fallback of 0, so one bad field
                        // does not stop the others from being read.
                        int userId = 0;
                        try
                        {
                            userId = jsonData["user_id"].AsInt;
                        }
                        catch (Exception e)
                        {
                            userId = 0;
                        }
                        try
                        {
                            int isFirstLogin = jsonData["first_login"].AsInt;
                        }
                        catch (Exception e)
                        {
                        }
                        int needForceSync = 0;
                        try
                        {
                            needForceSync = jsonData["need_force_sync"].AsInt;
                        }
                        catch (Exception e)
                        {
                            needForceSync = 0;
                        }
                        
                        // The id and login type are written before any follow-up, because
                        // DoForceSyncUserData returns without sending unless both SYNC_LOGIN_TYPE
                        // and SYNC_USER_ID exist. A fallback id of 0 is stored as well and still
                        // counts as logged in.
                        PlayerPrefs.SetInt("SYNC_USER_ID", userId);
                        PlayerPrefs.SetInt("SYNC_LOGIN_TYPE", 1); //1 Cloud username login
                        // The Firebase user properties mirror the stored id and type as strings.
                        MyFirebaseTracking.SetUserProperties("SYNC_USER_ID", "" + userId);
                        MyFirebaseTracking.SetUserProperties("SYNC_LOGIN_TYPE", "" + 1);
                        // Flags are checked in priority order. need_force_sync uploads everything
                        // and ignores the rest; otherwise show_choice_popup is checked, then
                        // force_use_data_server.
                        if (needForceSync == 1)
                        {
                            // The null callback leaves the forced upload's outcome unreported, and
                            // the upload only runs when UserDataSyncTask.IsNeedSync is true.
                            DoForceSyncUserData(null);
                        }
                        else
                        {
                            int showChoicePopup = 0;
                            try
                            {
                                showChoicePopup = jsonData["show_choice_popup"].AsInt;
                            }
                            catch (Exception e)
                            {
                                showChoicePopup = 0;
                            }
                            if (showChoicePopup == 1)
                            {
                                // The server's copy, its sync time and the delete flag are stored
                                // under the cloud keys, and IS_NEED_CHOICE_SYNC is raised, so the
                                // choice can still be made from PlayerPrefs after the
                                // notification.
                                var dataCloud = (string) jsonData["old_data"];
                                PlayerPrefs.SetInt("IS_NEED_CHOICE_SYNC", 1);
                                PlayerPrefs.SetString("SYNC_DATA_CLOUD", dataCloud);
                                string date = jsonData["sync_last_time"].Value;
                                PlayerPrefs.SetString("SYNC_LAST_TIME_CLOUD", date);
                                //IS_DELETE_CLOUD
                                int is_delete_old = 0;
                                try
                                {
                                    is_delete_old = jsonData["is_delete_old"].AsInt;
                                }
                                catch (Exception e)
                                {
                                    is_delete_old = 0;
                                }

                                PlayerPrefs.SetInt("SYNC_DATA_CLOUD_DELKEY", is_delete_old);
                                // PlayerPrefs.Save writes the choice data to disk now rather than
                                // waiting for Unity to save on quit.
                                PlayerPrefs.Save();
                                
                                if (NotificationCenter.Instance)
                                {
                                    // This path sends only data. The device-id and periodic paths
                                    // also add del_key, which here is available under
                                    // SYNC_DATA_CLOUD_DELKEY, saved just above.
                                    var param = new Hashtable {{"data", dataCloud}};
                                    NotificationCenter.Instance.PostNotification(this, "HasAnotherDeviceLogined", param);
                                }
                            }
                            else
                            {
                                int forceUseDataServer = 0;
                                try
                                {
                                    forceUseDataServer = jsonData["force_use_data_server"].AsInt;
                                }
                                catch (Exception e)
                                {
                                    forceUseDataServer = 0;
                                }
                                if (forceUseDataServer == 1)
                                {
                                    // Server data replaces local data without a choice being
                                    // offered.
                                    var oldData = (string) jsonData["old_data"];
                                    int del_key = jsonData["is_delete_old"].AsInt;
                                    UserDataSyncTask.ForceUseDataFromServer(oldData, del_key);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }
                }
                else
                {
                    //Error
                    try
                    {
                        var jsonData = SimpleJSON.JSON.Parse(jsonResult["data"].Value);
                        int needCreateNewDevice = 0;
                        try
                        {
                            needCreateNewDevice = jsonData["need_create_new_device"].AsInt;
                        }
                        catch (Exception e)
                        {
                            needCreateNewDevice = 0;
                        }

                        // A new device id and a retry after 15 seconds happen only while
                        // RETRY_LOGIN_BY_OTHER_DEVICE is below 5: values 0 to 4 pass and 5 stops.
                        // This class reads that counter but never changes it.
                        if (needCreateNewDevice == 1 &&  PlayerPrefs.GetInt("RETRY_LOGIN_BY_OTHER_DEVICE", 0) < 5)
                        {
                            UserDataSyncTask.CreateNewDeviceID();
                            //DO RETRY LOGIN
                            this.Invoke("DoReloginCloudAndServerNoCallback", 15);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }
                }
            }
            catch (Exception o)
            {
                Debug.LogError(o);
            }
            // Reached whenever any reply arrived. Success here only means the server answered, so
            // rs may still carry a nonzero status or unparsable text, and callers must inspect it.
            if (callback != null)
            {
                var result = new RequestResult(true, rs);
                callback(result);
            }
        }
    }

    /// <summary>
    /// Device-id counterpart of LoginByCloudUsername. The differences are login type 0, a del_key
    /// entry in the choice notification, and a 10-second retry after a new device id.
    /// </summary>
    IEnumerator LoginByDeviceId(System.Action<RequestResult> callback)
    {
        if (!SkeletonIRVExample.HasInternet())
        {
            //DO RETRY LOGIN
            this.Invoke("DoReloginCloudAndServerNoCallback", 15);
            if (callback != null)
            {
                callback(new RequestResult(false, "No internet"));
            }
            yield break;
        }
        Debug.Log("LoginByDeviceId SYNC_LOGIN_TYPE" + PlayerPrefs.GetInt("SYNC_LOGIN_TYPE", 0) + " --User ID " + PlayerPrefs.GetInt("SYNC_USER_ID", 0));
        WWWForm form = new WWWForm();
        form.AddField("user_id", UserDataSyncTask.GetUserID());
        form.AddField("username", UserDataSyncTask.GetUserName());
        form.AddField("device_id", UserDataSyncTask.GetDeviceID());
        form.AddField("login_type", UserDataSyncTask.GetLoginType()); 
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("sync_last_time", PlayerPrefs.GetString("SYNC_LAST_TIME", "0"));
        byte[] paramJsons = form.data;
        string paramJsonUTF8 = System.Text.Encoding.UTF8.GetString(paramJsons);
        Debug.Log("Login By Device Id Params: " + paramJsonUTF8);
        UnityWebRequest uwr = UnityWebRequest.Post(API_URL_USER_LOGIN_BY_DEVICE_ID, form);
        yield return uwr.SendWebRequest();
        if (uwr.isNetworkError)
        {
            //DO RETRY LOGIN
            this.Invoke("DoReloginCloudAndServerNoCallback", 15);
            if (callback != null)
            {
                callback(new RequestResult(false, "No internet"));
            }
        }
        else
        {
            string rs = uwr.downloadHandler.text;
            try
            {
                var jsonResult = SimpleJSON.JSON.Parse(rs);
                Debug.Log("jsonResult LoginByDeviceId" + jsonResult.ToString());
                if (jsonResult["status"].Value.Equals("0"))
                {
                    //Success
                    try
                    {
                        var jsonData = SimpleJSON.JSON.Parse(jsonResult["data"].Value);
                        int userId = 0;
                        try
                        {
                            userId = jsonData["user_id"].AsInt;
                        }
                        catch (Exception e)
                        {
                            userId = 0;
                        }
                        try
                        {
                            int isFirstLogin = jsonData["first_login"].AsInt;
                        }
                        catch (Exception e)
                        {
                        }
                        int needForceSync = 0;
                        try
                        {
                            needForceSync = jsonData["need_force_sync"].AsInt;
                        }
                        catch (Exception e)
                        {
                            needForceSync = 0;
                        }
                        
                        PlayerPrefs.SetInt("SYNC_USER_ID", userId);
                        // Type 0 marks a device-id login. DoLoginByDeviceId's short-circuit never
                        // accepts it, so later device logins always reach the server.
                        PlayerPrefs.SetInt("SYNC_LOGIN_TYPE", 0);
                        MyFirebaseTracking.SetUserProperties("SYNC_USER_ID", "" + userId);
                        MyFirebaseTracking.SetUserProperties("SYNC_LOGIN_TYPE", "" + 0);
                        if (needForceSync == 1)
                        {
                            DoForceSyncUserData(null);
                        }
                        else
                        {
                            int showChoicePopup = 0;
                            try
                            {
                                showChoicePopup = jsonData["show_choice_popup"].AsInt;
                            }
                            catch (Exception e)
                            {
                                showChoicePopup = 0;
                            }
                            if (showChoicePopup == 1)
                            {
                                var dataCloud = (string) jsonData["old_data"];
                                PlayerPrefs.SetInt("IS_NEED_CHOICE_SYNC", 1);
                                PlayerPrefs.SetString("SYNC_DATA_CLOUD", dataCloud);
                                string date = jsonData["sync_last_time"].Value;
                                PlayerPrefs.SetString("SYNC_LAST_TIME_CLOUD", date);
                                int is_delete_old = 0;
                                try
                                {
                                    is_delete_old = jsonData["is_delete_old"].AsInt;
                                }
                                catch (Exception e)
                                {
                                    is_delete_old = 0;
                                }

                                PlayerPrefs.SetInt("SYNC_DATA_CLOUD_DELKEY", is_delete_old);
                                PlayerPrefs.Save();
                                
                                if (NotificationCenter.Instance)
                                {
                                    // Also carries del_key, matching the periodic sync path.
                                    var param = new Hashtable {{"data", dataCloud}, {"del_key", is_delete_old}};
                                    NotificationCenter.Instance.PostNotification(this, "HasAnotherDeviceLogined", param);
                                }
                            }
                            else
                            {
                                int forceUseDataServer = 0;
                                try
                                {
                                    forceUseDataServer = jsonData["force_use_data_server"].AsInt;
                                }
                                catch (Exception e)
                                {
                                    forceUseDataServer = 0;
                                }
                                if (forceUseDataServer == 1)
                                {
                                    var oldData = (string)jsonData["old_data"];
                                    int del_key = jsonData["is_delete_old"].AsInt;
                                    UserDataSyncTask.ForceUseDataFromServer(oldData, del_key);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }
                }
                else
                {
                    //Error
                    try
                    {
                        var jsonData = SimpleJSON.JSON.Parse(jsonResult["data"].Value);
                        int needCreateNewDevice = 0;
                        try
                        {
                            needCreateNewDevice = jsonData["need_create_new_device"].AsInt;
                        }
                        catch (Exception e)
                        {
                            needCreateNewDevice = 0;
                        }
    
                        // Uses the same five-try gate as the cloud path, but the retry is queued
                        // after 10 seconds rather than 15.
                        if (needCreateNewDevice == 1 && PlayerPrefs.GetInt("RETRY_LOGIN_BY_OTHER_DEVICE", 0) < 5)
                        {
                            UserDataSyncTask.CreateNewDeviceID();
                            //DO RETRY LOGIN
                            this.Invoke("DoReloginCloudAndServerNoCallback", 10);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }
                }
            }
            catch (Exception o)
            {
                Debug.LogError(o);
            }
            // As in the cloud path, true only means a reply arrived.
            if (callback != null)
            {
                var result = new RequestResult(true, rs);
                callback(result);
            }
        }
    }
    public void StopInvokeSyncData()
    {
        Debug.Log("UserDataSyncBehavior StopInvokeSyncData ");
        // Cancels every pending DoSyncUserData on this component, whether it came from Invoke or
        // InvokeRepeating, including the repeating schedule.
        CancelInvoke("DoSyncUserData");
    }

    public void StartInvokeSyncData()
    {
        // The IsInvoking guard keeps a single repeating schedule, so the relogin callbacks and the
        // force-use path can call this freely; while sync is running the call changes nothing.
        if (!IsInvoking("DoSyncUserData"))
        {
            InvokeRepeating("DoSyncUserData", 0, TIME_SYNC_USER_DATA);
        }
    }

    public void DoForceSyncUserData(Action<RequestResult> callback)
    {

        // Returns without starting the upload and without calling callback when the login keys are
        // missing or UserDataSyncTask reports nothing to sync. A caller waiting on the callback
        // gets no answer in those cases.
        if (!PlayerPrefs.HasKey("SYNC_LOGIN_TYPE") || !PlayerPrefs.HasKey("SYNC_USER_ID"))
        {
            return;
        }
        if (!UserDataSyncTask.IsNeedSync())
        {
            return; 
        }
        StartCoroutine(ForceSyncUserData(callback));
    }

    /// <summary>
    /// Uploads the whole data set from GetAllDataSync instead of the pending delta, and leaves
    /// DataNeedSync and KeyNeedDelSync untouched.
    /// </summary>
    IEnumerator ForceSyncUserData(Action<RequestResult> callback)
    {
        MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("user_id", UserDataSyncTask.GetUserID());
        form.AddField("username", UserDataSyncTask.GetUserName());
        form.AddField("device_id", UserDataSyncTask.GetDeviceID());
        form.AddField("login_type", UserDataSyncTask.GetLoginType());
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("language", Application.systemLanguage.ToString());
        // Newtonsoft serializes the full data set to one JSON string sent as a single form field.
        form.AddField("data_sync", JsonConvert.SerializeObject(UserDataSyncTask.GetAllDataSync()));
        form.AddField("sync_last_time", PlayerPrefs.GetString("SYNC_LAST_TIME", "0"));
        byte[] paramJsons = form.data;
        string paramJsonUTF8 = System.Text.Encoding.UTF8.GetString(paramJsons);
        Debug.Log("SyncUserData Params: " + paramJsonUTF8);
        UnityWebRequest uwr = UnityWebRequest.Post(API_URL_USER_FORCE_SYNC_DATA, form);
        yield return uwr.SendWebRequest();
        // A transport failure reports failure but schedules no retry, unlike the server rejection
        // handled below.
        if (uwr.isNetworkError)
        {
            if (callback != null)
            {
                var result = new RequestResult(false, "Internet error.");
                callback(result);
            }
        }
        else
        {
            string rs = uwr.downloadHandler.text;
            try
            {
                var jsonResult = SimpleJSON.JSON.Parse(rs);
                Debug.Log("jsonData force SyncUser" + jsonResult.ToString());
                if (jsonResult["status"].Value.Equals("0"))
                {
                    try
                    {
                        var jsonData = SimpleJSON.JSON.Parse(jsonResult["data"].Value);
                        string date = jsonData["sync_last_time"].Value;
                        // The server's sync time becomes the sync_last_time sent with every later
                        // request.
                        PlayerPrefs.SetString("SYNC_LAST_TIME", date);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }


                    if (callback != null)
                    {
                        var result = new RequestResult(true, rs);
                        callback(result);
                        // The yield break is inside the callback check, so without a callback the
                        // coroutine simply runs to its end.
                        yield break;
                    }
                }
                else
                {
                    try
                    {
                        var jsonData = SimpleJSON.JSON.Parse(jsonResult["data"].Value);
                        int needRelogin = 0;
                        try
                        {
                            needRelogin = jsonData["need_relogin"].AsInt;
                        }
                        catch (Exception e)
                        {
                            needRelogin = 0;
                        }
    
                        // The server rejected the session. Periodic sync stops, the id is removed
                        // and a relogin starts.
                        if (needRelogin == 1)
                        {
                            StopInvokeSyncData();
                            // The id is deleted so the relogin reaches the server again, and
                            // CheckIsLogined is false until that login stores a new id.
                            PlayerPrefs.DeleteKey("SYNC_USER_ID");
                            // The restart happens once the relogin's callback fires, whatever its
                            // result. While offline that callback fires at once with a failure,
                            // and the restarted loop skips its runs until internet returns.
                            DoReloginCloudAndServer((obj) =>
                            {
                                StartInvokeSyncData();
                            });
                        }
                        else if (!IsInvoking("RetryForceSyncUserData"))
                        {
                            // Any other rejection retries the forced upload after 10 seconds. The
                            // IsInvoking check stops repeated failures from stacking more than one
                            // pending retry.
                            this.Invoke("RetryForceSyncUserData", 10);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    if (callback != null)
                    {
                        var result = new RequestResult(false, rs);
                        callback(result);
                    }
                }
            }
            catch (Exception e)
            {
                // Reached when parsing the reply throws outside the inner handlers; no retry is
                // scheduled.
                if (callback != null)
                {
                    var result = new RequestResult(false, "Parse data error");
                    callback(result);
                }
            }
        }
    }

    /// <summary>
    /// Invoked by name from the retry above. It goes through DoForceSyncUserData's login and
    /// IsNeedSync checks again and reports to no one.
    /// </summary>
    private void RetryForceSyncUserData()
    {
        DoForceSyncUserData(null);
    }

    /// <summary>
    /// Uses the same test as DoSyncUserData, whose name its log text reuses. Only key presence
    /// counts, so a stored id of 0 still counts as logged in.
    /// </summary>
    public bool CheckIsLogined()
    {
        if ( !PlayerPrefs.HasKey("SYNC_LOGIN_TYPE") || !PlayerPrefs.HasKey("SYNC_USER_ID"))
        {
            Debug.Log("DoSyncUserData no run because not logined");
            return false;
        }
        return true;
    }
    /// <summary>
    /// Called by name every TIME_SYNC_USER_DATA seconds. Offline runs return silently, so pending
    /// changes stay queued in UserDataSyncTask until a later tick finds a connection.
    /// </summary>
    public void DoSyncUserData()
    {

        if (!SkeletonIRVExample.HasInternet())
        {
            return;
        }
        Debug.Log("DoSyncUserData call");
        if ( !PlayerPrefs.HasKey("SYNC_LOGIN_TYPE") || !PlayerPrefs.HasKey("SYNC_USER_ID"))
        {
            Debug.Log("DoSyncUserData no run because not logined");
            return;
        }
        if (!UserDataSyncTask.IsNeedSync())
        {
            Debug.Log("DoSyncUserData not need sync");
            return; 
        }
        StartCoroutine(SyncUserData());
    }
    
    /// <summary>
    /// Uploads the pending changes, or everything when the previous attempt failed.
    /// </summary>
    IEnumerator SyncUserData()
    { 
        Debug.Log("SyncUserData call");
        WWWForm form = new WWWForm();
        form.AddField("user_id", UserDataSyncTask.GetUserID());
        form.AddField("username", UserDataSyncTask.GetUserName());
        form.AddField("device_id", UserDataSyncTask.GetDeviceID());
        form.AddField("login_type", UserDataSyncTask.GetLoginType());
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("language", Application.systemLanguage.ToString());
        // After a failed request the last delta was already cleared, so the whole data set is
        // sent instead to cover it.
        if (PlayerPrefs.HasKey("SYNC_ALL_AFTER_ERROR"))
        {
            form.AddField("data_sync", JsonConvert.SerializeObject(UserDataSyncTask.GetAllDataSync()));
            form.AddField("key_remove", JsonConvert.SerializeObject(UserDataSyncTask.KeyNeedDelSync));
            PlayerPrefs.DeleteKey("SYNC_ALL_AFTER_ERROR");
        }
        else
        {
            form.AddField("data_sync", JsonConvert.SerializeObject(UserDataSyncTask.DataNeedSync));
            form.AddField("key_remove", JsonConvert.SerializeObject(UserDataSyncTask.KeyNeedDelSync));
        }
        // Clearing before the request is sent means edits made while it is in flight start a new
        // delta for the next tick.
        UserDataSyncTask.DataNeedSync.Clear();
        UserDataSyncTask.KeyNeedDelSync.Clear();
        form.AddField("sync_last_time", PlayerPrefs.GetString("SYNC_LAST_TIME", "0"));
        byte[] paramJsons = form.data;
        string paramJsonUTF8 = System.Text.Encoding.UTF8.GetString(paramJsons);
        Debug.Log("SyncUserData Params: " + paramJsonUTF8);
        UnityWebRequest uwr = UnityWebRequest.Post(API_URL_USER_SYNC_DATA, form);
        yield return uwr.SendWebRequest();
        Debug.Log("SyncUserData show result");
        // A transport failure only sets the flag, so the next tick, at most 5 seconds later,
        // resends everything.
        if (uwr.isNetworkError)
        {
            PlayerPrefs.SetInt("SYNC_ALL_AFTER_ERROR", 1);
        }
        else
        {
            string rs = uwr.downloadHandler.text;
            try
            {
                var jsonResult = SimpleJSON.JSON.Parse(rs);
                if (jsonResult["status"].Value.Equals("0"))
                {
                    //Success
                    try
                    {
                        var jsonData = SimpleJSON.JSON.Parse(jsonResult["data"].Value);
                        string date = jsonData["sync_last_time"].Value;
                        // The server's time replaces SYNC_LAST_TIME and is sent back by every
                        // later request.
                        PlayerPrefs.SetString("SYNC_LAST_TIME", date);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }


                }
                else
                {
                    // Every nonzero status sets the full-resend flag first. The next upload after
                    // a relogin, a choice or applied server data therefore sends all local data.
                    PlayerPrefs.SetInt("SYNC_ALL_AFTER_ERROR", 1);
                    try
                    {
                        var jsonData = SimpleJSON.JSON.Parse(jsonResult["data"].Value);
                        int needRelogin = 0;
                        try
                        {
                            needRelogin = jsonData["need_relogin"].AsInt;
                        }
                        catch (Exception e)
                        {
                            needRelogin = 0;
                        }
    
                        // Same relogin sequence as the forced upload; the yield break skips the
                        // choice and force-use checks for this reply.
                        if (needRelogin == 1)
                        {
                            StopInvokeSyncData();
                            PlayerPrefs.DeleteKey("SYNC_USER_ID");
                            DoReloginCloudAndServer((obj) =>
                            {
                                StartInvokeSyncData();
                            });
                            yield break;
                        }
                        int showChoicePopup = 0;
                        try
                        {
                            showChoicePopup = jsonData["show_choice_popup"].AsInt;
                        }
                        catch (Exception e)
                        {
                            showChoicePopup = 0;
                        }
                        // Stores the same choice state as the login paths. When
                        // NotificationCenter.Instance is absent the data stays only in
                        // PlayerPrefs, and the coroutine runs on to its end.
                        if (showChoicePopup == 1)
                        {
                            var dataCloud = jsonData["old_data"].Value;
                            PlayerPrefs.SetInt("IS_NEED_CHOICE_SYNC", 1);
                            PlayerPrefs.SetString("SYNC_DATA_CLOUD", dataCloud);
                            string date = jsonData["sync_last_time"].Value;
                            PlayerPrefs.SetString("SYNC_LAST_TIME_CLOUD", date);
                            //IS_DELETE_CLOUD
                            int is_delete_old = 0;
                            try
                            {
                                is_delete_old = jsonData["is_delete_old"].AsInt;
                            }
                            catch (Exception e)
                            {
                                is_delete_old = 0;
                            }
                            PlayerPrefs.SetInt("SYNC_DATA_CLOUD_DELKEY", is_delete_old);
                            PlayerPrefs.Save();
                            if (NotificationCenter.Instance)
                            {
                                var param = new Hashtable {{"data", dataCloud}, {"del_key", is_delete_old}};
                                NotificationCenter.Instance.PostNotification(this, "HasAnotherDeviceLogined", param);
                                yield break;
                            }
                        }
                        else
                        {
                            int forceUseDataServer = 0;
                            try
                            {
                                forceUseDataServer = jsonData["force_use_data_server"].AsInt;
                            }
                            catch (Exception e)
                            {
                                forceUseDataServer = 0;
                            }
                            // Applies the server data, then calls StartInvokeSyncData, which
                            // restarts the repeating sync only if it had been cancelled.
                            if (forceUseDataServer == 1)
                            {
                                var oldData = (string) jsonData["old_data"];
                                int del_key = 0;
                                try
                                {
                                     del_key = jsonData["is_delete_old"].AsInt;
                                }
                                catch (Exception e)
                                {
                                    del_key = 0;
                                }
                                UserDataSyncTask.ForceUseDataFromServer(oldData, del_key);
                                StartInvokeSyncData();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }
                }
            }
            catch (Exception e)
            {
                // An unparsable reply is treated like a rejection, so the next upload sends the
                // full data set.
                PlayerPrefs.SetInt("SYNC_ALL_AFTER_ERROR", 1);
                Debug.LogError(e);
            }
        }
    }

    /// <summary>
    /// Picks the login by whether SYNC_USERNAME is stored: the cloud username if present, the
    /// device id otherwise. Both logins still skip the request when SYNC_LOGIN_TYPE is above 0 and
    /// SYNC_USER_ID exists.
    /// </summary>
    public void DoRelogin(Action<RequestResult> callback)
    {
        Debug.Log("Do Relogin ");
        if (!SkeletonIRVExample.HasInternet())
        {
            // The offline retry goes through DoReloginCloudAndServer and its GGPlayServices step
            // rather than back into this method.
            this.Invoke("DoReloginCloudAndServerNoCallback", 15);
            if (callback != null)
            {
                var result = new RequestResult(false, "No internet");
                callback(result);
            }
            return;
        }
        
        if (PlayerPrefs.HasKey("SYNC_USERNAME"))
        {
            DoLoginByCloudUserName(callback);
        }
        else
        {
            DoLoginByDeviceId(callback);
        }
    }

    /// <summary>
    /// Target of the delayed relogin Invokes. While offline it requeues itself every 15 seconds, so
    /// a relogin keeps being tried until the connection returns.
    /// </summary>
    public void DoReloginCloudAndServerNoCallback()
    {
        if (!SkeletonIRVExample.HasInternet())
        {
            this.Invoke("DoReloginCloudAndServerNoCallback", 15);
            return;
        }

        DoReloginCloudAndServer(null);
    }

    public void DoReloginCloudAndServer(Action<RequestResult> callback)
    {
        
        if (!SkeletonIRVExample.HasInternet())
        {
            this.Invoke("DoReloginCloudAndServerNoCallback", 15);
            if (callback != null)
            {
                var result = new RequestResult(false, "No internet");
                callback(result);
            }
            return;    
        }
        
        // With a stored cloud username and an authenticated Social.localUser, the relogin goes
        // straight ahead. Otherwise the GGPlayServices sign-in runs first when an instance exists.
        if (PlayerPrefs.HasKey("SYNC_USERNAME") && Social.localUser.authenticated)
        {
            DoRelogin(callback);
            return;
        }

        if (GGPlayServices.Instance)
        {
            // The success flag is ignored. DoRelogin runs after the sign-in whatever its outcome,
            // and picks the login type from SYNC_USERNAME at that moment.
            GGPlayServices.Instance.InitAndSigningToGGPlayService(success =>
            {
                DoRelogin(callback);
            });
        }
        else
        {
            DoRelogin(callback);
        }
    }
}
