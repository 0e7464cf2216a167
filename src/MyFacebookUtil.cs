/*
 * Handles Facebook login and keeps the user's id and name in PlayerPrefs under fb_id and fb_name,
 * which act as the login cache. FBUserUI's button calls DoLoginFB; after a successful login the id
 * is saved first, then a /me Graph request supplies the name, which is saved before OnLoginSuccess
 * is raised. FBUserUI subscribes to that event and re-reads the cache to switch between showing
 * name and avatar or the login button. A failure at either step raises OnLoginFail with the SDK's
 * error text.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An empty id means no logged-in user; IsLoginFB, getAvatarURL and FBUserUI all test for that.
/// </summary>
[Serializable]
public class FBUserInfo
{
    public string m_FBID;
    public string m_FBName;

    public FBUserInfo() 
    {
        m_FBID = "";
        m_FBName = "";
    }

    public FBUserInfo(string fbID, string fbName)
    {
        m_FBID = fbID;
        m_FBName = fbName;
    }

    public FBUserInfo Clone()
    {
        return new FBUserInfo(m_FBID, m_FBName);
    }

    /// <summary>
    /// Overwrites this object in place, so existing references see the new values, unlike Clone.
    /// </summary>
    public void CopyValue(FBUserInfo other)
    {
        m_FBID = other.m_FBID;
        m_FBName = other.m_FBName;
    }

    /// <summary>
    /// Builds a Graph picture URL with both height and width set to size, so size 64 asks for a 64
    /// by 64 square; with no id it returns an empty string.
    /// </summary>
    public string getAvatarURL(int size = 128)
    {
        string AVATAR_URL = "http://graph.facebook.com/" + m_FBID + "/picture?type=square&height=" + size + "&width=" + size;
        if (m_FBID.Equals(""))
            return "";
        return AVATAR_URL;
    }
}

public class FBUserUI : MonoBehaviour
{
    public Text m_LbUserName;
    public RemoteImage m_ImgAvatar;
    public Button m_BtnLogin;

    /// <summary>
    /// Shows the cached state at once, then subscribes so the view refreshes after a login;
    /// OnDestroy removes the handler because the util object persists across scenes.
    /// </summary>
    private void Start()
    {
        LoadFBUserInfoFromCache();
        m_BtnLogin.onClick.AddListener(OnClickLogin);
        MyFacebookUtil.getInstance().OnLoginSuccess += OnLoginSuccess;
    }

    private void OnDestroy()
    {
        MyFacebookUtil.getInstance().OnLoginSuccess -= OnLoginSuccess;
    }

    private void OnClickLogin()
    {
        MyFacebookUtil.getInstance().DoLoginFB();
    }

    private void OnLoginSuccess(FBUserInfo user)
    {
        LoadFBUserInfoFromCache();
    }

    /// <summary>
    /// Reads the cache rather than the SDK, so it shows whatever was last saved: with an id, name
    /// and avatar replace the button, otherwise only the button is shown.
    /// </summary>
    private void LoadFBUserInfoFromCache()
    {
        FBUserInfo user2Show = MyFacebookUtil.GetFBUserInfo();
        m_LbUserName.text = user2Show.m_FBName;

        m_BtnLogin.gameObject.SetActive(false);
        if (!user2Show.m_FBID.Equals(""))
        {
            m_BtnLogin.gameObject.SetActive(false);
            m_LbUserName.gameObject.SetActive(true);
            m_ImgAvatar.gameObject.SetActive(true);

            m_ImgAvatar.LoadImageFromURL(user2Show.getAvatarURL(), 10);  
        }
        else
        {
            m_LbUserName.gameObject.SetActive(false);
            m_ImgAvatar.gameObject.SetActive(false);
            m_BtnLogin.gameObject.SetActive(true);
        }
    }
}

public class MyFacebookUtil : MonoBehaviour
{
    public Action<FBUserInfo> OnLoginSuccess;
    public Action<string> OnLoginFail;
    #region Static
    public static MyFacebookUtil instance;

    /// <summary>
    /// Keeps the first instance and destroys any later duplicate's whole GameObject; the survivor
    /// persists across scene loads.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Creates a host GameObject lazily; AddComponent runs Awake, which registers and persists the
    /// new component, so the returned value is never null.
    /// </summary>
    public static MyFacebookUtil getInstance()
    {
        if (instance == null)
        {
            var g = new GameObject { name = "MyFacebookUtil" };
            instance = g.AddComponent<MyFacebookUtil>();
        }
        return instance;
    }
    #endregion

    void Start()
    {
        InitFacebook();
    }

    #region Static c1ache function
    /// <summary>
    /// Checks only the cached id, not FB.IsLoggedIn, so a saved id counts as logged in even without
    /// a live SDK session.
    /// </summary>
    public static bool IsLoginFB()
    {
        return GetFBUserInfo().m_FBID != "";
    }

    public static FBUserInfo GetFBUserInfo()
    {
        FBUserInfo user = new FBUserInfo();
        user.m_FBID = PlayerPrefs.GetString("fb_id", "");
        user.m_FBName = PlayerPrefs.GetString("fb_name", "");

        Debug.Log("Get user info: " + PlayerPrefs.GetString("fb_name", ""));
        return user;
    }

    /// <summary>
    /// PlayerPrefs.Save flushes both keys to disk immediately.
    /// </summary>
    public static void SaveFBUserInfo(FBUserInfo user)
    {
        PlayerPrefs.SetString("fb_id", user.m_FBID);
        PlayerPrefs.SetString("fb_name", user.m_FBName);
        PlayerPrefs.Save();
        Debug.Log("Save user info: " + user.m_FBName);
    }
    #endregion

    #region Facebook
    public void InitFacebook()
    {
        FB.Init(OnInitComplete, OnHideUnity);

        Debug.Log("FB.Init() called with " + FB.AppId);
    }

    public void DoLoginFB()
    {
        var perms = new List<string>() { "public_profile", "email" };
        FB.LogInWithReadPermissions(perms, OnLoginFBResult);
    }

    public void DoShareFBLink(string url)
    {
        FB.ShareLink(new System.Uri(url),
           "",
           "",
           null,
           OnShareCallback);
    }

    void OnShareCallback(IShareResult result)
    {
        // Cancellation and errors are both logged as a share error; a returned PostId is logged,
        // and otherwise plain success.
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
            Debug.Log(result.PostId);
        }
        else
        {
            Debug.Log("ShareLink success!");
        }
    }

    /// <summary>
    /// Saves the id at once while keeping any cached name, then asks Graph for the name;
    /// OnLoginSuccess is raised at the end of OnGetUserInfoCallback, not here.
    /// </summary>
    protected void OnLoginFBResult(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            var aToken = AccessToken.CurrentAccessToken;
            Debug.Log(aToken.UserId);

            FBUserInfo user = GetFBUserInfo();
            user.m_FBID = aToken.UserId;
            SaveFBUserInfo(user);

            foreach (string perm in aToken.Permissions)
            {
                Debug.Log("Permission: " + perm);
            }

            DoGetUserInfo();
        }
        else
        {
            Debug.Log(result.Error);
            if (OnLoginFail != null) OnLoginFail(result.Error);
        }
    }

    /// <summary>
    /// Without an active session it starts login instead, whose callback comes back here once
    /// logged in.
    /// </summary>
    public void DoGetUserInfo()
    {
        if (FB.IsLoggedIn)
            FB.API("/me", Facebook.Unity.HttpMethod.GET, OnGetUserInfoCallback);
        else
            DoLoginFB();
    }

    /// <summary>
    /// Errors end the callback; on success the 128-pixel picture requested in OnGetUserInfoCallback
    /// is saved through MyUtils.SaveTextureToFile as Avatar.
    /// </summary>
    void OnGetAvatarCallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
            return;
        }
        Debug.Log("Get avatar success");
        MyUtils.SaveTextureToFile(result.Texture, "Avatar");
    }

    void OnGetUserInfoCallback(IGraphResult result)
    {
        try
        {
            // Posted before the error check, so listeners get it whether or not the /me request
            // succeeded; an exception here is only logged so the rest still runs.
            Singleton<NotificationCenter>.Instance.PostNotification(this, "FacebookLoginSuccess");
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }

        if (result.Error != null)
        {
            Debug.Log(result.Error);

            if (OnLoginFail != null) OnLoginFail(result.Error);

            return;
        }
        Debug.Log("Get user info success: " + result.RawResult);

        // Reads the name key from the Graph result; that value becomes the cached display name.
        string userName = ((Dictionary<string, object>)result.ResultDictionary)["name"].ToString();

        FBUserInfo user = GetFBUserInfo();
        user.m_FBName = userName;
        SaveFBUserInfo(user);

        // submit push key to server
        APIConfig.getInstance().DoSubmitKeyPush("", GameSetting.GetOneSignalUserID(), (requestResult) =>
        {

        });


        // get avatar
        FB.API("/me/picture?type=square&height=128&width=128", Facebook.Unity.HttpMethod.GET, OnGetAvatarCallback);

        // do login
        APIConfig.getInstance().RequestLoginAndGetUserInfoSync((obj) =>
        {

        });

        // Raised only after the name is saved, so handlers that re-read the cache, such as
        // FBUserUI, see both id and name; the server and avatar requests started above may still
        // be pending.
        if (OnLoginSuccess != null) OnLoginSuccess(user);
    }

    private void OnInitComplete()
    {
        Debug.Log("FB init Success");

        Debug.Log(string.Format(
          "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
          FB.IsLoggedIn,
          FB.IsInitialized));
        // The token can be present here when an earlier session was restored during init.
        if (AccessToken.CurrentAccessToken != null)
        {
            Debug.Log("AccessToken: " + AccessToken.CurrentAccessToken.ToString());
        }
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Success - Check log for details");
    }
    #endregion
}
