/*
 * Shows a popup that grants one heart for watching a rewarded video, with a 30-minute cooldown
 * between videos. The time of the last rewarded video is saved as a date string in PlayerPrefs.
 * OnEnable animates the popup in and sets the watch button from the heart count and that saved
 * time. While the cooldown runs, it starts a once-per-second CountDownTime. Closing or watching
 * animates the popup out, and a completed video adds a heart and saves a new timestamp, so the
 * next opening starts the cooldown.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;
using ExternalModules.UpLTV;

public class PopupHeart : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awoken popup, giving other code a static handle to it.
    /// </summary>
    public static PopupHeart intance;
    public Image imgBlack;
    private Image imgbtnWatch;
    public Button btnClose;
    public Button btnWatch;
    public Text txtTime;
    /// <summary>
    /// Button face sprites: SprActive when a video can be watched, SprDeActive while hearts are
    /// full or the cooldown runs.
    /// </summary>
    [SerializeField] private Sprite SprActive = null, SprDeActive = null;
    int hour = 0, minute = 0, second = 0, countMinutes = 0, countSeconds = 0, countTime = 0, heartTem = 0;
    bool isCountTime = false;

    void Awake()
    {
        intance = this;
    }

    void OnEnable()
    {
        imgbtnWatch = btnWatch.GetComponent<Image>();
        AudioManage.instance.PlaySoundSlide();
        // The popup starts at scale zero with a transparent backdrop, overshoots to startScale and
        // then settles to realScale while the backdrop fades in. SetUpdate(true) runs the tweens
        // on unscaled time, so they play even when Time.timeScale is zero.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
        // Full hearts disable the watch button, but the cooldown check below runs afterwards; when
        // the key exists, its result replaces this one.
        if (GameConstan.GetHeart() == GameConstan.maxHeart)
        {
            imgbtnWatch.sprite = SprDeActive;
            btnWatch.enabled = false;
        }
        else
        {
            imgbtnWatch.sprite = SprActive;
            video.gameObject.SetActive(true);
            btnWatch.enabled = true;
        }
        if (PlayerPrefs.HasKey("TimeHeartVideo"))
        {
            // The stored string comes from DateTime.Now.ToString() in WatchAdsHeart and is parsed
            // with the same current-culture format; a value that this culture can't read (saved
            // under another language or region) yields MinValue, so the cooldown counts as ended.
            System.DateTime.TryParse(PlayerPrefs.GetString("TimeHeartVideo"), out dtEnd);
            // The cooldown ends 1800 seconds after the last rewarded video, so a video at 12:00:00
            // reopens the button at 12:30:00.
            dt = dtEnd.AddSeconds(1800);
            System.TimeSpan date = dt - System.DateTime.Now;

            // The cooldown counts as over only when every component is at or below zero, so 0 h 0
            // m 5 s left still counts as running.
            if (date.Hours <= 0 && date.Minutes <= 0 && date.Seconds <= 0)
            {
                UserDataUtils.DeleteKey("TimeHeartVideo");
                imgbtnWatch.sprite = SprActive;
                video.gameObject.SetActive(true);
                btnWatch.enabled = true;
                txtTime.text = I2.Loc.LocalizationManager.GetTranslation("WatchAds");
                txtTime.gameObject.transform.localPosition = new Vector3(-30.49f, 6f, 0);
                txtTime.gameObject.GetComponent<Shadow>().enabled = true;
                txtTime.gameObject.GetComponent<Outline>().enabled = true;
                // CancelInvoke with no arguments stops every Invoke on this behaviour, including a
                // countdown started by an earlier opening.
                CancelInvoke();
            }
            else
            {
                imgbtnWatch.sprite = SprDeActive;
                video.gameObject.SetActive(false);
                btnWatch.enabled = false;
                // Ticks at once and then every second, reading the dt computed just above.
                InvokeRepeating("CountDownTime", 0, 1);
            }
        }
    }

    void Start()
    {
        btnClose.onClick.AddListener(OnClickCloseButton);
    }

    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
            imgBlack.gameObject.SetActive(false);
        });
    }

    public void WatchAdsHeart()
    {
        // Without a connection the popup stays open and the no-internet UI is shown instead.
        if (SkeletonIRVExample.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            GameSupportUI.OnSetAlphaImage(imgBlack, 0);
            transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                gameObject.SetActive(false);
                imgBlack.gameObject.SetActive(false);
                // isHeart is raised before the video and cleared only when the video reports a
                // reward.
                GameSetting.isHeart = true;
                Singleton<UpLtvController>.Instance.showRewardVideo((bool b) =>
                {
                    if (b)
                    {
                        GameConstan.AddHeart(1);
                        TopBarMap.Instance.PlusHeart();
                        // Written after the heart is granted; OnEnable parses this string back to
                        // start the cooldown.
                        UserDataUtils.SetString("TimeHeartVideo", System.DateTime.Now.ToString());
                        GameSetting.isHeart = false;
                    }
                }, "PopupHeart");
            });
        }
        else
        {
            UIMapHandle.Instance.OnInitUINoInternet();
        }
    }

    System.DateTime _timeLog;
    System.DateTime dtTimeTmp;
    /// <summary>
    /// The cooldown end time. OnEnable sets it and CountDownTime reads it, so it must be set before
    /// the countdown starts.
    /// </summary>
    System.DateTime dt;
    System.DateTime dtEnd;
    public Image video;
    string _hour, _minute, _secons;
    void CountDownTime()
    {
        // Once the saved timestamp is deleted, the label is no longer updated.
        if (!PlayerPrefs.HasKey("TimeHeartVideo"))
            return;
        System.TimeSpan date = dt - System.DateTime.Now;
        // Each component is padded to two digits, so 5 min 7 s becomes "05" and "07".
        if (date.Hours >= 10)
            _hour = date.Hours.ToString();
        else
            _hour = "0" + date.Hours;

        if (date.Minutes >= 10)
            _minute = date.Minutes.ToString();
        else
            _minute = "0" + date.Minutes;

        if (date.Seconds >= 10)
            _secons = date.Seconds.ToString();
        else
            _secons = "0" + date.Seconds;

        // Hours appear only when at least one remains; otherwise the label reads like "05:07".
        if (date.Hours > 0)
        {
            txtTime.text = _hour + ":" + _minute + ":" + _secons;
            txtTime.gameObject.transform.localPosition = new Vector3(0, 6f, 0);
            txtTime.gameObject.GetComponent<Shadow>().enabled = false;
            txtTime.gameObject.GetComponent<Outline>().enabled = false;
        }
        else
        {
            txtTime.text = _minute + ":" + _secons;
            txtTime.gameObject.transform.localPosition = new Vector3(0, 6f, 0);
            txtTime.gameObject.GetComponent<Shadow>().enabled = false;
            txtTime.gameObject.GetComponent<Outline>().enabled = false;
        }

        // Expiry deletes the key, restores the button sprite, the enabled state and the localized
        // label, and stops the ticking.
        if (date.Hours <= 0 && date.Minutes <= 0 && date.Seconds <= 0)
        {
            UserDataUtils.DeleteKey("TimeHeartVideo");
            imgbtnWatch.sprite = SprActive;
            btnWatch.enabled = true;
            txtTime.text = I2.Loc.LocalizationManager.GetTranslation("WatchAds");
            txtTime.gameObject.transform.localPosition = new Vector3(-30.49f, 6f, 0);
            txtTime.gameObject.GetComponent<Shadow>().enabled = true;
            txtTime.gameObject.GetComponent<Outline>().enabled = true;
            CancelInvoke();
        }
    }
}
