/*
 * Scales a popup from its current size to full size over 0.2 seconds when enabled, and on any
 * pointer press shrinks it to zero before deactivating it. Estimated time keeps both animations
 * running while the game is paused.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using GameSupport;
public class ClosePopup : MonoBehaviour, IPointerDownHandler
{

   private void OnEnable()
   {
      LeanTween.scale(this.gameObject, Vector3.one, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeOutBack);
   }

    public void OnPointerDown(PointerEventData eventData)
    {
        closePopup();
    }
    public void closePopup()
    {
        LeanTween.scale(this.gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
    }
    public void ClosePopUpBtnClick()
    {
        AudioManage.instance.PlayButtonClick();
        this.gameObject.SetActive(false);
    }
    public void BtnClosePopUpBtnClick()
    {
        AudioManage.instance.PlayButtonClick();
        // Hides the parent instead, for a close button that sits inside the popup.
        this.gameObject.transform.parent.gameObject.SetActive(false);
        Debug.Log("Popup closed!");
    }
}
