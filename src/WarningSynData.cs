using UnityEngine;
using UnityEngine.SceneManagement;

public class WarningSynData : MonoBehaviour
{
    public ProcessLoading loading;
    /// <summary>
    /// OK-button handler that plays the click sound and clears the pause flag. It then goes to the
    /// bank scene through the loading screen if one is assigned, or loads the scene directly.
    /// </summary>
    public void btnOKClick()
    {
        AudioManage.instance.PlayButtonClick();
        GameSetting.isOnPause = false;
        if (loading != null)
        {
            loading.gameObject.SetActive(true);
            loading.StartLoading(SceneEnum.bank);
        }
        else
        {
            // The enum value is used as the scene's build index.
            SceneManager.LoadScene((int)SceneEnum.bank);
        }
    }
}
