/*
 * Shows the signed-in player's Facebook avatar on this object's RemoteImage, once at Start and
 * again whenever a FacebookLoginSuccess notification arrives, since the player may sign in after
 * the object starts.
 */
using ExternalModules.ServerAPI;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowFBAvatar : MonoBehaviour
{
    void Start()
    {
        ShowAvatar();
    }
    void ShowAvatar()
    {
        // Without a Facebook login nothing is loaded, so the image keeps whatever it showed
        // before.
        if (MyFacebookUtil.IsLoginFB())
        {
            FBUserInfo fbUserInfo = MyFacebookUtil.GetFBUserInfo();
            gameObject.GetComponent<RemoteImage>().LoadImageFromURL(fbUserInfo.getAvatarURL(128), 10);
        }
    }
    private void OnEnable()
    {
        Singleton<NotificationCenter>.Instance.AddObserver(this, "FacebookLoginSuccess");
    }

    private void OnDisable()
    {
        // Removal happens only when the Instance test passes; registration in OnEnable has no such
        // test.
        if (Singleton<NotificationCenter>.Instance)
        {
            Singleton<NotificationCenter>.Instance.RemoveObserver(this, "FacebookLoginSuccess");
        }
    }
    public void FacebookLoginSuccess(NotificationCenter.Notification notification)
    {
        Debug.Log("ShowFBAvatar Go FacebookLoginSuccess ");
        ShowAvatar();
    }
}
