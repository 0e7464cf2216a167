/*
 * Runs a shop panel of coin and gem packs. On each enable it sets itself as the static instance,
 * collapses to its short layout, plays the entry animations if the shop flag is set, and fills the
 * price labels. Start fills the amount labels with regular values, and OnSetDataSales overwrites
 * them with sale values. Both then show or hide the extra gem and coin rows by whether each amount
 * is non-zero. MoreIAP switches to the expanded layout and eases the scroll view in. ResetItem and
 * MoreIAP set the same LstItem slots to opposite states, so both must change together.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class IAPCoins : MonoBehaviour
{
    /// <summary>
    /// Entries 0 to 3 are shown or hidden by the amounts of coin packs 7 to 10.
    /// </summary>
    [SerializeField]
    private GameObject[] LstCoins;
    /// <summary>
    /// Entries 0 to 3 are shown or hidden by the amounts of gem packs 7 to 10.
    /// </summary>
    [SerializeField]
    private GameObject[] LstGems;
    private string _Currency;
    /// <summary>
    /// Reassigned in every OnEnable, so it refers to the most recently enabled panel.
    /// </summary>
    public static IAPCoins instance { get; set; }
    /// <summary>
    /// Needs at least 10 labels. Entries 0 to 5 show the six coin pack prices. Entry 6 takes the
    /// second combo pack, entry 7 the first, and entries 8 and 9 the third and fourth.
    /// </summary>
    public Text[] arrayPriceText;
    /// <summary>
    /// Needs at least 14 labels. Entries 0 to 5 hold coin packs 1 to 6. From entry 6 on, gems and
    /// coins alternate: 6 is gems of pack 7, 7 is coins of pack 7, and so on up to 13, which is
    /// coins of pack 10.
    /// </summary>
    public Text[] arrayCoinsText;
    /// <summary>
    /// Needs at least 5 labels, one each for the bonus percentages of coin packs 2 to 6.
    /// </summary>
    public Text[] txtMore;
    /// <summary>
    /// Needs at least 11 entries; only indexes 2, 3, 7, 8, 9 and 10 are toggled.
    /// </summary>
    [SerializeField]
    private GameObject[] LstItem;
    [SerializeField]
    private Transform LstSmallItem;
    [SerializeField]
    private ScrollRect _scroll;
    /// <summary>
    /// Needs at least 8 entries. StartAnim plays 0 to 5, and StartAnimMore plays 0, 1, 6 and 7.
    /// </summary>
    [SerializeField]
    private StartAnimator[] Lstanimator;
    /// <summary>
    /// DOTween.To animates this field through its getter and setter, and the OnUpdate callback
    /// copies it into the scroll view on each step.
    /// </summary>
    private float scrollPos;
    private void OnEnable()
    {
        instance = this;
        ResetItem();
        // The flag is cleared after the animation plays, so re-enabling the panel without setting
        // the flag again does not replay it.
        if(ShopController.Instance.isShowShopDone)
        {
            StartAnim();
            ShopController.Instance.isShowShopDone = false;
        }
        // Prices are read again on every enable, unlike amounts, which Start sets only once.
        RefeshData();
    }
    private void ResetItem()
    {
        // The position is reset before scrolling is turned off, so the collapsed layout always
        // starts at the left edge and cannot be dragged.
        _scroll.horizontalNormalizedPosition = 0;
        _scroll.enabled = false;
        LstItem[2].SetActive(false);
        LstItem[3].SetActive(false);
        LstItem[7].SetActive(true);
        LstItem[8].SetActive(false);
        LstItem[9].SetActive(false);
        LstItem[10].SetActive(false);
        // Returns the small items to the origin, undoing the 505 offset applied by MoreIAP.
        LstSmallItem.localPosition = new Vector3(0, 0, 0);
    }
    public void MoreIAP()
    {
        _scroll.enabled = true;
        // Starting at -0.1 puts the content slightly past its left edge. The tween then eases
        // scrollPos from -0.1 to 0 over 0.4 seconds, giving a short slide-in.
        _scroll.horizontalNormalizedPosition = -0.1f;
        scrollPos = _scroll.horizontalNormalizedPosition;
        DOTween.To(
                            () => scrollPos,
                            x => scrollPos = x,
                            0,
                            0.4f)
            .SetUpdate(true)
            .OnUpdate(() =>
            {
                _scroll.horizontalNormalizedPosition = scrollPos;
            });
        LstItem[2].SetActive(true);
        LstItem[3].SetActive(true);
        LstItem[7].SetActive(false);
        LstItem[8].SetActive(true);
        LstItem[9].SetActive(true);
        LstItem[10].SetActive(true);
        // Moves the small items 505 units right, making room for the items shown above.
        LstSmallItem.localPosition = new Vector3(505, 0, 0);
        StartAnimMore();
    }
    public void StartAnimMore()
    {
        Lstanimator[0].OnPlayAnimMore();
        Lstanimator[1].OnPlayAnimMore();
        Lstanimator[6].OnPlayAnimMore();
        Lstanimator[7].OnPlayAnimMore();
    }
    public void StartAnim()
    {
        Lstanimator[0].OnPlayAnim();
        Lstanimator[1].OnPlayAnim();
        Lstanimator[2].OnPlayAnim();
        Lstanimator[3].OnPlayAnim();
        Lstanimator[4].OnPlayAnim();
        Lstanimator[5].OnPlayAnim();
    }
    public void RefeshData()
    {
        // Each label gets the price text that GameSetting returns for one product ID.
        arrayPriceText[0].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.coinspack1");
        arrayPriceText[1].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.coinspack2");
        arrayPriceText[2].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.coinspack3");
        arrayPriceText[3].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.coinspack4");
        arrayPriceText[4].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.coinspack5");
        arrayPriceText[5].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.coinspack6");
        arrayPriceText[6].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.combopack2");
        arrayPriceText[7].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.combopack1");
        arrayPriceText[8].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.combo3");
        arrayPriceText[9].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.combo4");

    }
    /// <summary>
    /// Start runs once, after the first OnEnable, so regular amounts are written only on first
    /// show. Switching to sale amounts later needs an explicit OnSetDataSales call.
    /// </summary>
    private void Start()
    {
        OnSetData();
    }
    /// <summary>
    /// Leaves arrayCoinsText[0] unchanged, so pack 1 keeps whatever amount was written last.
    /// </summary>
    public void OnSetDataSales()
    {
        arrayCoinsText[1].text = GameSetting.CoinsPack2Sales.ToString();
        arrayCoinsText[2].text = GameSetting.CoinsPack3Sales.ToString();
        arrayCoinsText[3].text = GameSetting.CoinsPack4Sales.ToString();
        arrayCoinsText[4].text = GameSetting.CoinsPack5Sales.ToString();
        arrayCoinsText[5].text = GameSetting.CoinsPack6Sales.ToString();
        arrayCoinsText[6].text = GameSetting.GemsPack7Sales.ToString();
        arrayCoinsText[7].text = GameSetting.CoinsPack7Sales.ToString();
        arrayCoinsText[8].text = GameSetting.GemsPack8Sales.ToString();
        arrayCoinsText[9].text = GameSetting.CoinsPack8Sales.ToString();
        arrayCoinsText[10].text = GameSetting.GemsPack9Sales.ToString();
        arrayCoinsText[11].text = GameSetting.CoinsPack9Sales.ToString();
        arrayCoinsText[12].text = GameSetting.GemsPack10Sales.ToString();
        arrayCoinsText[13].text = GameSetting.CoinsPack10Sales.ToString();

        // The bonus labels use the same SalesOff values as OnSetData. For example, a value of 20
        // shows "Extra +20%".
        txtMore[0].text = "Extra +" + GameSetting.CoinsPack2SalesOff.ToString() + "%";
        txtMore[1].text = "Extra +" + GameSetting.CoinsPack3SalesOff.ToString() + "%";
        txtMore[2].text = "Extra +" + GameSetting.CoinsPack4SalesOff.ToString() + "%";
        txtMore[3].text = "Extra +" + GameSetting.CoinsPack5SalesOff.ToString() + "%";
        txtMore[4].text = "Extra +" + GameSetting.CoinsPack6SalesOff.ToString() + "%";
        CheckDataSale();
    }
    /// <summary>
    /// Writes regular amounts, then CheckData sets row visibility from those same amounts.
    /// </summary>
    public void OnSetData()
    {
        arrayCoinsText[0].text = GameSetting.CoinsPack1.ToString();
        arrayCoinsText[1].text = GameSetting.CoinsPack2.ToString();
        arrayCoinsText[2].text = GameSetting.CoinsPack3.ToString();
        arrayCoinsText[3].text = GameSetting.CoinsPack4.ToString();
        arrayCoinsText[4].text = GameSetting.CoinsPack5.ToString();
        arrayCoinsText[5].text = GameSetting.CoinsPack6.ToString();
        arrayCoinsText[6].text = GameSetting.GemsPack7.ToString();
        arrayCoinsText[7].text = GameSetting.CoinsPack7.ToString();
        arrayCoinsText[8].text = GameSetting.GemsPack8.ToString();
        arrayCoinsText[9].text = GameSetting.CoinsPack8.ToString();
        arrayCoinsText[10].text = GameSetting.GemsPack9.ToString();
        arrayCoinsText[11].text = GameSetting.CoinsPack9.ToString();
        arrayCoinsText[12].text = GameSetting.GemsPack10.ToString();
        arrayCoinsText[13].text = GameSetting.CoinsPack10.ToString();

        txtMore[0].text = "Extra +" + GameSetting.CoinsPack2SalesOff.ToString() + "%";
        txtMore[1].text = "Extra +" + GameSetting.CoinsPack3SalesOff.ToString() + "%";
        txtMore[2].text = "Extra +" + GameSetting.CoinsPack4SalesOff.ToString() + "%";
        txtMore[3].text = "Extra +" + GameSetting.CoinsPack5SalesOff.ToString() + "%";
        txtMore[4].text = "Extra +" + GameSetting.CoinsPack6SalesOff.ToString() + "%";
        CheckData();
    }
    /// <summary>
    /// Each gem or coin row for packs 7 to 10 is visible only when its regular amount is non-zero.
    /// For example, GemsPack8 equal to 0 hides LstGems[1].
    /// </summary>
    void CheckData()
    {
        if(GameSetting.GemsPack7 !=0)
        {
            LstGems[0].SetActive(true);  
        }  
        else
        {
            LstGems[0].SetActive(false);
        }  

        if(GameSetting.GemsPack8 !=0)
        {
            LstGems[1].SetActive(true);  
        }  
        else
        {
            LstGems[1].SetActive(false);
        }

        if(GameSetting.GemsPack9 !=0)
        {
            LstGems[2].SetActive(true);  
        }  
        else
        {
            LstGems[2].SetActive(false);
        }

        if(GameSetting.GemsPack10 !=0)
        {
            LstGems[3].SetActive(true);  
        }  
        else
        {
            LstGems[3].SetActive(false);
        }

        if(GameSetting.CoinsPack7 !=0)
        {
            LstCoins[0].SetActive(true);  
        }  
        else
        {
            LstCoins[0].SetActive(false);
        }

        if(GameSetting.CoinsPack8 !=0)
        {
            LstCoins[1].SetActive(true);  
        }  
        else
        {
            LstCoins[1].SetActive(false);
        }

        if(GameSetting.CoinsPack9 !=0)
        {
            LstCoins[2].SetActive(true);  
        }  
        else
        {
            LstCoins[2].SetActive(false);
        }

        if(GameSetting.CoinsPack10 !=0)
        {
            LstCoins[3].SetActive(true);  
        }  
        else
        {
            LstCoins[3].SetActive(false);
        }
    }
    /// <summary>
    /// Applies the same non-zero rule using the sale amounts. Whichever of CheckData or
    /// CheckDataSale ran last decides which rows are showing.
    /// </summary>
    void CheckDataSale()
    {
        if(GameSetting.GemsPack7Sales !=0)
        {
            LstGems[0].SetActive(true);  
        }  
        else
        {
            LstGems[0].SetActive(false);
        }  

        if(GameSetting.GemsPack8Sales !=0)
        {
            LstGems[1].SetActive(true);  
        }  
        else
        {
            LstGems[1].SetActive(false);
        }

        if(GameSetting.GemsPack9Sales !=0)
        {
            LstGems[2].SetActive(true);  
        }  
        else
        {
            LstGems[2].SetActive(false);
        }

        if(GameSetting.GemsPack10Sales !=0)
        {
            LstGems[3].SetActive(true);  
        }  
        else
        {
            LstGems[3].SetActive(false);
        }

        if(GameSetting.CoinsPack7Sales !=0)
        {
            LstCoins[0].SetActive(true);  
        }  
        else
        {
            LstCoins[0].SetActive(false);
        }

        if(GameSetting.CoinsPack8Sales !=0)
        {
            LstCoins[1].SetActive(true);  
        }  
        else
        {
            LstCoins[1].SetActive(false);
        }

        if(GameSetting.CoinsPack9Sales !=0)
        {
            LstCoins[2].SetActive(true);  
        }  
        else
        {
            LstCoins[2].SetActive(false);
        }

        if(GameSetting.CoinsPack10Sales !=0)
        {
            LstCoins[3].SetActive(true);  
        }  
        else
        {
            LstCoins[3].SetActive(false);
        }
    }
    /// <summary>
    /// Only visibility changes here; the label text is set by OnSetData or OnSetDataSales.
    /// </summary>
    public void OnSetActiveTextMore()
    {
        for(int i=0;i<txtMore.Length;i++)
        {
            txtMore[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Hides every bonus label, whatever their count, without clearing their text.
    /// </summary>
    public void OnDisableTextMore()
    {
        for(int i=0;i<txtMore.Length;i++)
        {
            txtMore[i].gameObject.SetActive(false);
        }
    }
}
