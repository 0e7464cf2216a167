/*
 * Runs the reward-video popup and the countdown shown on its watch button. OnEnable reads the time
 * string saved under "WatchAds". With none, the button takes clicks; if the saved time is from an
 * earlier year or day, the key is deleted and CountWatchAds is reset to zero; on the same day a
 * coroutine counts down to 23:59 and applies that reset when it gets there. Static helpers keep
 * doubles in saved strings.
 */
using GameSupport;
using System;
using System.Collections;
using DG.Tweening;
using ExternalModules.UpLTV;
using UnityEngine;
using UnityEngine.UI;

public class WatchAd : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awoken instance, and null before any has awoken.
    /// </summary>
    public static WatchAd intance;

    public Text TimeWatchAds;

    DateTime timeToWatchNextAd;

    public GameObject videoPopup;
    public Button WatchAdsPopup;

    public Image imgBlack;

    [SerializeField] private Image btnWatch;
    [SerializeField] private GameObject _panel;
    [SerializeField] private TopBarMap _topBar;

    private Coroutine _countTimeWatch;
    /// <summary>
    /// Fixed when the component is created, so the countdown targets 23:59:00 of that creation day.
    /// </summary>
    DateTime dtNew = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 0);

    TimeSpan tpNew;

    double timeLeft;
    void Awake()
    {
        intance = this;
    }
    private void HideComplete()
    {
        base.gameObject.SetActive(false);
    }

    public void HideVideoAd()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
        {
            HideComplete();
        });
    }
    public void ShowVideoAd()
    {
        AudioManage.instance.PlaySoundSlide();
        base.transform.localPosition = Vector3.zero;
        base.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(value: true);
        imgBlack.OnSetAlphaImage(0);
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(isIndependentUpdate: true);
        });
    }
    private void ShowPanel()
    {
        _panel.SetActive(true);
    }
    void OnEnable()
    {
        // A missing key and an empty saved string both count as no watch recorded, so
        // DateTime.Parse below only sees a non-empty value.
        if (PlayerPrefs.HasKey("WatchAds") == false || "".Equals(PlayerPrefs.GetString("WatchAds", "")))
        {
            btnWatch.raycastTarget = true;
            TimeWatchAds.text = "Watch";
        }
        else
        {
            // Clicks are blocked first and re-enabled only if a reset applies.
            btnWatch.raycastTarget = false;
            DateTime timeSave = DateTime.Parse(PlayerPrefs.GetString("WatchAds"));
            DateTime timeNow = DateTime.Now;
            // A later year resets even when the day of year is lower; for example, day 365
            // followed by day 1 of the next year resets here.
            if (timeNow.Year > timeSave.Year)
            {
                btnWatch.raycastTarget = true;
                TimeWatchAds.text = "Watch";
                if (PlayerPrefs.HasKey("WatchAds"))
                {
                    UserDataUtils.DeleteKey("WatchAds");
                }
                GameSetting.WatchAds = 0;
                UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);
                if (_countTimeWatch != null)
                {
                    StopCoroutine(_countTimeWatch);
                }
            }
            else
            {
                // Otherwise a later day of year resets. For example, saved day 100 and now day 101
                // resets, while both on day 100 starts the countdown.
                if (timeNow.DayOfYear > timeSave.DayOfYear)
                {
                    btnWatch.raycastTarget = true;
                    TimeWatchAds.text = "Watch";
                    if (PlayerPrefs.HasKey("WatchAds"))
                    {
                        UserDataUtils.DeleteKey("WatchAds");
                    }
                    GameSetting.WatchAds = 0;
                    UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);
                    if (_countTimeWatch != null)
                    {
                        StopCoroutine(_countTimeWatch);
                    }
                }
                else
                {
                    // The handle is kept so the reset paths can stop this coroutine.
                    _countTimeWatch = StartCoroutine(CountDownTimeLast());
                }

            }
        }
    }
    IEnumerator CountDownTimeLast()
    {
        while (true)
        {
            tpNew = dtNew - DateTime.Now;
            string h, m, s;
            // Each part is padded to two digits, so 1 h 5 min 9 s remaining shows 01:05:09. With
            // zero hours the hour part is dropped, so 45 min 3 s shows 45:03.
            if (tpNew.Hours >= 10)
            {
                h = tpNew.Hours.ToString();
            }
            else
            {
                h = "0" + tpNew.Hours;
            }
            if (tpNew.Minutes >= 10)
            {
                m = tpNew.Minutes.ToString();
            }
            else
            {
                m = "0" + tpNew.Minutes;
            }

            if (tpNew.Seconds >= 10)
            {
                s = tpNew.Seconds.ToString();
            }
            else
            {
                s = "0" + tpNew.Seconds;
            }

            if (tpNew.Hours > 0)
            {
                TimeWatchAds.text = h + ":" + m + ":" + s;
            }
            else
            {
                TimeWatchAds.text = m + ":" + s;
            }


            // The reset fires once the span reaches zero or goes negative, including after 23:59.
            if (tpNew <= TimeSpan.Zero)
            {
                UserDataUtils.DeleteKey("WatchAds");
                GameSetting.WatchAds = 0;
                UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);
                btnWatch.raycastTarget = true;
                TimeWatchAds.text = "Watch";

                if (_countTimeWatch != null)
                {
                    StopCoroutine(_countTimeWatch);
                }
            }

            // Waiting in real time keeps the tick at one second whatever Time.timeScale is.
            yield return new WaitForSecondsRealtime(1);
        }
    }
    /// <summary>
    /// The success callback only writes a log line. The event is logged right after the request,
    /// regardless of the result.
    /// </summary>
    public void WatchVideo()
    {
        AudioManage.instance.PlayButtonClick();
        if (base.gameObject)
        {
            
            if (SkeletonIRVExample.HasInternet())
            {
                UpLtvController.Instance.showRewardVideo(b =>
                {
                    if (b)
                    {
                        Debug.Log("show video ");
                    }
                },"WatchAd_WatchVideo");
                GameSetting.OnLogEvent("Show Ads Reward Map", 1);
               
            }
            else
                ContentInternet();
        }
    }
    /// <summary>
    /// Re-runs the OnEnable checks, re-reading the saved time and either resetting or starting a
    /// countdown.
    /// </summary>
    public void ResetWatch()
    {
        OnEnable();

    }
    void ContentInternet()
    {
        base.gameObject.SetActive(false);
        GameSetting.showNoInternetPopup();

    }
    public void saveTimeAds()
    {

    }
    public void Closed()
    {
        AudioManage.instance.PlayButtonClick();
        HideVideoAd();
    }
    /// <summary>
    /// GetComponent&lt;Image&gt;().gameObject is the button's own GameObject, so the whole button
    /// is hidden as well as the Button component disabled. EnableButton does the reverse.
    /// </summary>
    void DisableButton(Button button)
    {
        button.GetComponent<Image>().gameObject.SetActive(false);
        button.enabled = false;
    }

    void EnableButton(Button button)
    {
        button.GetComponent<Image>().gameObject.SetActive(true);
        button.enabled = true;
    }
    /// <summary>
    /// Null or empty text gives 0; other text goes to double.Parse, which throws on text that is
    /// not a number.
    /// </summary>
    public static double StringToDouble(string target)
    {
        if (string.IsNullOrEmpty(target)) return 0;
        return double.Parse(target);
    }
    static string DoubleToString(double target)
    {
        // The "R" format round-trips, so a value stored by SetDouble reads back as the same
        // double.
        return target.ToString("R");
    }
    public static double GetDouble(string key)
    {
        return GetDouble(key, 0);
    }
    /// <summary>
    /// The default is turned into its string form so that PlayerPrefs.GetString can return it when
    /// the key is missing; the result is then parsed back. GetDouble(key) uses 0 here.
    /// </summary>
    public static double GetDouble(string key, double defaultValue)
    {
        string defaultStringValue = DoubleToString(defaultValue);
        return StringToDouble(PlayerPrefs.GetString(key, defaultStringValue));
    }
    public static void SetDouble(string key, double value)
    {
        UserDataUtils.SetString(key, DoubleToString(value));
    }
    public static void DeleTeFileSave(string key)
    {
        UserDataUtils.DeleteKey(key);
    }

}
