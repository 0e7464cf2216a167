using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

/// <summary>
/// Daily login reward popup. The map sets CurDay (1-7) from the streak and calls ShowDailyBonus.
/// Claiming pays that day's coins and gems and stores the streak: "DailyBonus" holds the last
/// claimed day and "TimeLogin" the date of the cycle's first day, from which the map counts days.
/// </summary>
public class DailyBonus : MonoBehaviour
{
    public Image imgBlack;
    public Text[] txtCoins = new Text[0];
    public Text[] txtGems = new Text[0];
    public GameObject[] LstDayDone = new GameObject[0];
    public GameObject[] LstDayCurrent = new GameObject[0];
    public Button btnClaim;
    public int CurDay = 1;
    public static DailyBonus Instance;

    void OnDisable()
    {
        // Other popups wait while Instance is set, so it lives only while the popup is open.
        Instance = null;
    }

    public void ShowDailyBonus()
    {
        Instance = this;
        CurDay = Mathf.Clamp(CurDay, 1, 7);
        for (int i = 0; i < 7; i++)
        {
            if (i < txtCoins.Length && txtCoins[i])
                txtCoins[i].text = GameSetting.CoinDaily[i].ToString();
            if (i < txtGems.Length && txtGems[i])
                txtGems[i].text = GameSetting.GemDaily[i].ToString();
            if (i < LstDayDone.Length && LstDayDone[i])
                LstDayDone[i].SetActive(i < CurDay - 1);
            if (i < LstDayCurrent.Length && LstDayCurrent[i])
                LstDayCurrent[i].SetActive(i == CurDay - 1);
        }
        if (btnClaim)
            btnClaim.interactable = true;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        if (imgBlack)
        {
            imgBlack.gameObject.SetActive(true);
            GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        }
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            if (imgBlack)
                imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    public void OnClickClaim()
    {
        // A second tap during the closing animation pays nothing more.
        if (Instance != this)
            return;
        AudioManage.instance.PlayButtonClick();
        Instance = null;
        if (btnClaim)
            btnClaim.interactable = false;
        int day = CurDay - 1;
        // The top bar is not refreshed at once: its count effect runs from the old amounts below.
        GameConstan.AddCoin(GameSetting.CoinDaily[day], false);
        GameConstan.AddGem(GameSetting.GemDaily[day], false);
        // The map counts the days of a cycle from its first day, so the date is kept from day 1.
        if (CurDay == 1)
        {
            UserDataUtils.SetString("TimeLogin", DateTime.Now.ToString());
        }
        UserDataUtils.SetInt("DailyBonus", CurDay);
        if (TopBarMap.Instance)
            TopBarMap.Instance.UpdateCoinsGemEffect();
        HideDailyBonus();
    }

    void HideDailyBonus()
    {
        AudioManage.instance.PlaySoundSlide();
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            if (imgBlack)
                imgBlack.gameObject.SetActive(false);
            gameObject.SetActive(false);
        });
    }
}
