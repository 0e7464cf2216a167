/*
 * Shows a warning banner that fades its text in, scales in with an overshoot, and dismisses itself
 * 0.3 seconds later, sliding toward world Y 0 on the map or one unit above its start in gameplay.
 * The close and OK buttons share one handler that hides the backdrop and scales the banner out.
 * OnSetText sets the message.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UIWarningHandle : MonoBehaviour
{
    public Image imgBlack;
    public Text txtContent;

    public Button btnClose;
    public Button btnOK;
    private float startY;

    private void OnEnable()
    {
        // Stored each time the banner opens so that UIDisableGP can put it back after sliding up.
        startY = this.transform.position.y;

        this.transform.localScale = Vector3.zero;

        txtContent.gameObject.SetActive(true);
        txtContent.DOFade(GameSupportUI.fadeAmount1, 0.5f).SetUpdate(true);

        this.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(()
            => this.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true).OnComplete(()
            =>
            {
                if (UIMapHandle.Instance)
                {
                    // Invoke finds methods by their name string, so renaming UIDisable or
                    // UIDisableGP breaks these calls without a compile error.
                    Invoke("UIDisable", 0.3f);
                }
                else if (UIGamePlayHandle.Instance)
                {
                    Invoke("UIDisableGP", 0.3f);
                }
            }));
    }

    public void UIDisable()
    {
        txtContent.DOFade(GameSupportUI.fadeAmount0, 0.3f).SetUpdate(true);
        this.transform.DOMoveY(0, 0.3f).SetUpdate(true).OnComplete(()
            => this.gameObject.SetActive(false));
    }public void UIDisableGP()
    {
        txtContent.DOFade(GameSupportUI.fadeAmount0, 0.3f).SetUpdate(true);
        this.transform.DOMoveY(startY + 1, 0.3f).SetUpdate(true).OnComplete(()
            =>{ 
            this.gameObject.SetActive(false); 
            // The position resets to startY with z set to 0 after the object is hidden.
            this.transform.position = new Vector3(this.transform.position.x, startY, 0f); 
            });
    }

    // Start is called before the first frame update
    void Start()
    {
        // Either button may be unassigned, so a prefab can have just one.
        if (btnClose != null)
        {
            btnClose.onClick.AddListener(this.OnClickCloseButton);
        }
        if (btnOK != null)
        {
            btnOK.onClick.AddListener(this.OnClickCloseButton);
        }       
    }

    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        this.imgBlack.gameObject.SetActive(false);

        this.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
    }

    public void OnSetText(string content)
    {
        this.txtContent.text = content;
    }
}
