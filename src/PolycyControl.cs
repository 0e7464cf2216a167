/*
 * Shows the privacy terms popup with a scale animation on Start and logs an analytics event.
 * Button 0 logs a click and opens the policy URL. Button 1 records FirstInteraction as 1, hides
 * the popup and starts the menu's version check.
 */
using DG.Tweening;
using GameSupport;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class PolycyControl : MonoBehaviour
{
    void Start()
    {
        ShowPopUp();

        Analytics.CustomEvent("terms_dialog_displayed", new Dictionary<string, object>
        {
            { "terms_dialog_displayed", 1 },
        });
    }
    private string url = "https://studio.example/Privacy_Policy.pdf";
    public void clickButtonPolycy(int acept)
    {
        AudioManage.instance.PlayButtonClick();
        // Any value other than 0 or 1 does nothing beyond the click sound.
        switch (acept)
        {
            case 0:
                Analytics.CustomEvent("terms_show_btn_clicked", new Dictionary<string, object>
                {
                    { "terms_show_btn_clicked", 1 },
                });
                Application.OpenURL(url);
                break;

            case 1:
                PlayerPrefs.SetInt("FirstInteraction", 1);
                HidePopUp();
                MenuController.Instance.StartCheckVersion();
                break;
        }
    }

    public void ShowPopUp()
    {
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.zero;

        // SetUpdate(true) runs the tweens on unscaled time, so they play even when Time.timeScale
        // is 0; the OutBack ease overshoots to startScale, then settles to realScale.
        this.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            this.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
        });
    }


    public void HidePopUp()
    {
        this.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            // The object is deactivated only after the shrink finishes.
            this.gameObject.SetActive(false);
        });
    }
}
