/*
 * Shows one of four states on a booster slot by switching the child images of a ModelBooster on or
 * off: locked, in use (check mark), buy (plus badge), or unused with a stored count. The three
 * fields hold the slot for each booster type, and each display method takes whichever slot it
 * should update.
 */
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UIBoostHandle : MonoBehaviour
{
    public ModelBooster modelItemNoFire;
    public ModelBooster modelItemTimer;
    public ModelBooster modelItemPrice;

    public Sprite spriteCheck;

    void Start()
    {

    }

    void OnEnable()
    {
    }

    private void onClickUseNoFireItem()
    {
    }

    private void onClickTimerItem()
    {
    }

    private void onClickPriceItem()
    {
    }

    /// <summary>
    /// Locked state hides the icon, the quantity badge and the use image; imgCheck is not touched,
    /// so it stays as it was.
    /// </summary>
    private void OnShowLockItem(ModelBooster modelBooster)
    {
        modelBooster.imgLock.gameObject.SetActive(true);
        modelBooster.imgIcon.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(false);
        modelBooster.imgUse.gameObject.SetActive(false);
    }

    private void OnShowUseItem(ModelBooster modelBooster)
    {
        modelBooster.imgCheck.gameObject.SetActive(true);
        modelBooster.imgUse.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(false);
        modelBooster.imgLock.gameObject.SetActive(false);
    }

    /// <summary>
    /// Buy state shows the quantity badge with the plus image but hides the number text, so the
    /// badge shows a plus instead of a count; imgLock keeps its state.
    /// </summary>
    private void OnShowBuyItem(ModelBooster modelBooster)
    {
        modelBooster.imgUse.gameObject.SetActive(false);
        modelBooster.imgCheck.gameObject.SetActive(false);
        modelBooster.txtQuantity.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(true);
        modelBooster.imgPlus.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reads the count for the given type from PlayerPrefsX under its own key; a type outside the
    /// three cases leaves the text unchanged.
    /// </summary>
    private void OnShowUnUseItem(ModelBooster modelBooster, BOOST_TYPE type)
    {
        modelBooster.imgCheck.gameObject.SetActive(false);
        modelBooster.imgUse.gameObject.SetActive(false);
        modelBooster.imgLock.gameObject.SetActive(false);
        modelBooster.imgQuanity.gameObject.SetActive(true);

        switch (type)
        {
            case BOOST_TYPE.NOFIRE:
                {
                    // Concatenating with "" turns the stored int into the label string.
                    modelBooster.txtQuantity.text = "" + PlayerPrefsX.GetInt("BossterNofire");
                    break;
                }
            case BOOST_TYPE.TIMER:
                {
                    modelBooster.txtQuantity.text = "" + PlayerPrefsX.GetInt("BossterTimer");
                    break;
                }
            case BOOST_TYPE.PRICE:
                {
                    modelBooster.txtQuantity.text = "" + PlayerPrefsX.GetInt("BossterPrice");
                    break;
                }
        }
    }
}
