using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loading screen: shows the tips and a progress bar while the next scene loads in the background.
/// Callers activate its object first, then call StartLoading with the scene's build index.
/// </summary>
public class ProcessLoading : MonoBehaviour
{
    public Image imgProcess;
    public Text txtProcess;
    public ControlLoading controlLoading;
    // The screen stays up at least this long (real seconds), so its tip can be read.
    public float timeLoading = 1f;

    public void StartLoading(int idScene)
    {
        // Restaurant scenes 3-6 have their iPad layouts at 7-10.
        if (GameSetting.isSceneIPAD && idScene >= GameConstan.id_scene_gameplay && idScene <= GameConstan.id_scene_steakhouse)
        {
            idScene += GameConstan.id_scene_gameplayIPAD - GameConstan.id_scene_gameplay;
        }
        if (controlLoading)
        {
            controlLoading.gameObject.SetActive(true);
        }
        OnSetProcess(0f);
        StartCoroutine(OnLoadScene(idScene));
    }

    public void StartLoading(SceneEnum scene)
    {
        StartLoading((int)scene);
    }

    IEnumerator OnLoadScene(int idScene)
    {
        // Real time: the game may have been paused (timeScale 0) when the change was asked for.
        float time = 0f;
        while (time < timeLoading)
        {
            time += Time.unscaledDeltaTime;
            OnSetProcess(0.9f * time / timeLoading);
            yield return null;
        }
        AsyncOperation async = SceneManager.LoadSceneAsync(idScene);
        while (!async.isDone)
        {
            OnSetProcess(0.9f + 0.1f * async.progress);
            yield return null;
        }
    }

    void OnSetProcess(float value)
    {
        value = Mathf.Clamp01(value);
        if (imgProcess)
        {
            imgProcess.fillAmount = value;
        }
        if (txtProcess)
        {
            txtProcess.text = (int)(value * 100f) + "%";
        }
    }
}
