/*
 * Handles the same loading-screen intro and terms popup, with null-guarded play-button access,
 * localized popup buttons and a logo that switches to a looping idle animation. The intro chain
 * slides the play button, then the panels and character, then resumes the logo and unlocks the
 * button. The exit tweens in OnClickPlayButton reverse the positions. Accepting the terms stores
 * "FirstInteraction" and asks the assigned MenuController to start its version check. Pressing the
 * terms button opens the page and shows the popup again, so the dialog returns until Accept is
 * chosen.
 */
using System;
using I2.Loc;
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using PaperPlaneTools;

public class UILoadingHandle : MonoBehaviour
{
    /// <summary>
    /// Same anchored coordinates as the data variant: start vectors are exit targets, end vectors
    /// intro targets.
    /// </summary>
    private Vector2 startCharPos = new Vector2(-1142f, -415f);
    private Vector2 startLogoPos = new Vector2(-3f, 500f);
    private Vector2 startPlayPos = new Vector2(0f, -370f - 288f);
    private Vector2 startLikePos = new Vector2(0f, -1157f + 300);

    private Vector2 endCharPos = new Vector2(-397f, -415f);
    private Vector2 endLogoPos = new Vector2(-3f, 500f - 483f);
    private Vector2 endPlayPos = new Vector2(0f, 285f - 370f);
    private Vector2 endLikePos = new Vector2(0f, -209f);
    private Vector2 endCharPosIPAD = new Vector2(-340F, -413f);
    public SkeletonAnimation animationLogo;
    public SkeletonAnimation animationCharacter;
    public RectTransform rectCharacter;
    public RectTransform rectLogo;
    public RectTransform rectPlay;
    public RectTransform rectFB;
    public RectTransform rectLike;
    public Button btnPlay;

    /// <summary>
    /// Typed as this class.
    /// </summary>
    public static UILoadingHandle Instance { get; private set; }

    bool isDisplayed;
    bool isStart;
    bool checkNewVersion;

    /// <summary>
    /// Receives StartCheckVersion after the terms are accepted.
    /// </summary>
    public MenuController menuControll;

    private void OnEnable()
    {
    }

    private void ShowLogo()
    {
        // Activates the logo before the coroutine, which needs the object active to run.
        animationLogo.gameObject.SetActive(true);
        StartCoroutine(CallLogoIdle());
    }

    IEnumerator CallLogoIdle()
    {
        // Realtime wait ignores Time.timeScale, unlike EnablePlayButton, so the switch to idle
        // happens 1.367 s later even while paused.
        yield return new WaitForSecondsRealtime(1.367f);
        // Replaces whatever plays on track 0 with "idle", looping.
        animationLogo.state.SetAnimation(0, "idle", true);
    }

    void OnSettingButtons()
    {
        // Unity's bool check on an Object is false for both null and destroyed references, so a
        // missing button is skipped instead of throwing.
        if (btnPlay)
            btnPlay.onClick.AddListener(OnClickPlayButton);
    }
    void OnShowEffect()
    {
        rectPlay.DOAnchorPos(endPlayPos, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
         {
             // Either panel being active triggers tweens for both, and the character tween waits
             // on rectLike completing.
             if (rectLike.gameObject.activeSelf || rectFB.gameObject.activeSelf)
             {
                 rectLike.DOAnchorPos(endLikePos, 0.4f).SetEase(Ease.OutBack).OnComplete(() =>
                 {
                     OnPlayCharacterAnimation(() => { });
                 });

                 rectFB.DOAnchorPos(endLikePos, 0.4f).OnComplete(() => { });
             }
             else
             {
                 OnPlayCharacterAnimation();
             }
             // Delay counts from the end of the 0.5 s play tween, so the logo runs again about 1.0
             // s into the intro.
             DOVirtual.DelayedCall(0.5f, () =>
             {
                 OnPlayAnimation(animationLogo, true);
             });
         });
    }

