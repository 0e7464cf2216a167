/*
 * Shows the level-start popup and turns it into a scene load. Show clears the three booster flags
 * in GameSetting, fills in the level, goal and stars, and grows the panel from zero while the
 * black backdrop fades in. OnClickBoost flips a flag only when the player owns that booster;
 * otherwise it opens the booster shop. Each flip redraws the marks and counts and re-checks the
 * recommend bubble. ClickButton maps GameSetting.IDRestaurant to a scene id for the map's loader.
 * Close clears the flags again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

/// <summary>
/// Level-start popup of the level map: level number, the stars already won, the goal, and the
/// three pre-level boosters (no fire, timer, double price). Play loads the restaurant's scene; the
/// chosen boosters are spent when the level starts (GameSetting.OnUseBoostLevelscreen).
/// </summary>
public class LevelScreen : MonoBehaviour
{
    public Image imgBlack;
    public Text txtLevel;
    public Text txtGoal;
    public GameObject[] LstStar = new GameObject[0];
    public GameObject goalLevel;
    public GameObject recommendBubble;
    // No fire, timer, double price: the selected mark and the count the player owns.
    public GameObject[] LstBoostSelect = new GameObject[0];
    public Text[] txtNumBoost = new Text[0];
    /// <summary>
    /// Static and set before Show is called; Show lights only the first numberStar entries of
    /// LstStar.
    /// </summary>
    public static int numberStar;
    public static LevelScreen instance;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        // Show also claims instance, so LevelScreen.instance points at the popup that was shown
        // last.
        instance = this;
        // Each opening starts with no booster chosen, so the first click on a booster in
        // OnClickBoost turns it on.
        GameSetting.isNofire = false;
        GameSetting.isNoTimer = false;
        GameSetting.isNoPrice = false;
        if (txtLevel)
            txtLevel.text = GameSetting.Num_Levels.ToString();
        if (txtGoal)
            txtGoal.text = GameSetting.STAR1.ToString();
        for (int i = 0; i < LstStar.Length; i++)
        {
            // With numberStar 2 and three stars, entries 0 and 1 are shown and entry 2 is hidden.
            LstStar[i].SetActive(i < numberStar);
        }
        if (goalLevel)
            goalLevel.SetActive(false);
        OnRefreshBoost();
        hideRecommendBubble();
        transform.localPosition = Vector3.zero;
        // The scale starts at zero so the OutBack tween below grows the panel into view.
        transform.localScale = Vector3.zero;
        if (imgBlack)
        {
            imgBlack.gameObject.SetActive(true);
            GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        }
        // SetUpdate(true) runs the tweens on unscaled time, so they still play when Time.timeScale
        // is 0. The settle tween, the backdrop fade and the bubble all wait until the first scale
        // has finished.
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            if (imgBlack)
                imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
            showRecommendBubble();
        });
    }

    public void OnShowGoalLevel()
    {
        if (goalLevel)
            goalLevel.SetActive(true);
    }

    /// <summary>
    /// The bubble points at the booster the level recommends, while that booster is not chosen.
    /// </summary>
    public void showRecommendBubble()
    {
        if (!recommendBubble)
            return;
        // Recommend_Boost counts from 1, while the booster ids count from 0. Any other value shows
        // no bubble. Example: Recommend_Boost 2 with the timer not chosen shows it.
        bool show = (GameSetting.Recommend_Boost == 1 && !GameSetting.isNofire)
            || (GameSetting.Recommend_Boost == 2 && !GameSetting.isNoTimer)
            || (GameSetting.Recommend_Boost == 3 && !GameSetting.isNoPrice);
        recommendBubble.SetActive(show);
    }

    public void hideRecommendBubble()
    {
        if (recommendBubble)
            recommendBubble.SetActive(false);
    }

    /// <summary>
    /// Booster buttons: 0 no fire, 1 timer, 2 double price. A booster the player has none of opens
    /// the booster shop instead.
    /// </summary>
    public void OnClickBoost(int id)
    {
        AudioManage.instance.PlayButtonClick();
        // When the player has none of this booster, its flag is left as it is and the shop opens
        // on the boost tab.
        if (GetNumBoost(id) <= 0)
        {
            GameSetting.isBuyBosster = true;
            UIMapHandle.Instance.OnShowShop(TAB_IAP.BOOST);
            return;
        }
        switch (id)
        {
            case 0:
                GameSetting.isNofire = !GameSetting.isNofire;
                break;
            case 1:
                GameSetting.isNoTimer = !GameSetting.isNoTimer;
                break;
            case 2:
                GameSetting.isNoPrice = !GameSetting.isNoPrice;
                break;
        }
        OnRefreshBoost();
        hideRecommendBubble();
        showRecommendBubble();
    }

    public void OnRefreshBoost()
    {
        bool[] selected = { GameSetting.isNofire, GameSetting.isNoTimer, GameSetting.isNoPrice };
        for (int i = 0; i < 3; i++)
        {
            // The length and null checks let the inspector arrays hold fewer than three entries.
            if (i < LstBoostSelect.Length && LstBoostSelect[i])
                LstBoostSelect[i].SetActive(selected[i]);
            if (i < txtNumBoost.Length && txtNumBoost[i])
                txtNumBoost[i].text = GetNumBoost(i).ToString();
        }
    }

    int GetNumBoost(int id)
    {
        switch (id)
        {
            case 0:
                return GameData.boostNoFire;
            case 1:
                return GameData.boostTimer;
            // Any id other than 0 or 1 reads the double price count.
            default:
                return GameData.boostPrice;
        }
    }

    /// <summary>
    /// Play: loads the selected level's restaurant scene.
    /// </summary>
    public void ClickButton()
    {
        AudioManage.instance.PlayButtonClick();
        GameSetting.isPlayGame = true;
        // BBQ is the scene for IDRestaurant 1 and for any value not listed below.
        int idScene = GameConstan.id_BBQ;
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                idScene = GameConstan.id_burger;
                break;
            case 3:
                idScene = GameConstan.id_seadfood;
                break;
            case 4:
                idScene = GameConstan.id_steakhouse;
                break;
        }
        if (imgBlack)
            imgBlack.gameObject.SetActive(false);
        // The popup hides at once, with no close tween, and the loading screen takes over.
        gameObject.SetActive(false);
        UIMapHandle.Instance.loading.gameObject.SetActive(true);
        UIMapHandle.Instance.loading.StartLoading(idScene);
    }

    public void Close()
    {
        AudioManage.instance.PlayButtonClick();
        // Cancelling clears the choice, so no booster stays selected for a later Play.
        GameSetting.isNofire = false;
        GameSetting.isNoTimer = false;
        GameSetting.isNoPrice = false;
        // The popup and its backdrop are switched off only after the shrink tween ends.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            if (imgBlack)
                imgBlack.gameObject.SetActive(false);
            gameObject.SetActive(false);
        });
    }
}
