/*
 * Shows one entry in a list of other apps. ShowApp sets the name and link and starts loading the
 * icon, a PNG named by the ID under persistentDataPath/AvartaMoregame; a click opens the stored
 * link.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AppItem : MonoBehaviour
{
    public Image Logo;
    public int IDApp;
    public Text AppName;
    public string LinkApp = string.Empty;


    IEnumerator LoadIcon(int ID)
    {
        WWW www = new WWW(Application.persistentDataPath + "/AvartaMoregame/" + ID + ".png");

        yield return www;
        // If the file fails to load, the logo keeps its current sprite.
        if (string.IsNullOrEmpty(www.error))
        {
            Logo.sprite = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
        }
    }

    public void ShowApp(int ID, string Name, string linkApp)
    {
        StartCoroutine(LoadIcon(ID));
        AppName.text = Name;

        LinkApp = linkApp;
    }

    public void OnClick()
    {
        Application.OpenURL(LinkApp);
    }
}
