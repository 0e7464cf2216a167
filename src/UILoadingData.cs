/*
 * Runs an intro animation and a first-launch terms popup on a loading screen. Start freezes the
 * logo animation, disables the play button and chains tweens: the play button slides in, then the
 * like and share panels and the character, then the logo animation resumes. The button is
 * re-enabled once the character tween ends. Pressing it sends every element back toward its start
 * position. Four seconds after Start, a terms popup appears unless the "FirstInteraction"
 * preference key exists, and accepting it stores that key.
 */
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

public class UILoadingData : MonoBehaviour
{
    /// <summary>
    /// Start vectors are the anchored positions the exit tweens in OnClickPlayButton return to, and
    /// end vectors are where the intro tweens stop; for example, startPlayPos works out to (0,
    /// -658) and endPlayPos to (0, -85).
    /// </summary>
    private Vector2 startCharPos = new Vector2(-1142f, -415f);
    private Vector2 startLogoPos = new Vector2(-3f, 500f);
    private Vector2 startPlayPos = new Vector2(0f, -370f - 288f);
    private Vector2 startLikePos = new Vector2(0f, -1157f + 300);

    private Vector2 endCharPos = new Vector2(-397f, -415f);
    private Vector2 endLogoPos = new Vector2(-3f, 500f - 483f);
    private Vector2 endPlayPos = new Vector2(0f, 285f - 370f);
    private Vector2 endLikePos = new Vector2(0f, -209f);
    /// <summary>
    /// Used instead of endCharPos when GameSetting.isSceneIPAD is set.
    /// </summary>
    private Vector2 endCharPosIPAD = new Vector2(-340F, -413f);
    public SkeletonAnimation animationLogo;
    public SkeletonAnimation animationCharacter;
    public RectTransform rectCharacter;
    public RectTransform rectLogo;
    public RectTransform rectPlay;
    public RectTransform rectFB;
    public RectTransform rectLike;
    public Button btnPlay;

    public static UILoadingHandle Instance { get; private set; }

    /// <summary>
    /// isDisplayed becomes true when StartShowPopup shows the popup and false when its terms button
    /// is pressed; isStart is set by StartShowPopup.
    /// </summary>
    bool isDisplayed;
    bool isStart;

    // Use this for initialization
    void Start()
    {
        // A time scale of 0 holds the logo on its current frame until OnShowEffect restores 1.
        animationLogo.timeScale = 0;
        // Locks before the intro starts so the button can't be pressed mid-animation;
        // OnUnlockButtons reopens it when the character tween completes.
        OnLockButtons();
        OnShowEffect();
        OnSettingButtons();
        // Runs alongside the tween chain; the intro takes about 0.5 + 0.4 + 0.9 = 1.8 s with a
        // panel active, so the popup at 4 s normally comes after it.
        StartCoroutine(ShowTermsOfUsePopup());
    }

    void OnSettingButtons()
    {
        btnPlay.onClick.AddListener(OnClickPlayButton);
    }

    void OnShowEffect()
    {
        rectPlay.DOAnchorPos(endPlayPos, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            // When either panel is active, both panels are tweened, and the character waits on
            // rectLike's tween even if only rectFB is active.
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
            // Counted from the end of the play-button tween, so the logo resumes about 1.0 s after
            // Start.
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
        // The callback runs before the unlock, both 0.9 s after this tween starts.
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
        btnPlay.enabled = false;
    }

    void OnUnlockButtons()
    {
        // A missing key adds a 0.7 s delay before the button works, while a stored key enables it
        // at once.
        if (!PlayerPrefs.HasKey("FirstInteraction"))
        {
            StartCoroutine(EnablePlayButton());
        }
        else
        {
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

    /// <summary>
    /// Staggers the exit: the play button leaves at once, the logo after 0.3 s, the character after
    /// 0.4 s and active panels after 0.8 s, each tween lasting 0.8 s.
    /// </summary>
    public void OnClickPlayButton()
    {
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

    /// <summary>
    /// WaitForSeconds follows Time.timeScale, so this delay stretches or stalls if the game is
    /// slowed or paused.
    /// </summary>
    IEnumerator EnablePlayButton()
    {
        yield return new WaitForSeconds(0.7f);
        btnPlay.enabled = true;
    }

    public void StartShowPopup()
    {
        isStart = true;
        if (!PlayerPrefs.HasKey("FirstInteraction"))
        {
            ShowTermsOfUsePopup("Important", "?", "https://studio.example/Privacy_Policy.pdf");
            isDisplayed = true;
        }
    }

    public void StartFirstGamePlayLevel()
    {
        Debug.Log("Start level 1 button clicked!");
    }

    /// <summary>
    /// Cancelable false keeps Android users from dismissing the dialog without pressing a button.
    /// Accept logs an analytics event and stores "FirstInteraction" through UserDataUtils, while
    /// the terms button only opens the given url.
    /// </summary>
    public void ShowTermsOfUsePopup(string title, string content, string url)
    {
        new Alert(title, content)
        .SetPositiveButton("Accept", () =>
        {
            Analytics.CustomEvent("terms_accept_btn_clicked", new Dictionary<string, object>
        {
            { "terms_accept_btn_clicked", 1 }
        });
            Debug.Log("Accept was pressed");
            UserDataUtils.SetInt("FirstInteraction", 1);
            StartFirstGamePlayLevel();
        })
        .SetNegativeButton("Terms of Use", () =>
        {
            Application.OpenURL(url);
            isDisplayed = false;
        })
        .AddOptions(new AlertAndroidOptions { Cancelable = false })
        .Show();
    }

    IEnumerator ShowTermsOfUsePopup()
    {
        // Scaled-time delay, so a paused game holds the popup back.
        yield return new WaitForSeconds(4);
        StartShowPopup();
    }
}
