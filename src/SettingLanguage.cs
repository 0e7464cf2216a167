/*
 * Language selection panel. Each time it is enabled, it registers itself as Instance, grows from
 * zero scale and fades a black backdrop in. It also reloads the localization language list into
 * GameSetting.lstLanguage and highlights the current language's button. ResetButton highlights a
 * chosen index instead, and Close shrinks the panel before reopening the settings panel.
 */
using DG.Tweening;
using GameSupport;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class SettingLanguage : MonoBehaviour
{
    /// <summary>
    /// Reassigned on every enable, so it points to the most recently enabled panel.
    /// </summary>
    public static SettingLanguage Instance { get; set; }
    [SerializeField]
    private Image imgBlack;
    [SerializeField]
    private Sprite sprchoose;
    [SerializeField]
    private Sprite sprUnchoose;
    [SerializeField]
    private Image[] LstImgButton;
    [SerializeField]
    private GameObject[] lstObjCheck;
    public GameObject ObjSetting;
    private void OnEnable()
    {
        Instance = this;
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        // Alpha is forced to 0 first so the later fade always starts from transparent.
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        this.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            this.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });

        // LstImgButton and lstObjCheck must hold at least as many entries as this list, or
        // indexing them throws.
        GameSetting.lstLanguage = LocalizationManager.GetAllLanguages(true);
        string languages = LocalizationManager.CurrentLanguage;
        for (int i = 0; i < GameSetting.lstLanguage.Count; i++)
        {
            // Exact string match; if no language matches, every button shows as unchosen.
            if (GameSetting.lstLanguage[i] == languages)
            {
                LstImgButton[i].sprite = sprchoose;
                lstObjCheck[i].SetActive(true);
            }
            else
            {

                LstImgButton[i].sprite = sprUnchoose;
                lstObjCheck[i].SetActive(false);
            }
        }
    }
    public void ResetButton(int ID)
    {
        // With four languages, ID 2 highlights the third button; an ID outside the list leaves all
        // of them unchosen.
        for (int i = 0; i < GameSetting.lstLanguage.Count; i++)
        {
            if (i == ID)
            {
                LstImgButton[i].sprite = sprchoose;
                lstObjCheck[i].SetActive(true);
            }
            else
            {
                LstImgButton[i].sprite = sprUnchoose;
                lstObjCheck[i].SetActive(false);
            }
        }
    }
    public void Close()
    {
        AudioManage.instance.PlayButtonClick();
        // Two steps: ease back to realScale, then shrink to 0.7, each over timeClose15, before
        // hiding.
        this.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeClose15).SetUpdate(true).OnComplete(() =>
        {
            this.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), GameSupportUI.timeClose15).SetUpdate(true).OnComplete(() =>
            {

                this.gameObject.SetActive(false);
                // Runs only after deactivation, so the settings panel reappears once this panel is
                // gone.
                showSetting();
            });
        });
    }
    private void showSetting()
    {
        SettingControler.Instance.ShowSetting();
        ObjSetting.SetActive(true);
    }
}
