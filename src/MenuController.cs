using UnityEngine;

/// <summary>
/// Menu scene: terms of use (first launch), then the version check, then the thanks-for-updating
/// reward; after that Play opens the world map. A cloud-save conflict opens the data choice (scene 11) instead.
/// </summary>
public class MenuController : MonoBehaviour
{
    public static MenuController Instance;

    public UILoadingHandle uiLoading;
    public CheckNewVersion checkNewVersion;
    public ThanksUpdate thanksUpdate;
    public ProcessLoading loading;

    bool isReadyPlay;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Another device saved to the same cloud account: the player chooses which progress to keep (scene 11).
        NotificationCenter.Instance.AddObserver(this, "HasAnotherDeviceLogined");
        if (PlayerPrefs.GetInt("IS_NEED_CHOICE_SYNC", 0) == 1)
        {
            HasAnotherDeviceLogined(null);
            return;
        }
        if (uiLoading.btnPlay)
            uiLoading.btnPlay.onClick.AddListener(OnClickPlayButton);

        if (!PlayerPrefs.HasKey("FirstInteraction"))
        {
            // A new player has nothing to be thanked for: this version counts as thanked.
            UserDataUtils.SetString("ThanksVersion", Application.version);
            // Accepting the terms calls StartCheckVersion.
            uiLoading.StartShowPopup();
        }
        else
        {
            StartCheckVersion();
        }
    }

    /// <summary>
    /// Compares the installed version with the one Remote Config holds (MyFirebase fetched it at boot).
    /// A newer one shows the update popup; "YES" in ForceUpdate leaves it without Later.
    /// </summary>
    public void StartCheckVersion()
    {
        string version = MyFirebase.versionCode;
        if (IsNewerVersion(version, Application.version))
        {
            string forceUpdate = MyFirebase.forceUpdate;
            checkNewVersion.gameObject.SetActive(true);
            checkNewVersion.ShowInfo("New version", "Version " + version + " is available. Update now to enjoy the newest restaurants and dishes!", forceUpdate);
        }
        else
        {
            StartGame();
        }
    }

    /// <summary>
    /// Called after the version check (and by the update popup's Later). Once per version the
    /// thanks popup comes first; its reward calls StartGame again. Then Play may go on.
    /// </summary>
    public void StartGame()
    {
        if (PlayerPrefs.GetString("ThanksVersion") != Application.version)
        {
            thanksUpdate.gameObject.SetActive(true);
            return;
        }
        isReadyPlay = true;
    }

    public void OnClickPlayButton()
    {
        if (!isReadyPlay)
            return;
        isReadyPlay = false;
        loading.gameObject.SetActive(true);
        loading.StartLoading(GameConstan.id_scene_WorldMap);
    }

    public void HasAnotherDeviceLogined(NotificationCenter.Notification notification)
    {
        loading.gameObject.SetActive(true);
        loading.StartLoading(GameConstan.id_scene_SyncData);
    }

    bool IsNewerVersion(string remote, string local)
    {
        if (string.IsNullOrEmpty(remote))
            return false;
        string[] remoteParts = remote.Split('.');
        string[] localParts = local.Split('.');
        int count = Mathf.Max(remoteParts.Length, localParts.Length);
        for (int i = 0; i < count; i++)
        {
            int r = 0, l = 0;
            if (i < remoteParts.Length)
                int.TryParse(remoteParts[i], out r);
            if (i < localParts.Length)
                int.TryParse(localParts[i], out l);
            if (r != l)
                return r > l;
        }
        return false;
    }
}
