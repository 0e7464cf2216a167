/*
 * Shows a remote image in a UI Image, first from a local cache and then from a fresh download.
 * LoadImageFromURL restores the starting sprite and applies any cached texture. It starts the
 * download only while the object is active in the hierarchy. A successful download is cached and
 * shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class RemoteImage : MonoBehaviour
{
    public string m_URL = "";
    Image m_Img;
    Sprite m_OriginSprite;
    int m_MinSize = 10;

    // Use this for initialization
    void Start()
    {
        m_Img = GetComponent<Image>();
        m_OriginSprite = m_Img.sprite;
    }

    public void LoadImageFromURL(string url, int minSize = 10)
    {
        if (m_OriginSprite != null)
            m_Img.sprite = m_OriginSprite;

        if (string.IsNullOrEmpty(url)) {
            return;
        }

        m_MinSize = minSize;
        m_URL = url;
        LoadImageFromCache(url);
        Debug.Log("Active? " + gameObject.activeInHierarchy);
        if (gameObject.activeInHierarchy) {
            StartCoroutine(StartDownload());
        }
    }

    public void LoadImageFromCache(string url)
    {
        Texture2D texture = MyUtils.LoadImageCache(url);
        OnDownloadFinish(texture);
    }

    public IEnumerator StartDownload()
    {
        if (m_URL == null || m_URL.Equals(""))
            yield break;
        string url = m_URL;
        using (WWW www = new WWW(url))
        {
            yield return www;
            // Textures no wider than m_MinSize count as failures and are neither cached nor shown.
            if (www.error == null && www.texture.width > m_MinSize)
            {
                MyUtils.CacheImage(www.texture, url);
                // If LoadImageFromURL was called again in the meantime, this older result is
                // cached but not displayed.
                if (url == m_URL)
                    OnDownloadFinish(www.texture);
            }
            else
            {
                Debug.Log("Remote image download fail: " + www.error + " URL: " + url);
            }
        }
    }

    public void OnDownloadFinish(Texture2D texture)
    {
        // A null texture, such as a cache miss, leaves the current sprite unchanged.
        if (texture == null)
            return;
        if (m_Img == null)
        {
            m_Img = GetComponent<Image>();
        }
        if (m_Img == null)
        {
            return;
        }
        m_Img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);
    }
}
