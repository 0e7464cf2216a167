/*
 * Drives a shop popup that shows the player's coins and gems. Opening it, through OnEnable or
 * ShowShop, scales it from zero past full size with OutBack and then settles it to
 * GameSupportUI.realScale. At the same time a black backdrop is faded in. Every tween is set to
 * unscaled update, so the popup animates while the game is paused. UpdateCoinGemShop brings the
 * counters in line with the stored balances, and closing either replays from the lost screen or
 * loads the map scene.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSupport;
using DG.Tweening;

public class BoostShopController : MonoBehaviour
{
    
    public Image imgBlack;
    public Text txtCoins;
    public Text txtGems;
    public static BoostShopController Instance;

    public void OnEnable()
    {
        // Instance is overwritten by whichever shop was enabled last, and it isn't cleared on
        // disable.
        Instance = this;
        txtCoins.text = GameConstan.GetCoin().ToString();
        txtGems.text = GameConstan.GetGem().ToString();
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // Alpha is reset to 0 so the backdrop can fade up to fadeAmount after the scale-in
        // finishes.
        GameSupportUI.OnSetAlphaImage(imgBlack,0);
        transform.DOScale(Vector3.one * 1.1f, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }
    public void UpdateCoinGemShop(bool playEffectCount = false)
    {
        // The numbers on screen act as the start of the count, so both texts must hold plain
        // integers or int.Parse throws. OnEnable makes sure of this by writing the balances as
        // ints.
        var gemText = int.Parse(txtGems.text);
        var coinText = int.Parse(txtCoins.text);
        if (gemText != GameConstan.GetGem())
        {
            if (playEffectCount)
            {
                // Counts the shown value toward the stored one over 1 s. For example, text "120"
                // and a stored 150 tick through 121…150, with the label rewritten each update.
                // Sound 16 plays once for each currency that changed.
                DG.Tweening.DOTween.To(() => gemText, x => gemText = x, GameConstan.GetGem(), 1f).SetUpdate(true).OnUpdate(() =>
                {
                    txtGems.text = gemText.ToString();
                });
                AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
            }
            else txtGems.text = GameConstan.GetGem().ToString();
        }
        if (coinText != GameConstan.GetCoin())
        {
            if (playEffectCount)
            {
                DG.Tweening.DOTween.To(() => coinText, x => coinText = x, GameConstan.GetCoin(), 1f).SetUpdate(true).OnUpdate(() =>
                {
                    txtCoins.text = coinText.ToString();
                });

                AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
            }
            else txtCoins.text = GameConstan.GetCoin().ToString();
        }
        
        // Keeps the map's top bar in step with the shop whenever that bar exists.
        if (TopBarMap.Instance)
            TopBarMap.Instance.UpdateCoinsGemEffect();
    }
    /// <summary>
    /// Shows the gameplay loading overlay and starts loading scene nextScene.
    /// </summary>
    void Loading(int timeAnimation, int nextScene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }
    public void closeButton()
    {
        // When the shop was opened over the game-lost screen, it closes, replays the level and
        // clears the flag so the next close takes the other path. Otherwise it loads the map
        // scene, but only when a UIGamePlayHandle exists, and if none does nothing happens.
        if (GameConstan._gameLostShow && GameLost.intance)
        {
            HideShop();
            GameLost.intance.Replay();
            GameConstan._gameLostShow = false;
        }
        else
        {
            if (UIGamePlayHandle.Instance)
            {
                Loading(0, GameConstan.id_map);
            }
        }

    }

    void HideComplete()
    {
        gameObject.SetActive(false);
    }

    public void HideShop()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        // The shrink tween runs first, and HideComplete deactivates the object only when it ends,
        // so the close animation is visible.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(HideComplete);
    }

    /// <summary>
    /// Replays the same open animation as OnEnable, for use when the object is already active and
    /// OnEnable won't fire again.
    /// </summary>
    public void ShowShop(TAB_IAP tabIAP)
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(Vector3.one * 1.1f, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }
}
