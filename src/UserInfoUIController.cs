/*
 * Switches a user panel between logged-out and logged-in views based on the Facebook login state.
 * RefreshUI runs on start and after each login attempt. When logged in, it fills in the name,
 * points the avatar's RemoteSprite at the user's avatar URL and restarts its download. A login
 * click first checks the network and, when offline, adds a no-connection item under the canvas
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserInfoUIController : MonoBehaviour {
    public GameObject nodeNotLogin, nodeLogined;
    public Text txtUsername;
    public GameObject avatar;
    public GameObject imageAvatar;
    public GameObject prefabNoInternetConnect;
    public Canvas canvas;
    public GameObject animationsSpine;

    // Use this for initialization
    void Start() {
        RefreshUI();
    }

    public void RefreshUI() {
        if (!MyFacebookUtil.IsLoginFB()) {
            nodeNotLogin.SetActive(true);
            nodeLogined.SetActive(false);
            animationsSpine.SetActive(true);
            imageAvatar.SetActive(false);
            return;
        } else {
            nodeNotLogin.SetActive(false);
            nodeLogined.SetActive(true);
            FBUserInfo fbUser = MyFacebookUtil.GetFBUserInfo();
            txtUsername.text = fbUser.m_FBName;
            animationsSpine.SetActive(false);
            imageAvatar.SetActive(true);
            // The url must be set before StartDownloadAgain, which reads it to start the download.
            avatar.GetComponent<RemoteSprite>().url = fbUser.getAvatarURL(128);
            avatar.GetComponent<RemoteSprite>().StartDownloadAgain();
        }
    }

    public void OnInitUINoInternet() {
        if (prefabNoInternetConnect != null && canvas != null) {
            GameObject itemNoInternet = Instantiate(prefabNoInternetConnect, canvas.transform);
            itemNoInternet.SetActive(true);
        }
    }
	/// <summary>
    /// Raises the click login button event.
    /// </summary>
    public void OnClickBtnLogin() {
        if (!GameSupport.GameSupportUI.OnGetNetworkStatus()) {
            OnInitUINoInternet();
            return;
        }
        // Both callbacks are set before DoLoginFB, so a result arriving at any time refreshes the
        // view, whether login succeeded or failed.
        MyFacebookUtil.getInstance().OnLoginSuccess = (_fbURserInfo) =>
        {
            Debug.Log("OnClickBtnLogin OnLoginSuccess");
            RefreshUI();
        };
        MyFacebookUtil.getInstance().OnLoginFail = (_fbURserInfo) =>
        {
            Debug.Log("OnClickBtnLogin OnLoginFail");
            RefreshUI();
        };
        MyFacebookUtil.getInstance().DoLoginFB();
    }
}
