using UnityEngine;

/// <summary>
/// Downloader sample component kept on the world map; the restaurant bundles are fetched by
/// DownloadBundleRes.
/// </summary>
public class EasyDownloaderExample : MonoBehaviour
{
}
