/*
 * Downloads the texture at url and shows it as the sprite of this object's SpriteRenderer. Start
 * loads once when url is set, and StartDownloadAgain repeats the load after url changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RemoteSprite : MonoBehaviour
{
    public string url = "";

    // Use this for initialization
    void Start()
    {
        StartDownloadAgain();
    }

    public void StartDownloadAgain()
    {
        if (url != null && !"".Equals(url))
        {
            StartCoroutine(StartDownload());
        }
    }

    public IEnumerator StartDownload()
    {
        using (WWW www = new WWW(url) )
        {
            yield return www;
            OnDownloadFinish(www.texture);
        }
    }

    public void OnDownloadFinish(Texture2D texture)
    {
        // The pivot is centred, and 100 pixels map to one world unit.
        GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);
    }
}
