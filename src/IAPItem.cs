/*
 * Maps the IAPType set on a button to a store product ID and asks IAPControler.instance to buy
 * that product when the button is clicked. Each item writes itself into the static intance when
 * enabled, so intance points to the item enabled most recently. An IAPType that has no case here
 * does nothing on click.
 */
using UnityEngine;

public class IAPItem : MonoBehaviour
{
    /// <summary>
    /// Set per button in the inspector, and it alone decides which product ButtonClick requests.
    /// </summary>
    public IAPType iapType;
    public static IAPItem intance;
    private void OnEnable()
    {
        intance = this;
    }

    public void ButtonClick()
    {
        // The ID strings must match the store's product IDs character for character. The fifth and
        // sixth gem packs use the segment without the s, just as IAPGems.RefeshData does, so a
        // change here has to be matched there.
        switch (iapType)
        {

            case IAPType.IAP_10_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.gemspack1");
                break;           
            case IAPType.IAP_35_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.gemspack2");
                break;
            case IAPType.IAP_125_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.gemspack3");
                break;
            case IAPType.IAP_300_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.gemspack4");
                break;
            case IAPType.IAP_1000_GEMS:
                // This ID differs from packs 1 to 4 by the missing s, so it can't be built from
                // the same pattern as those packs.
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.gempack5");
                break;
            case IAPType.IAP_2500_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.gempack6");
                break;

            case IAPType.IAP_2500_COINS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.coinspack1");
                break;
            case IAPType.IAP_5000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.coinspack2");
                break;
            case IAPType.IAP_15000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.coinspack3");
                break;
            case IAPType.IAP_30000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.coinspack4");
                break;
            case IAPType.IAP_50000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.coinspack5");
                break;
            case IAPType.IAP_100000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.coinspack6");
                break;
            // The regular starter pack and its sale version are separate products, each with its
            // own IAPType.
            case IAPType.IAP_STARTERPARK:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.starterpack");
                break;
            // IAP_BONUS buys combopack2 while IAP_CHEF_COMBO_PACK buys combopack1, matching price
            // label indices 6 and 7 in IAPGems.
            case IAPType.IAP_BONUS:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.combopack2");
                break;
            case IAPType.IAP_STARTERPARK_SALESOFF:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.starterpacksale");
                break;
            case IAPType.IAP_CHEF_COMBO_PACK:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.combopack1");
                break;
            case IAPType.IAP_Sous_Chef_Pack:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.combo3");
                break;
            case IAPType.IAP_Apprentice_Pack:
                IAPControler.instance.BuyProductID("com.belronex.tastykitchen.combo4");
                break;
        }
    }
}
