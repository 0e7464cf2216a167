/*
 * Shows the level-failed popup and handles its buttons. The open and close animations use unscaled
 * time, so they play while the game is paused. Replay reloads the current restaurant's scene
 * through the loading screen. BackMap loads the map and also clears the three booster flags.
 * OnClickUpgrade hides the popup and opens the current restaurant's upgrade screen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level-failed popup. The heart for the lost level is already taken when it opens; replaying
/// needs another heart, else the heart offer (PopupPause's lost buttons) opens.
/// </summary>
public class GameLost : MonoBehaviour
{
    /// <summary>
    /// Set on every Awake and OnEnable, so it points at the popup enabled most recently. It is
    /// cleared on destroy only if it still points here, so destroying an older popup keeps a newer
    /// one's handle.
    /// </summary>
    public static GameLost intance;

    public Image imgBlack;
    public Text txtLevel;
    public PopupPause popupLost;

    private void Awake()
    {
        intance = this;
    }

    private void OnEnable()
    {
        intance = this;
    }

    private void OnDestroy()
    {
        if (intance == this)
        {
            intance = null;
        }
    }

    public void ShowGamelose()
    {
        // Popups opened from here (upgrade, fashion, shop) come back to this popup when closed.
        GameConstan._gameLostShow = true;
        AudioManage.instance.PlaySoundSlide();
        if (txtLevel)
        {
            txtLevel.text = "Level " + GameSetting.Num_Levels;
        }
        // The popup starts centred and at zero scale, so the first tween grows it from nothing to
        // startScale.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // Alpha goes to 0 first, so the backdrop only fades in to fadeAmount once the panel has
        // passed its overshoot.
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // SetUpdate(true) runs the tweens on unscaled time, independent of Time.timeScale.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    public void HideGamelose()
    {
        // The backdrop goes at once. The panel shrinks to endScale over timeClose and is
        // deactivated only when that tween ends.
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    public void Replay()
    {
        AudioManage.instance.PlayButtonClick();
        // With the immortal heart on, the heart count is not checked.
        if (!GameSetting.CheckImmortalHeart() && GameConstan.GetHeart() <= 0)
        {
            HideGamelose();
            popupLost.gameObject.SetActive(true);
            popupLost.ShowWarning();
            return;
        }
        // The pause flag and the customers are cleared before the next scene is requested.
        GameConstan._gameLostShow = false;
        GameSetting.UnPauseGame();
        GameSetting.DestroyAllCus();
        HideGamelose();
        // Restaurant 2, 3 and 4 pick their scenes. Any other id, 1 included, loads the BBQ scene.
        int scene = GameConstan.id_BBQ;
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                scene = GameConstan.id_burger;
                break;
            case 3:
                scene = GameConstan.id_seadfood;
                break;
            case 4:
                scene = GameConstan.id_steakhouse;
                break;
        }
        Loading(scene);
    }

    public void BackMap()
    {
        AudioManage.instance.PlayButtonClick();
        GameConstan._gameLostShow = false;
        GameSetting.UnPauseGame();
        GameSetting.DestroyAllCus();
        // These booster flags are reset only on the way to the map; Replay leaves them as they
        // are.
        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;
        HideGamelose();
        Loading(GameConstan.id_map);
    }

    public void OnClickUpgrade()
    {
        AudioManage.instance.PlayButtonClick();
        HideGamelose();
        // For an id outside 1 to 4, the popup closes and nothing opens.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                UIGamePlayHandle.Instance.onShowUpgradeBBQ();
                break;
            case 2:
                UIGamePlayHandle.Instance.onShowUpgradeBurger();
                break;
            case 3:
                UIGamePlayHandle.Instance.onShowUpgradeSeafood();
                break;
            case 4:
                UIGamePlayHandle.Instance.onShowUpgradeSteakhouse();
                break;
        }
    }

    private void Loading(int scene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(scene);
    }
}
