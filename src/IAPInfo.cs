/*
 * Fills currency and price labels each time this object is enabled, but only once an IAPControler
 * instance exists. Price labels take the entry with the same index from
 * GameSetting.localPriceArray, and unassigned label slots are skipped.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class IAPInfo : MonoBehaviour
{
    public Text[] arrayCurrencyText;
    public Text[] arrayPriceText;
    [SerializeField]
    private Text[] numReward;
    public Text priceStarterPack;
    public GameObject buttonBuyLife;
    public GameObject loadingObject;
    public GameObject popupErorrIAP;
    public GameObject loadingWaitIapInit;
    public static bool isBuyIAP = false;
    public static IAPInfo intance;
    void Start()
    {
        intance = this;
        // This turns off multi-touch for the whole app, not just for this panel.
        Input.multiTouchEnabled = false;
    }
    public void OnEnable()
    {

        intance = this;
        if (IAPControler.instance)
        {

            for (int i = 0; i < arrayCurrencyText.Length; i++)
            {
                if (arrayCurrencyText[i])
                {
                    arrayCurrencyText[i].text = GameSetting.IAP_Currency;
                }

            }
            for (int i = 0; i < arrayPriceText.Length; i++)
            {
                if (arrayPriceText[i])
                {
                    // GameSetting.localPriceArray must have at least as many entries as
                    // arrayPriceText has, because each label reads the entry at its own index.
                    arrayPriceText[i].text = GameSetting.localPriceArray[i];

                    OnSetBestFit(arrayPriceText[i]);
                }

            }
           
        }

    }
    void OnSetBestFit(Text txtToSet)
    {
        // Best fit is turned off for "$" and "€" and turned on for every other currency, so longer
        // price strings can shrink to fit.
        if (GameSetting.IAP_Currency.Equals("$") ||GameSetting.IAP_Currency.Equals("€"))
        {
            txtToSet.resizeTextForBestFit = false;
        }
        else
        {
            txtToSet.resizeTextForBestFit = true;
        }
    }

    
}
