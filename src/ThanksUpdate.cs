/*
 * Thank-you panel shown after an update. Start fills in the message and the coin amount from
 * GameSetting. RewardThanks grants the coins, stores the current app version under
 * "ThanksVersion", then shrinks the panel and starts the game.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class ThanksUpdate : MonoBehaviour
{
    public ProcessLoading _loading;
    public Text textContent;
    public Text numberReward;

    // Use this for initialization
    void Start()
    {
        if (textContent)
        {
            // A null message shows as empty text.
            textContent.text = GameSetting.textThanks ?? "";
        }
        if (numberReward)
        {
            numberReward.text = "" + GameSetting.coinThanks;
        }
    }

    public void RewardThanks()
    {
        GameConstan.AddCoin(GameSetting.coinThanks, true);
        UserDataUtils.SetString("ThanksVersion", Application.version);
        // Needs at least 17 entries in LstSounds.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        // The first child is hidden at once, before the shrink tween starts.
        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        this.gameObject.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
            MenuController.Instance.StartGame();
        });
    }
}
