/*
 * Shows a popup with a title, scrolling text and one or two buttons, opening with a scale-and-fade
 * animation. The OK button opens the store page when online or a no-internet popup otherwise; the
 * later button closes the popup and starts the game through MenuController. The tweens use
 * SetUpdate(true), so they run even when Time.timeScale is zero.
 */
using DG.Tweening;
using I2.Loc;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CheckNewVersion : MonoBehaviour {
    [SerializeField]
    private Image imgBlack;
    [SerializeField]
    private Text Title, txtContent;
    [SerializeField]
    private GameObject btnOK, btnLater;
    [SerializeField]
    private ScrollRect scrollContent;

    public GameObject fadeLoading;
    public ProcessLoading _loading;

    private void OnEnable() {
        ShowMoreGame();

        // The scroll is reset after the end of the frame so the layout is built before the
        // position is set; 0 is the bottom of a vertical scroll.
        StartCoroutine(OnResetScroll());
    }

    public void ShowInfo(string title, string content, string button) {
        Title.text = title;
        txtContent.text = content;
        // Only the exact button text "YES" hides the later button; any other value shows both.
        if (string.Compare(button, "YES") == 0) {
            btnOK.SetActive(true);
            btnLater.SetActive(false);
        } else {
            btnOK.SetActive(true);
            btnLater.SetActive(true);
        }
    }
    IEnumerator OnResetScroll() {
        yield return new WaitForEndOfFrame();
        scrollContent.verticalNormalizedPosition = 0f;
    }

    void HideComplete() {
        gameObject.SetActive(false);
    }
    public void HideMoregame() {

        // Music stops before the close animation, and the object is deactivated only when the
        // scale tween to endScale completes.
        AudioManage.instance.Music.Stop();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            HideComplete();
        });
    }

    public void ShowMoreGame() {
        AudioManage.instance.PlaySoundSlide();
        // Starts from zero scale with a transparent backdrop, overshoots to startScale with
        // OutBack, then settles to realScale while the backdrop fades to fadeAmount.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });

    }

    public void OnClick() {
        if (SkeletonIRVExample.HasInternet()) {
            Application.OpenURL("http://store.example/app");
        } else {
            // Needs a scene object named "Canvas" for the warning popup; setting parent keeps the
            // world position, so scale and position are reset afterward.
            GameObject canvas = GameObject.Find("Canvas");

            GameObject popup = (GameObject)Instantiate(Resources.Load("Prefabs/UI/UINoInternetWarning"));
            popup.transform.parent = canvas.transform;

            popup.transform.localScale = Vector3.one;
            popup.transform.localPosition = Vector3.zero;
            popup.SetActive(true);
        }
    }

    public void ClickLater() {
        HideMoregame();

        MenuController.Instance.StartGame();
    }
}