    void OnPlayCharacterAnimation(System.Action callBack = null)
    {
        Vector2 posCal;
        if (GameSetting.isSceneIPAD)
            posCal = endCharPosIPAD;
        else
            posCal = endCharPos;
        // After 0.9 s the optional callback runs first, then the unlock.
        rectCharacter.DOAnchorPos(posCal, 0.9f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            if (callBack != null)
            {
                callBack();
            }
            OnUnlockButtons();
        });
    }

    void OnLockButtons()
    {
        if (btnPlay)
            btnPlay.enabled = false;
    }

    void OnUnlockButtons()
    {
        // First-time players wait 0.7 s more before the button responds.
        if (!PlayerPrefs.HasKey("FirstInteraction"))
        {
            StartCoroutine(EnablePlayButton());
        }
        else
        {
            if (btnPlay)
                btnPlay.enabled = true;
        }
    }

    void OnPlayAnimation(SkeletonAnimation animation, bool isPlay)
    {
        if (isPlay == true)
        {
            animation.timeScale = 1;
        }
        else
        {
            animation.timeScale = 0;
        }
    }

    public void OnClickPlayButton()
    {
        // Exit delays are 0, 0.3, 0.4 and 0.8 s for play button, logo, character and panels.
        OnLockButtons();
        rectPlay.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.Linear);
        rectPlay.DOAnchorPos(startPlayPos, 0.8f).SetEase(Ease.InBack);
        rectLogo.DOAnchorPos(startLogoPos, 0.8f).SetEase(Ease.InBack).SetDelay(0.3f);
        rectCharacter.DOAnchorPos(startCharPos, 0.8f).SetEase(Ease.InBack).SetDelay(0.4f);

        if (rectFB.gameObject.activeSelf)
        {
            rectFB.DOAnchorPos(startLikePos, 0.8f).SetDelay(0.8f).SetEase(Ease.OutBack).OnComplete(() =>
             {
             });
        }

        if (rectLike.gameObject.activeSelf)
        {
            rectLike.DOAnchorPos(startLikePos, 0.8f).SetDelay(0.8f).SetEase(Ease.OutBack).OnComplete(() =>
             {
             });
        }
    }

    IEnumerator EnablePlayButton()
    {
        yield return new WaitForSeconds(0.7f);
        if (btnPlay)
            btnPlay.enabled = true;
    }

    /// <summary>
    /// isStart is set on every call, while the popup appears only when the key is absent.
    /// </summary>
    public void StartShowPopup()
    {
        isStart = true;
        if (!PlayerPrefs.HasKey("FirstInteraction"))
        {
            ShowTermsOfUsePopup("Important", "By choosing Accept, I agree with the Terms of Use and Privacy policy", "https://studio.example/Privacy_Policy.pdf");
            isDisplayed = true;
        }
    }

    public void StartFirstGamePlayLevel()
    {
        Debug.Log("Start level 1 button clicked!");
    }

    public void ShowTermsOfUsePopup(string title, string content, string url)
    {
        // Button labels come from the "Term4" and "Term3" localization entries, so they follow the
        // current language.
        new Alert(title, content)
        .SetPositiveButton(LocalizationManager.GetTranslation("Term4"), () =>
        {
            Analytics.CustomEvent("terms_accept_btn_clicked", new Dictionary<string, object>
        {
            { "terms_accept_btn_clicked", 1 }
        });
            UserDataUtils.SetInt("FirstInteraction", 1);
            StartFirstGamePlayLevel();
            // Runs only on Accept, so the version check waits until the terms are accepted.
            menuControll.StartCheckVersion();
        })
        .SetNegativeButton(LocalizationManager.GetTranslation("Term3"), () =>
        {
            Application.OpenURL(url);
            isDisplayed = false;
            // Rebuilds the same dialog after opening the url, so each terms press yields a fresh
            // popup and only Accept ends the loop.
            ShowTermsOfUsePopup(title, content, url);
        })
        .AddOptions(new AlertAndroidOptions { Cancelable = false })
        .Show();
    }

    IEnumerator ShowTermsOfUsePopup()
    {
        yield return new WaitForSeconds(4);
        StartShowPopup();
    }
}
