/*
 * Fetches a restaurant bundle over HTTP and saves it under persistentDataPath, then flags it in
 * PlayerPrefs, loads it into GameSetting and moves on to the map scene. Each public entry point
 * passes a bundle name and key to StartDownload. StartDownload lets one download run at a time
 * through isDownloading and starts the OnDownload coroutine. On failure the coroutine hides the
 * panel, asks UIMapHandle for its no-internet message and writes nothing. Progress shows only 0%
 * and 100%.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Downloads a restaurant's AssetBundle to persistentDataPath/&lt;name&gt; the first time the
/// restaurant is entered, marks it with its Bundle key, loads it and goes on to the level map.
/// </summary>
public class DownloadBundleRes : MonoBehaviour
{
    /// <summary>
    /// The bundle name is appended directly, so this base must end with a slash.
    /// </summary>
    public const string URL_BUNDLE = "https://downloads.example/bundles/";
    public GameObject panelDownload;
    public Image imgProcess;
    public Text txtProcess;
    public ProcessLoading loading;
    private bool isDownloading;
    public static DownloadBundleRes Instance;

    void Awake()
    {
        Instance = this;
    }

    public void StartDownloadBundleBurger()
    {
        StartDownload("burger", "BundleBurger");
    }

    public void StartDownloadBundleSeafood()
    {
        StartDownload("seafood", "BundleSeafood");
    }

    public void StartDownloadBundleSteakhouse()
    {
        StartDownload("steakhouse", "BundleSteakhouse");
    }

    void StartDownload(string bundleName, string key)
    {
        // A second tap while a bundle is on its way is ignored.
        if (isDownloading)
            return;
        isDownloading = true;
        StartCoroutine(OnDownload(bundleName, key));
    }

    IEnumerator OnDownload(string bundleName, string key)
    {
        if (panelDownload)
            panelDownload.SetActive(true);
        OnSetProcess(0f);
        using (UnityWebRequest uwr = UnityWebRequest.Get(URL_BUNDLE + bundleName))
        {
            yield return uwr.SendWebRequest();
            // Cleared as soon as the request ends, success or failure, so the player can tap again
            // after an error.
            isDownloading = false;
            if (panelDownload)
                panelDownload.SetActive(false);
            if (uwr.isNetworkError || !string.IsNullOrEmpty(uwr.error))
            {
                Debug.Log("Download bundle " + bundleName + " failed: " + uwr.error);
                if (UIMapHandle.Instance)
                    UIMapHandle.Instance.OnInitUINoInternetBundle();
                yield break;
            }
            // Overwrites any earlier file of the same name.
            File.WriteAllBytes(Application.persistentDataPath + "/" + bundleName, uwr.downloadHandler.data);
        }
        OnSetProcess(1f);
        // Only the device holds the file, so the key stays out of the synced data.
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
        switch (bundleName)
        {
            case "burger":
                GameSetting.LoadBundleBurger(bundleName);
                break;
            case "seafood":
                GameSetting.LoadBundleSeafood(bundleName);
                break;
            case "steakhouse":
                GameSetting.LoadBundleSteakhouse(bundleName);
                break;
        }
        // Sprites come from GameSetting.IDRestaurant, which this class does not set.
        ManageSprite.LoadSprite(GameSetting.IDRestaurant);
        if (loading)
        {
            loading.gameObject.SetActive(true);
            loading.StartLoading(GameConstan.id_map);
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(GameConstan.id_map);
        }
    }

    void OnSetProcess(float value)
    {
        if (imgProcess)
            imgProcess.fillAmount = value;
        if (txtProcess)
            txtProcess.text = (int)(value * 100f) + "%";
    }
}
