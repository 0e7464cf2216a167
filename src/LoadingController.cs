using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene 0: chooses the iPad layouts from the screen's shape, puts the database beside the saves
/// (copied from StreamingAssets when missing or when the game ships a new one), starts the cloud save, then opens the menu.
/// </summary>
public class LoadingController : MonoBehaviour
{
    void Awake()
    {
        // The saved key list first: the first UserDataUtils.Set* of the session writes the list back.
        UserDataUtils.ReloadListKey();
        GameSetting.isSceneIPAD = OnCheckScreenIpad();
        OnCopyDatabase();
        // Remote Config is fetched while the menu loads; the version check reads it.
        MyFirebase.getInstance();
    }

    void Start()
    {
        // The cloud save lives on across scenes: log in by device id, then upload the changes every 5 seconds.
        DontDestroyOnLoad(UserDataSyncBehavior.Instance.gameObject);
        UserDataSyncBehavior.Instance.DoLoginByDeviceIdNoCallBack();
        UserDataSyncBehavior.Instance.StartSync();
        SceneManager.LoadScene(GameConstan.id_scene_menu);
    }

    bool OnCheckScreenIpad()
    {
        // 4:3 is about 1.33, phones are 16:9 (1.78) or longer.
        float ratio = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
        return ratio < 1.5f;
    }

    void OnCopyDatabase()
    {
        string pathDB = Application.persistentDataPath + "/" + GameConstan.dataName;
        if (!File.Exists(pathDB) || PlayerPrefs.GetString("dataName") != GameConstan.dataName)
        {
            File.Copy(Application.streamingAssetsPath + "/" + GameConstan.dataName, pathDB, true);
        }
        PlayerPrefs.SetString(GameConstan.PATH_DATABASE, pathDB);
        PlayerPrefs.SetString("dataName", GameConstan.dataName);
        PlayerPrefs.SetInt("DB_DONE", 1);
        PlayerPrefs.Save();
    }
}
