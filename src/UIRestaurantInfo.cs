/*
 * Shows a popup for a restaurant's unlock level, animated with DOTween. OnEnable resets the popup
 * to zero scale with a transparent backdrop, grows it with an OutBack ease, then settles the scale
 * and fades the backdrop in. OnSetData fills the title, image and text for ids 2 to 4. The OK
 * button shrinks the popup and destroys it, while ClosedPopup only deactivates it, so a later
 * enable replays the opening.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIRestaurantInfo : MonoBehaviour
{
    public Image imgBlack;
    public Text txtRestaurant, txtContent;
    public Image imgRestaurant;
    public Button btnOK;

    private void OnEnable()
    {
        // This reset lets every enable start from the same state, even after a close tween left
        // the popup shrunk.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // SetUpdate(true) makes the tweens ignore Time.timeScale, so the popup still animates
        // while the game is paused. The backdrop fade starts only after the first scale tween
        // completes.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per instance, so enabling the popup again adds no duplicate listener.
        btnOK.onClick.AddListener(OnClickOKButton);
    }

    void OnClickOKButton()
    {
        AudioManage.instance.PlayButtonClick();
        // The backdrop is hidden at once rather than faded, before the shrink begins.
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            Destroy(gameObject);
        });
    }

    public void OnSetData(int id)
    {
        // Any id other than 2, 3 or 4 leaves the texts and image as they were.
        switch (id)
        {
            case 2:
                txtRestaurant.text = "BBQ";
                imgRestaurant.sprite = ResoureMapHandle.Instance.spriteBBQ;
                txtContent.text = "Unlock at level 31";
                break;
            case 3:
                txtRestaurant.text = "Seafood";
                imgRestaurant.sprite = ResoureMapHandle.Instance.spriteSeafoodRes;
                txtContent.text = "Unlock at level 71";
                break;
            case 4:
                txtRestaurant.text = "Steak House";
                imgRestaurant.sprite = ResoureMapHandle.Instance.spriteSteakHouse;
                txtContent.text = "Unlock at level 111";
                break;
        }
    }

    public void ClosedPopup()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            // Deactivating keeps the instance, and the next SetActive(true) runs OnEnable again.
            gameObject.SetActive(false);
        });
    }
}
