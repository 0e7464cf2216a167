/*
 * Sends the game's server calls as form-encoded POSTs and hands each reply back through an
 * `Action<RequestResult>` callback. A single persistent `APIConfig` component runs every call as a
 * coroutine. Public `Request...`/`Do...` entry points check `MyFacebookUtil.IsLoginFB` where the
 * server needs a user, then start a private coroutine. That coroutine builds a `WWWForm` from the
 * Facebook user, game constants, `PlayerPrefs` and `GameSupport.GameData`, posts it and returns
 * the reply text. Login also compares server currency and level with local values, then either
 * pushes local data up or posts a `DetectInfoAfterLogin` notification carrying an
 * `APIUserDataModel` built from the server data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Persistent singleton that owns the endpoint strings and the signing passphrase, and runs every
/// request coroutine on its own GameObject so requests keep running across scene loads.
/// </summary>
public class APIConfig : MonoBehaviour
{
    #region Private Member
    /// <summary>
    /// Endpoint each coroutine posts to, one per server operation; the two force-sync fields are
    /// the full and basic variants of the upload of local progress.
    /// </summary>
    private string API_SUBMIT_KEY_PUSH = "http://api.example/api/submit_key_push";
    private string API_GET_AD_CONFIG = "http://api.example/api/game_ads_config";
    private string API_GET_BASE_CONFIG = "http://api.example/api/game_base_config";
    private string API_GET_USER_DATA = "http://api.example/api/get_user_data";
    private string API_SET_USER_DATA = "http://api.example/api/save_user_data";
    private string API_SET_USER_DATA_MULTI = "http://api.example/api/save_user_data_multi";
    private string API_GET_USER_DATA_MULTI = "http://api.example/api/get_user_data_multi";
    private String API_SET_FORCE_SET_USER_INFO_SYNC = "http://api.example/api/force_set_user_info_sync";
    private String API_SET_FORCE_SET_USER_INFO_SYNC_BASIC = "http://api.example/api/force_set_user_info_sync_basic";    
    private string API_USER_LOGIN = "http://api.example/api/login_and_get_data";

    /// <summary>
    /// Appended last to the string hashed for the `sign` field, so the server can recompute the
    /// same MD5 over the same values plus this phrase.
    /// </summary>
    private string passPhrase = "YOUR_PASS_PHRASE";
    #endregion

    #region Unity Events
    /// <summary>
    /// Set by the first `Awake` or by `getInstance`, whichever runs first; later copies destroy
    /// themselves, so this always points at the surviving component.
    /// </summary>
    public static APIConfig instance;
    /// <summary>
    /// Runs when the component is added, including from `AddComponent` inside `getInstance`, so a
    /// lazily created instance registers itself here before `getInstance` returns.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A second `APIConfig`, for example one placed in a scene that is loaded again,
            // removes its whole GameObject. The early return keeps it from being marked to survive
            // scene loads.
            Destroy(gameObject);
            return;
        }

        // Keeps the one instance alive across scene changes so coroutines already started are not
        // stopped by a scene unload.
        DontDestroyOnLoad(gameObject);
    }
    #endregion

    #region Public Member

    /// <summary>
    /// Lazy accessor: if no instance exists yet, it creates a new GameObject named `APIConfig` and
    /// adds the component. `Awake` then registers it and makes it persistent.
    /// </summary>
    public static APIConfig getInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("APIConfig").AddComponent<APIConfig>();
        }

        return instance;
    }

    /// <summary>
    /// Registers the user's push key with the server. Without a Facebook login it fails at once,
    /// with no network call; otherwise the coroutine reports through the callback later.
    /// </summary>
    public void DoSubmitKeyPush(String oldKey, String newKey, Action<RequestResult> callback)
    {
        if (MyFacebookUtil.IsLoginFB() == false)
        {
            if (callback != null)
            {
                callback(new RequestResult(false, "Not login facebook yet"));
            }
        }
        else
        {
            StartCoroutine(SubmitKeyPush(oldKey, newKey, callback));
        }
    }

    /// <summary>
    /// Posts the old and new push keys with the Facebook ID and device details. It records the
    /// outcome in `GameSetting.SetIsSaveOneSignalID`: true only when the reply's `status` is the
    /// string `"0"`, and false for any other status or an unparsable reply. A network error leaves
    /// that setting untouched.
    /// </summary>
    IEnumerator SubmitKeyPush(String oldKey, String newKey, Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("username", userInfo.m_FBID);
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("old_key", oldKey);
        form.AddField("new_key", newKey);
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        // Decodes the encoded form body only to log the outgoing parameters; the request itself
        // uses the form object.
        String stringBytes = Encoding.UTF8.GetString(form.data);
        Debug.Log("OneSignal Submit Key Push Params: " + stringBytes);

        // The `using` block disposes the request once the reply has been handled, whichever branch
        // runs.
        using (UnityWebRequest uwr = UnityWebRequest.Post(API_SUBMIT_KEY_PUSH, form))
        {
            yield return uwr.SendWebRequest();
            // Only a transport failure flagged by `isNetworkError` takes this branch; any reply
            // the server returns, whatever its HTTP status, goes on to JSON parsing.
            if (uwr.isNetworkError)
            {
                if (callback != null)
                {
                    callback(new RequestResult(false, uwr.error));
                }
            }
            else
            {
                String responseBytes = uwr.downloadHandler.text;
                try
                {
                    SimpleJSON.JSONNode aJson = SimpleJSON.JSON.Parse(responseBytes);

                    // Status is compared as text, so a JSON number 0 and a string `"0"` both match
                    // through `.Value`.
                    if (aJson["status"].Value.Equals("0"))
                    {
                        Debug.Log("Sace key to server success");

                        GameSetting.SetIsSaveOneSignalID(true);
                        if (callback != null)
                        {
                            callback(new RequestResult(true, responseBytes));
                        }
                    }
                    else
                    {
                        GameSetting.SetIsSaveOneSignalID(false);
                        if (callback != null)
                        {
                            callback(new RequestResult(false, "Can't save key to database."));
                        }
                    }
                }
                catch (Exception e)
                {
                    // A reply that is not parsable JSON counts as a failed save, the same as a
                    // non-zero status.
                    GameSetting.SetIsSaveOneSignalID(false);
                    if (callback != null)
                    {
                        callback(new RequestResult(false, "Parse JSON error."));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Logs the Facebook user in on the server, then reconciles server data with local data before
    /// passing the result on. Without a Facebook login it fails at once. The reward UI below is
    /// opened as soon as the coroutine starts, before any reply arrives.
    /// </summary>
    public void RequestLoginAndGetUserInfoSync(Action<RequestResult> callback)
    {
        if (MyFacebookUtil.IsLoginFB() == false)
        {
            if (callback != null)
            {
                callback(new RequestResult(false, "Not login facebook yet"));
            }
        }
        else
        {
            // The wrapper callback runs when the login coroutine finishes. On success it parses
            // `data`, decides whether to push local data or ask the user to choose, and only then
            // forwards the original result. A parse failure anywhere inside is replaced by a
            // "Parse data error." result.
            StartCoroutine(DoRequestLoginAndGetUserInfoSync(new Action<RequestResult>((RequestResult result) =>
            {
                if (result.request_state)
                {
                    // request success
                    string requestData = result.request_data;
                    try
                    {
                        SimpleJSON.JSONNode serverJSONResult = SimpleJSON.JSON.Parse(requestData);

                        // Check is first login
                        if (serverJSONResult["data"]["is_first_login"].AsInt == 1)
                        {
                            // On a first login the server has no saved progress, so local data is
                            // uploaded with no callback. The original result is still forwarded
                            // below.
                            RequestForceSetUserInfo(null);
                        }
                        else
                        {
                            // `int.Parse` throws on a missing or non-numeric field. That exception
                            // is caught by the outer handler, so the caller then gets "Parse data
                            // error." instead of the server result.
                            int heart_server = int.Parse(serverJSONResult["data"]["heart"].Value);
                            int gem_server = int.Parse(serverJSONResult["data"]["gem"].Value);
                            int coin_server = int.Parse(serverJSONResult["data"]["coin"].Value);
                            int max_level_server = int.Parse(serverJSONResult["data"]["max_level"].Value);
                            int curr_level_server = int.Parse(serverJSONResult["data"]["curr_level"].Value);
                            String type_user_server = serverJSONResult["data"]["type_user"].Value;
                            String email_server = serverJSONResult["data"]["email"].Value;
                            String birthday_server = serverJSONResult["data"]["birthday"].Value;
                            String address_server = serverJSONResult["data"]["address"].Value;
                            String last_client_info_server = serverJSONResult["data"]["last_client_info"].Value;
                            String time_last_updated_server = serverJSONResult["data"]["time_last_updated"].Value;
                            String items_server = serverJSONResult["data"]["items"].Value;
                            String chars_server = serverJSONResult["data"]["chars"].Value;
                            String level_star_passed_server = serverJSONResult["data"]["level_star"].Value;
                            String fullname_server = serverJSONResult["data"]["fullname"].Value;
                            String avatar_url_server = serverJSONResult["data"]["avatar_url"].Value;
                            // These two fields are optional in the reply; they stay null unless
                            // read below.
                            String heart_time_bar_server = null;
                            String upgrade_list_server = null;

                            // Reading each optional field in its own try keeps a failure there
                            // from dropping the whole sync.
                            try
                            {
                                heart_time_bar_server = serverJSONResult["data"]["heart_time_bar"].Value;
                            }
                            catch (Exception e)
                            {
                                heart_time_bar_server = null;
                            }

                            try
                            {
                                upgrade_list_server = serverJSONResult["data"]["upgrade_list"].Value;
                            }
                            catch (Exception e)
                            {
                                upgrade_list_server = null;
                            }


                            // The decision uses only coin, gem and max level. If none of the
                            // server values is above the local one, local data is at least as far
                            // ahead. Example: local coin 500, gem 10, level 20 with server coin
                            // 300, gem 10, level 20 enters here.
                            if (coin_server <= GameConstan.GetCoin() && gem_server <= GameConstan.GetGem() && max_level_server <= GameConstan.getMaxLevelPassed())
                            {
                                // When all three are equal nothing is sent. Any difference, such
                                // as coin 300 against 500, means the server is behind, so local
                                // data is pushed and no choice is needed.
                                if (coin_server != GameConstan.GetCoin() || gem_server != GameConstan.GetGem() || max_level_server != GameConstan.getMaxLevelPassed())
                                {
                                    // Records that no choice between server and local data is
                                    // pending; other code may read this flag.
                                    PlayerPrefs.SetInt("NEED_CHOICE_DATA_SYNC", 0);

                                    RequestForceSetUserInfo(null);
                                }

                            }
                            else if (gem_server != GameConstan.GetGem() || coin_server != GameConstan.GetCoin() || max_level_server != GameConstan.getMaxLevelPassed())
                            {
                                // Reached when at least one server value is above the local one,
                                // for example server coin 800 against local 500. A choice is then
                                // pending, and the server data is posted for the UI to offer.
                                PlayerPrefs.SetInt("NEED_CHOICE_DATA_SYNC", 1);
                                // alert to notice user's data is changed
                                try
                                {
                                    // The notification payload is a `Hashtable` whose `data` key
                                    // holds an `APIUserDataModel` filled with every parsed server
                                    // field, including the optional ones, which may be null.
                                    Hashtable dict = new Hashtable();
                                    APIUserDataModel data = new APIUserDataModel(coin_server, gem_server, heart_server,
                                   max_level_server, curr_level_server, type_user_server, email_server, birthday_server,
                                   address_server, last_client_info_server, time_last_updated_server);

                                    data.Items = items_server;
                                    data.Chars = chars_server;
                                    data.Avatar_url = avatar_url_server;
                                    data.Fullname = fullname_server;
                                    data.LevelStarPassed = level_star_passed_server;
                                    data.HeartTimeBar = heart_time_bar_server;
                                    data.UpgradeList = upgrade_list_server;

                                    dict.Add("data", data);
                                    // The notification is only sent when a `NotificationCenter`
                                    // singleton exists; otherwise the pending-choice flag is set
                                    // but nothing is posted.
                                    if (Singleton<NotificationCenter>.Instance)
                                    {
                                        Singleton<NotificationCenter>.Instance.PostNotification(this, "DetectInfoAfterLogin", dict);
                                    }
                                }
                                catch (Exception e)
                                {
                                    // An error while building or posting the notification is only
                                    // logged, so the callback below still receives the successful
                                    // result.
                                    Debug.LogError(e);
                                }

                            }
                        }

                        // Forwarded for both the first-login and returning-user paths, after any
                        // push or notification has been started.
                        if (callback != null)
                        {
                            callback(result);
                        }
                    }
                    catch (Exception e)
                    {
                        if (callback != null)
                        {
                            callback(new RequestResult(false, "Parse data error."));
                        }
                    }
                }
                else
                {
                    if (callback != null)
                    {
                        callback(result);
                    }
                }

            })));

            // Runs right after the coroutine is started, not after the reply, and only when a map
            // UI instance exists.
            if (UIMapHandle.Instance != null)
            {
                UIMapHandle.Instance.OpenRewardFB();
            }
        }
    }

    /// <summary>
    /// Posts the login form with the Facebook ID, name and 128-pixel avatar URL. The callback gets
    /// success plus the raw body for any reply, and failure plus the error text only on a network
    /// error; all parsing is left to the caller.
    /// </summary>
    IEnumerator DoRequestLoginAndGetUserInfoSync(Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        // The bundle identifier is a literal repeated in each request; changing it means editing
        // every copy.
        form.AddField("bundle_id", "com.examplestudio.tastykitchen");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("username", userInfo.m_FBID);
        form.AddField("avatar_url", userInfo.getAvatarURL(128));
        form.AddField("fullname", userInfo.m_FBName);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        String stringBytes = Encoding.UTF8.GetString(form.data);
        Debug.Log("DoRequestLoginAndGetUserInfoSync: " + stringBytes);
        Debug.Log("URL: " + API_USER_LOGIN);

        using (UnityWebRequest uwr = UnityWebRequest.Post(API_USER_LOGIN, form))
        {
            yield return uwr.SendWebRequest();
            if (uwr.isNetworkError)
            {
                Debug.Log("User login Error While Sending: " + uwr.error);
                if (callback != null)
                {
                    callback(new RequestResult(false, uwr.error));
                }
            }
            else
            {
                Debug.Log("User login Received: " + uwr.downloadHandler.text);
                String receivedResult = uwr.downloadHandler.text;
                if (callback != null)
                {
                    callback(new RequestResult(true, receivedResult));
                }
            }
        }
    }



    /// <summary>
    /// Fetches the value stored on the server under one key for the current Facebook user. It has
    /// the same network-error and success handling as the login coroutine, and the reply text is
    /// returned unparsed.
    /// </summary>
    IEnumerator DoRequestGetUserData(String key, Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.examplestudio.tastykitchen");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("key", key);
        form.AddField("username", userInfo.m_FBID);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        String stringBytes = Encoding.UTF8.GetString(form.data);
        Debug.Log("User data get coin: " + stringBytes);
        Debug.Log("URL: " + API_GET_USER_DATA);

        using (UnityWebRequest uwr = UnityWebRequest.Post(API_GET_USER_DATA, form))
        {
            yield return uwr.SendWebRequest();
            if (uwr.isNetworkError)
            {
                Debug.Log("User data Error While Sending: " + uwr.error);
                if (callback != null)
                {
                    callback(new RequestResult(false, uwr.error));
                }
            }
            else
            {
                Debug.Log("User data Received: " + uwr.downloadHandler.text);
                String receivedResult = uwr.downloadHandler.text;
                if (callback != null)
                {
                    callback(new RequestResult(true, receivedResult));
                }
            }
        }
    }

    /// <summary>
    /// Stores one key/value pair for the current user. The pair is signed so the server can check
    /// that key and value match what the client hashed.
    /// </summary>
    IEnumerator DoRequestSetUserData(String key, String value, Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();

        // The hash input is the plain concatenation of Facebook ID, key, value and passphrase,
        // with no separators. For ID `42`, key `coin` and value `7`, the input starts with
        // `42coin7` followed by the passphrase.
        String sign = MyUtils.Md5Sum(userInfo.m_FBID + key + value + passPhrase);

        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.examplestudio.tastykitchen");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("key", key);
        form.AddField("value", value);
        form.AddField("sign", sign);
        form.AddField("username", userInfo.m_FBID);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        String stringBytes = Encoding.UTF8.GetString(form.data);
        Debug.Log("User data set data: " + stringBytes);
        Debug.Log("URL: " + API_SET_USER_DATA);

        using (UnityWebRequest uwr = UnityWebRequest.Post(API_SET_USER_DATA, form))
        {
            yield return uwr.SendWebRequest();
            if (uwr.isNetworkError)
            {
                Debug.Log("User data Error While Sending: " + uwr.error);
                if (callback != null)
                {
                    callback(new RequestResult(false, uwr.error));
                }
            }
            else
            {
                Debug.Log("User data Received: " + uwr.downloadHandler.text);
                String receivedResult = uwr.downloadHandler.text;
                if (callback != null)
                {
                    callback(new RequestResult(true, receivedResult));
                }
            }
        }
    }

    /// <summary>
    /// Uploads all local progress to overwrite the server copy. Without a Facebook login it fails
    /// through the callback and the pending flag is left unchanged.
    /// </summary>
    public void RequestForceSetUserInfo(Action<RequestResult> callback)
    {
        if (MyFacebookUtil.IsLoginFB() == false)
        {
            if (callback != null)
            {
                callback(new RequestResult(false, "Not login facebook yet"));
            }
        }
        else
        {
            // Marks an upload as pending before it starts. The flag is cleared only when a reply
            // arrives, so a network failure or an interrupted session leaves it at 1.
            PlayerPrefs.SetInt("NeedDoRequestForceSetupUserInfo", 1);
            StartCoroutine(DoRequestForceSetUserInfo(callback));
        }
    }

    /// <summary>
    /// Builds the full progress form: currencies, optional heart timer, max level, per-level stars,
    /// item and boost counts, bought characters and upgrade state, the last four as JSON strings.
    /// It then signs the currencies and posts to the full force-sync endpoint.
    /// </summary>
    IEnumerator DoRequestForceSetUserInfo(Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.examplestudio.tastykitchen");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("username", userInfo.m_FBID);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        //Currency
        form.AddField("gem", GameConstan.GetGem());
        // Currencies are sent as integer fields; the same three values are read again for the
        // signature below.
        form.AddField("coin", GameConstan.GetCoin());
        form.AddField("heart", GameConstan.GetHeart());

        // The timer field is sent only when the `PlayerPrefs` key exists. It is re-formatted as
        // `yyyy-MM-dd HH:mm:ss`; if the stored text cannot be parsed as a date, the field is left
        // out and the error is logged.
        if (PlayerPrefs.HasKey("TimeHeartVideo"))
        {
            try
            {
                form.AddField("heart_time_bar", DateTime.Parse(PlayerPrefs.GetString("TimeHeartVideo")).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            catch (Exception exception)
            {
                Debug.Log(exception);
            }
        }


        //Level
        form.AddField("max_level", GameConstan.getMaxLevelPassed());

        // Per-level stars are serialized to a JSON array. Only this full variant sends them; the
        // basic variant omits this field.
        form.AddField("level_star", Newtonsoft.Json.JsonConvert.SerializeObject(GameConstan.getListLevelStarPassed()));

        // Item and boost counts go into one JSON object with nine fixed keys. Adding the same key
        // twice would throw, so each key must stay unique.
        Dictionary<string, int> itemDict = new Dictionary<string, int>();
        itemDict.Add("not_fire", GameConstan.GetNumberNotFire());
        itemDict.Add("fast_cook", GameConstan.GetNumberFastCook());
        itemDict.Add("double_coin", GameConstan.GetNumberDoubleCoin());

        //BonusItem
        itemDict.Add("boost_nmc", GameSupport.GameData.boostNeedMoreCus);
        itemDict.Add("boost_nmt", GameSupport.GameData.boostNeedMoreTime);
        itemDict.Add("boost_2nd", GameSupport.GameData.boost2ndChance);
        itemDict.Add("boost_speed", GameSupport.GameData.boostShoeSpeed);
        itemDict.Add("boost_patience", GameSupport.GameData.boostPatience);
        itemDict.Add("boost_fastcook", GameSupport.GameData.boostFastCook);
        form.AddField("items", Newtonsoft.Json.JsonConvert.SerializeObject(itemDict));

        List<int> listBoughtChar = new List<int>();
        // Checks character slots 1 through 6 inclusive. Each slot's key is the prefix plus the
        // number, for example `IS_BOUGHT_CHARACTER_BURGER3`, and value 1 means bought, so bought
        // slots 1 and 3 produce `[1,3]`.
        for (int i = 1; i <= 6; i++)
        {
            if (PlayerPrefs.GetInt(string.Concat("IS_BOUGHT_CHARACTER_BURGER", i), 0) == 1)
            {
                listBoughtChar.Add(i);
            }
        }

        form.AddField("chars", Newtonsoft.Json.JsonConvert.SerializeObject(listBoughtChar));
        // Upgrade state is serialized as returned by `GameSetting.GetUpgradeState`;
        // `APIUserDataModel.UpgradeListDict` reads it back as a string-to-int dictionary.
        form.AddField("upgrade_list", Newtonsoft.Json.JsonConvert.SerializeObject(GameSetting.GetUpgradeState()));


        // The signature covers only the Facebook ID, gem, coin and heart, joined as decimal text
        // with no separators. For example, ID `42`, gem 5, coin 200 and heart 3 give `4252003`
        // followed by the passphrase; the other fields are not part of the hash.
        String sign = MyUtils.Md5Sum(userInfo.m_FBID + GameConstan.GetGem() + GameConstan.GetCoin() + GameConstan.GetHeart() + passPhrase);

        form.AddField("sign", sign);

        String stringBytes = Encoding.UTF8.GetString(form.data);
        Debug.Log("DoRequestForceSetUserInfo: " + stringBytes);

        // Posts to the full force-sync endpoint; the basic variant below posts the same kind of
        // form to a separate endpoint.
        using (UnityWebRequest uwr = UnityWebRequest.Post(API_SET_FORCE_SET_USER_INFO_SYNC, form))
        {
            yield return uwr.SendWebRequest();
            if (uwr.isNetworkError)
            {
                Debug.Log("DoRequestForceSetUserInfo Error: " + uwr.error);
                if (callback != null)
                {
                    callback(new RequestResult(false, uwr.error));
                }
            }
            else
            {
                // Any reply clears the pending-upload flag set by `RequestForceSetUserInfo`,
                // whatever the server says in the body.
                PlayerPrefs.SetInt("NeedDoRequestForceSetupUserInfo", 0);

                Debug.Log("DoRequestForceSetUserInfo Received: " + uwr.downloadHandler.text);
                String receivedResult = uwr.downloadHandler.text;
                if (callback != null)
                {
                    callback(new RequestResult(true, receivedResult));
                }
            }
        }
    }

    /// <summary>
    /// Same login check and upload as `RequestForceSetUserInfo`, but it neither sets nor clears the
    /// pending-upload flag.
    /// </summary>
    public void RequestForceSetUserInfoBasic(Action<RequestResult> callback)
    {
        if (MyFacebookUtil.IsLoginFB() == false)
        {
            if (callback != null)
            {
                callback(new RequestResult(false, "Not login facebook yet"));
            }
        }
        else
        {
            StartCoroutine(DoRequestForceSetUserInfoBasic(callback));
        }
    }

    /// <summary>
    /// Builds the same form as the full upload except the per-level star array, and posts it to the
    /// basic force-sync endpoint with the same currency-only signature.
    /// </summary>
    IEnumerator DoRequestForceSetUserInfoBasic(Action<RequestResult> callback)
    {
        FBUserInfo userInfo = MyFacebookUtil.GetFBUserInfo();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", "com.examplestudio.tastykitchen");
        form.AddField("os", GameSetting.GetOSType());
        form.AddField("username", userInfo.m_FBID);
        form.AddField("language", Application.systemLanguage.ToString());
        form.AddField("device_id", SystemInfo.deviceUniqueIdentifier);

        //Currency
        form.AddField("gem", GameConstan.GetGem());
        form.AddField("coin", GameConstan.GetCoin());
        form.AddField("heart", GameConstan.GetHeart());

        if (PlayerPrefs.HasKey("TimeHeartVideo"))
        {
            try
            {
                form.AddField("heart_time_bar", DateTime.Parse(PlayerPrefs.GetString("TimeHeartVideo")).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            catch (Exception exception)
            {
                Debug.Log(exception);
            }
        }


        //Level
        form.AddField("max_level", GameConstan.getMaxLevelPassed());

        Dictionary<string, int> itemDict = new Dictionary<string, int>();
        itemDict.Add("not_fire", GameConstan.GetNumberNotFire());
        itemDict.Add("fast_cook", GameConstan.GetNumberFastCook());
        itemDict.Add("double_coin", GameConstan.GetNumberDoubleCoin());

        //BonusItem
        itemDict.Add("boost_nmc", GameSupport.GameData.boostNeedMoreCus);
        itemDict.Add("boost_nmt", GameSupport.GameData.boostNeedMoreTime);
        itemDict.Add("boost_2nd", GameSupport.GameData.boost2ndChance);
        itemDict.Add("boost_speed", GameSupport.GameData.boostShoeSpeed);
        itemDict.Add("boost_patience", GameSupport.GameData.boostPatience);
        itemDict.Add("boost_fastcook", GameSupport.GameData.boostFastCook);
        form.AddField("items", Newtonsoft.Json.JsonConvert.SerializeObject(itemDict));

        List<int> listBoughtChar = new List<int>();
        for (int i = 1; i <= 6; i++)
        {
            if (PlayerPrefs.GetInt(string.Concat("IS_BOUGHT_CHARACTER_BURGER", i),0) == 1)
            {
                listBoughtChar.Add(i);
            }
        }

        form.AddField("chars", Newtonsoft.Json.JsonConvert.SerializeObject(listBoughtChar));
        form.AddField("upgrade_list", Newtonsoft.Json.JsonConvert.SerializeObject(GameSetting.GetUpgradeState()));


        // Same signing input as the full upload: Facebook ID, gem, coin and heart, then the
        // passphrase.
        String sign = MyUtils.Md5Sum(userInfo.m_FBID + GameConstan.GetGem() + GameConstan.GetCoin() + GameConstan.GetHeart() + passPhrase);

        form.AddField("sign", sign);

        String stringBytes = Encoding.UTF8.GetString(form.data);
        Debug.Log("DoRequestForceSetUserInfo: " + stringBytes);

        // This variant leaves `NeedDoRequestForceSetupUserInfo` unchanged whatever the reply.
        using (UnityWebRequest uwr = UnityWebRequest.Post(API_SET_FORCE_SET_USER_INFO_SYNC_BASIC, form))
        {
            yield return uwr.SendWebRequest();
            if (uwr.isNetworkError)
            {
                Debug.Log("DoRequestForceSetUserInfo Error: " + uwr.error);
                if (callback != null)
                {
                    callback(new RequestResult(false, uwr.error));
                }
            }
            else
            {
                Debug.Log("DoRequestForceSetUserInfo Received: " + uwr.downloadHandler.text);
                String receivedResult = uwr.downloadHandler.text;
                if (callback != null)
                {
                    callback(new RequestResult(true, receivedResult));
                }
            }
        }
    }


    /// <summary>
    /// Needs no login: the ad config request carries only game ID, bundle ID and OS.
    /// </summary>
    public void RequestAdConfig(Action<RequestResult> callback)
    {
        StartCoroutine(DoRequestAdConfig(callback));
    }
    /// <summary>
    /// Posts the three identifying fields and returns the raw reply text; the caller parses the ad
    /// settings.
    /// </summary>
    IEnumerator DoRequestAdConfig(Action<RequestResult> callback)
    {
        String bundleID = "com.examplestudio.tastykitchen";
        String os = GameSetting.GetOSType();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", bundleID);
        form.AddField("os", os);

        String stringBytes = Encoding.UTF8.GetString(form.data);
        Debug.Log("Admob Get ad config: " + stringBytes);

        using (UnityWebRequest uwr = UnityWebRequest.Post(API_GET_AD_CONFIG, form))
        {
            yield return uwr.SendWebRequest();
            if (uwr.isNetworkError)
            {
                Debug.Log("Admob Error While Sending: " + uwr.error);
                if (callback != null)
                {
                    callback(new RequestResult(false, uwr.error));
                }
            }
            else
            {
                Debug.Log("Admob Received: " + uwr.downloadHandler.text);
                String responseBytes = uwr.downloadHandler.text;
                if (callback != null)
                {
                    callback(new RequestResult(true, responseBytes));
                }
            }
        }
    }

    /// <summary>
    /// Needs no login, like the ad config request, and takes the same three fields.
    /// </summary>
    public void RequestBaseConfig(Action<RequestResult> callback)
    {
        StartCoroutine(DoRequestBaseConfig(callback));

    }
    /// <summary>
    /// Same flow as `DoRequestAdConfig` but posts to the base config endpoint; the reply is passed
    /// on unparsed.
    /// </summary>
    IEnumerator DoRequestBaseConfig(Action<RequestResult> callback)
    {
        String bundleID = "com.examplestudio.tastykitchen";
        String os = GameSetting.GetOSType();
        WWWForm form = new WWWForm();
        form.AddField("game_id", GameConstan.API_GAME_ID);
        form.AddField("bundle_id", bundleID);
        form.AddField("os", os);

        String stringBytes = Encoding.UTF8.GetString(form.data);
        Debug.Log("Get base config: " + stringBytes);

        using (UnityWebRequest uwr = UnityWebRequest.Post(API_GET_BASE_CONFIG, form))
        {
            yield return uwr.SendWebRequest();
            if (uwr.isNetworkError)
            {
                Debug.Log("Base config Error While Sending: " + uwr.error);
                if (callback != null)
                {
                    callback(new RequestResult(false, uwr.error));
                }
            }
            else
            {
                Debug.Log("Base config Received: " + uwr.downloadHandler.text);
                String responseBytes = uwr.downloadHandler.text;
                if (callback != null)
                {
                    callback(new RequestResult(true, responseBytes));
                }
            }
        }
    }
    #endregion
}

/// <summary>
/// Holds one user's server-side data. The login sync fills it from the parsed reply and posts it in
/// the `DetectInfoAfterLogin` notification. JSON-string fields are kept raw, and two properties
/// turn them into collections when read.
/// </summary>
public class APIUserDataModel
{
    private String fb_id;
    private String username;
    private String avatar_url;
    private String fullname;
    private int coin;
    private int gem;
    private int heart;
    private int max_level;
    private int curr_level;
    private String type_user;
    private String email;
    private String birthday;
    private String address;
    private String last_client_info;
    private String time_last_updated;

    private string items;
    private string chars;
    private string levelStarPassed;
    private string heartTimeBar;
    private string upgrade_list;

    /// <summary>
    /// Backing store for `UpgradeListDict`; the getter replaces it on every read, so it keeps no
    /// state between reads.
    /// </summary>
    private Dictionary<string, int> upgradeListDict;

    /// <summary>
    /// Public, and also replaced by the `ListLevelStarPassed` getter on every read.
    /// </summary>
    public List<int> listLevelStarPassed;

    /// <summary>
    /// Auto-properties that no other member of this class reads or sets.
    /// </summary>
    public string ForceSyncServerData { get; set; }
    public int ForceSyncDeleteOldKey { get; set; }

    public string Items
    {
        get
        {
            return items;
        }

        set
        {
            items = value;
        }
    }
    public string Chars
    {
        get
        {
            return chars;
        }

        set
        {
            chars = value;
        }
    }
    public string HeartTimeBar
    {
        get
        {
            return heartTimeBar;
        }

        set
        {
            heartTimeBar = value;
        }
    }
    public string UpgradeList
    {
        get
        {
            return upgrade_list;
        }

        set
        {
            upgrade_list = value;
        }
    }
    /// <summary>
    /// Turns the raw `upgrade_list` JSON into a string-to-int dictionary on every read. Because of
    /// that rebuild, a dictionary assigned through the setter is not what the next read returns.
    /// </summary>
    public Dictionary<string, int> UpgradeListDict
    {
        get
        {
            // Starts from an empty dictionary, so a null source string yields an empty result
            // rather than null.
            upgradeListDict = new Dictionary<string, int>();

            if (upgrade_list == null)
            {
                return upgradeListDict;
            }
            try
            {
                // On a parse failure the error is logged and the empty dictionary made above is
                // returned. Example: `{"oven":2}` gives one entry with value 2.
                upgradeListDict = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, int>>(upgrade_list);
            }
            catch (Exception e)
            {
                Debug.LogError("Parse UpgradeList error " + upgrade_list);
                Debug.LogError(e);
            }


            return upgradeListDict;
        }

        set
        {
            upgradeListDict = value;
        }
    }
    public string LevelStarPassed
    {
        get
        {
            return levelStarPassed;
        }

        set
        {
            levelStarPassed = value;
        }
    }
    /// <summary>
    /// Parses the raw `levelStarPassed` JSON array into integers on every read, so a list assigned
    /// through the setter is replaced by the next read.
    /// </summary>
    public List<int> ListLevelStarPassed
    {
        get
        {
            // A null source yields an empty list rather than null.
            listLevelStarPassed = new List<int>();

            if (levelStarPassed == null)
            {
                return listLevelStarPassed;
            }

            try
            {
                // Each element is read with `AsInt`, so `[3,2,1]` becomes the list 3, 2, 1 in the
                // same order.
                SimpleJSON.JSONNode dataParse = SimpleJSON.JSON.Parse(levelStarPassed);

                for (int i = 0; i < dataParse.Count; i++)
                {
                    listLevelStarPassed.Add(dataParse[i].AsInt);
                }

            }
            catch (Exception e)
            {
                // If parsing throws, the list holds whatever was added before the failure and is
                // still returned.
                Debug.Log(e);
            }



            return listLevelStarPassed;
        }

        set
        {
            listLevelStarPassed = value;
        }
    }
    public int Coin
    {
        get
        {
            return coin;
        }

        set
        {
            coin = value;
        }
    }
    public int Gem
    {
        get
        {
            return gem;
        }

        set
        {
            gem = value;
        }
    }
    public int Heart
    {
        get
        {
            return heart;
        }

        set
        {
            heart = value;
        }
    }
    public int Max_level
    {
        get
        {
            return max_level;
        }

        set
        {
            max_level = value;
        }
    }
    public int Curr_level
    {
        get
        {
            return curr_level;
        }

        set
        {
            curr_level = value;
        }
    }
    public string Type_user
    {
        get
        {
            return type_user;
        }

        set
        {
            type_user = value;
        }
    }
    public string Email
    {
        get
        {
            return email;
        }

        set
        {
            email = value;
        }
    }
    public string Birthday
    {
        get
        {
            return birthday;
        }

        set
        {
            birthday = value;
        }
    }
    public string Address
    {
        get
        {
            return address;
        }

        set
        {
            address = value;
        }
    }
    public string Last_client_info
    {
        get
        {
            return last_client_info;
        }

        set
        {
            last_client_info = value;
        }
    }
    public string Time_last_updated
    {
        get
        {
            return time_last_updated;
        }

        set
        {
            time_last_updated = value;
        }
    }
    public string Fb_id
    {
        get
        {
            return fb_id;
        }

        set
        {
            fb_id = value;
        }
    }
    public string Username
    {
        get
        {
            return username;
        }

        set
        {
            username = value;
        }
    }
    public string Avatar_url
    {
        get
        {
            return avatar_url;
        }

        set
        {
            avatar_url = value;
        }
    }
    public string Fullname
    {
        get
        {
            return fullname;
        }

        set
        {
            fullname = value;
        }
    }

    /// <summary>
    /// Sets only currencies, levels and user type; every string field not passed here stays null.
    /// </summary>
    public APIUserDataModel(int coin, int gem, int heart, int max_level, int curr_level, String type_user)
    {
        this.coin = coin;
        this.gem = gem;
        this.heart = heart;
        this.max_level = max_level;
        this.curr_level = curr_level;
        this.type_user = type_user;
    }

    /// <summary>
    /// Used by the login sync with the parsed server values; optional JSON fields such as items and
    /// chars are set afterwards through their properties.
    /// </summary>
    public APIUserDataModel(int coin, int gem, int heart, int max_level, int curr_level, String type_user, String email, String birthday, String address, string last_client_info, string time_last_updated)
    {
        this.coin = coin;
        this.gem = gem;
        this.heart = heart;
        this.max_level = max_level;
        this.curr_level = curr_level;
        this.type_user = type_user;
        this.email = email;
        this.birthday = birthday;
        this.address = address;
        this.last_client_info = last_client_info;
        this.time_last_updated = time_last_updated;
    }

    /// <summary>
    /// Leaves every field at its default: zero for numbers and null for strings.
    /// </summary>
    public APIUserDataModel()
    {
    }
}
