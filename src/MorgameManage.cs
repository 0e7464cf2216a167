/*
 * Runs an "other games" panel. On each enable it removes old entries and creates one AppItem per
 * name in GameSetting.LstAppName, numbered from 1 and paired with the link at the same index. It
 * then pops the panel in over a fading black backdrop. HideMoregame shrinks the panel and
 * deactivates it when the tween ends, so the list is rebuilt on the next opening. The tweens use
 * SetUpdate(true), so they run even when Time.timeScale is 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/* <summary>
 * MorGame
 */
public class MorgameManage : MonoBehaviour
{
    [SerializeField]
    private Image imgBlack;
    public GameObject MorgameItem;

    public Transform LstItem;

    AppItem AppInfo;

    void ClearMoregame()
    {
        // Destroy takes effect at the end of the frame, so the old entries still count as children
        // until then.
        for (int i = LstItem.childCount - 1; i >= 0; i--)
        {
            Destroy(LstItem.GetChild(i).gameObject);
        }
    }

    void OnEnable()
    {
        ClearMoregame();


        for (int i = 0; i < GameSetting.LstAppName.Count; i++)
        {
            var item = Instantiate(MorgameItem, LstItem);

            AppInfo = item.GetComponent<AppItem>();
            // LstLinkGoodglePlay needs at least as many entries as LstAppName, or the index lookup
            // throws.
            AppInfo.ShowApp(i + 1, GameSetting.LstAppName[i], GameSetting.LstLinkGoodglePlay[i]);
        }
        ShowMoreGame();
    }

    void HideComplete()
    {
        // Deactivating the panel lets the next activation run OnEnable and rebuild the list.
        gameObject.SetActive(false);

    }

    public void HideMoregame()
    {
        // Closing stops the current music track and plays the slide sound.
        AudioManage.instance.Music.Stop();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            
            HideComplete();
        });

    }

    public void ShowMoreGame()
    {
        AudioManage.instance.PlaySoundSlide();
        transform.localPosition = Vector3.zero;
        // Starts from zero scale, overshoots to startScale with OutBack, then settles at
        // realScale.
        transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        // The backdrop starts fully transparent and fades to fadeAmount after the first scale
        // step.
        GameSupport.GameSupportUI.OnSetAlphaImage(this.imgBlack, 0);

        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }
}
