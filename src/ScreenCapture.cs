/*
 * Keeps a single persistent object that grabs the full screen into a new texture and hands it to a
 * callback. Awake keeps only the first instance across scene loads, and getInstance creates one
 * when none exists.
 */
using UnityEngine;
using System.Collections;

public class ScreenCapture : MonoBehaviour
{

    public static ScreenCapture instance;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    public System.Action<Texture2D> OnCaptureFinish;

    public void CaptureScreen(System.Action<Texture2D> callback)
    {
        OnCaptureFinish = callback;
        StartCoroutine(DoCaptureScreen());
    }

    public static ScreenCapture getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            go.name = "ScreenCapture";
            instance = go.AddComponent<ScreenCapture>();
        }
        return instance;
    }

    IEnumerator DoCaptureScreen()
    {
        // Waits for the end of the frame so ReadPixels sees the finished image.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;

        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        // The texture is not destroyed here, so the callback owns it.
        if (OnCaptureFinish != null)
        {
            OnCaptureFinish(tex);
        }
    }
}
