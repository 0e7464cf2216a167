/*
 * Runs a shop panel that lists gem, coin and combo packs. Each time the panel is enabled, it
 * collapses to its short layout, plays the entry animations if ShopController has flagged the shop
 * as shown, and fills the price labels from the store once the store controller exists. Start
 * fills the amount labels with GameSetting's regular values, and OnSetDataSales can swap in the
 * sale values; each path then hides the extra gem and coin entries whose amount is zero. MoreIAP
 * expands the layout, slides the scroll view in and plays a second set of animations.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class IAPGems : MonoBehaviour
{
    /// <summary>
    /// Coin entries for packs 7 to 10 at indices 0 to 3, each shown only while its coin amount is
    /// non-zero.
    /// </summary>
    [SerializeField] private GameObject[] LstCoins;
    /// <summary>
    /// Gem entries for packs 7 to 10 at indices 0 to 3, toggled by the same non-zero rule as the
    /// coin entries.
    /// </summary>
    [SerializeField] private GameObject[] LstGems;
    private string _Currency;
    /// <summary>
    /// Needs at least ten labels, because RefeshData writes indices 0 to 9 in the fixed product
    /// order used there.
    /// </summary>
    public Text[] arrayPriceText;
    /// <summary>
    /// Needs at least fourteen labels: indices 0 to 6 hold gem packs 1 to 7, and from index 7 on
    /// the labels alternate coins and gems, so 7 is coin pack 7, 8 is gem pack 8, 9 is coin pack 8,
    /// and so on up to 13.
    /// </summary>
    public Text[] arrayGemtext;
    /// <summary>
    /// Five "Extra +N%" labels for gem packs 2 to 6, in that order.
    /// </summary>
    public Text[] txtMore;
    /// <summary>
    /// Indices 2, 3, 7, 8, 9 and 10 are toggled, and ResetItem and MoreIAP set each of them to
    /// opposite states, so the array needs at least eleven entries.
    /// </summary>
    [SerializeField] private GameObject[] LstItem;
    /// <summary>
    /// Its x position is 0 in the collapsed layout and 505 in the expanded one.
    /// </summary>
    [SerializeField] private Transform LstSmallItem;
    [SerializeField] private ScrollRect _scroll;
    /// <summary>
    /// Indices 0 to 5 play in StartAnim and 0, 1, 6 and 7 play in StartAnimMore, so the array needs
    /// at least eight entries.
    /// </summary>
    [SerializeField] StartAnimator[] Lstanimator;
   
    /// <summary>
    /// Backing value for the MoreIAP tween, which writes it back to the scroll view on every
    /// update.
    /// </summary>
    float scrollPos;

    public static IAPGems instance { get; set; }

    #region Unity methods        
    void Awake()
    {
    }

    void OnEnable()
    {
        // ResetItem runs before anything else so the panel always reopens collapsed. The flag is
        // cleared after StartAnim, so the entry animation plays once each time the flag is set.
        instance = this;
        ResetItem();
        if(ShopController.Instance.isShowShopDone == true)
        {
            StartAnim();
            ShopController.Instance.isShowShopDone = false;
        }
        RefeshData();
    }
    void ResetItem()
    {
        // The scroll is rewound and then disabled, so the collapsed layout can't be dragged.
        _scroll.horizontalNormalizedPosition = 0;
        _scroll.enabled = false;
        LstItem[2].SetActive(false);
        LstItem[3].SetActive(false);
        LstItem[7].SetActive(true);
        LstItem[8].SetActive(false);
        LstItem[9].SetActive(false);
        LstItem[10].SetActive(false);
        LstSmallItem.localPosition = new Vector3(0, 0, 0);
    }
    public void MoreIAP()
    {
        _scroll.enabled = true;
        // Starting at -0.1 puts the content just before its left edge. The tween moves scrollPos
        // from -0.1 to 0 over 0.4 seconds, and OnUpdate copies each value to the scroll view,
        // which gives a short slide-in. SetUpdate(true) runs it on unscaled time, so it still
        // plays while Time.timeScale is 0.
        _scroll.horizontalNormalizedPosition = -0.1f;
        scrollPos = _scroll.horizontalNormalizedPosition;
        DOTween.To(() => scrollPos, x => scrollPos = x, 0, 0.4f).SetUpdate(true).OnUpdate( () => {
            _scroll.horizontalNormalizedPosition = scrollPos; } );
        LstItem[2].SetActive(true);
        LstItem[3].SetActive(true);
        LstItem[7].SetActive(false);
        LstItem[8].SetActive(true);
        LstItem[9].SetActive(true);
        LstItem[10].SetActive(true);
        // The small items shift 505 units to the right, the opposite of the zero position that
        // ResetItem sets.
        LstSmallItem.localPosition = new Vector3(505, 0, 0);
        StartAnimMore();
    }
    
    public void RefeshData()
    {
        // Prices are read only after the store controller exists; otherwise every label keeps its
        // earlier text.
        if (IAPControler.m_StoreController != null)
        {
            arrayPriceText[0].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.gemspack1".ToString());
            arrayPriceText[1].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.gemspack2".ToString());
            arrayPriceText[2].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.gemspack3".ToString());
            arrayPriceText[3].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.gemspack4".ToString());
            arrayPriceText[4].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.gempack5".ToString());
            arrayPriceText[5].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.gempack6".ToString());
            // Index 6 reads combopack2 and index 7 reads combopack1, so the labels here don't
            // follow the pack numbers.
            arrayPriceText[6].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.combopack2".ToString());
            arrayPriceText[7].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.combopack1".ToString());
            arrayPriceText[8].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.combo3".ToString());
            arrayPriceText[9].text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.combo4".ToString());
        }
    }

    /// <summary>
    /// Amount labels are filled only once here with the regular values, while prices are refreshed
    /// on every enable.
    /// </summary>
    void Start()
    {
        OnSetData();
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

    private void Update()
    {
        // Pressing Space replays the entry animations at any time while this component is active.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            StartAnim();
        }
    }
    public void OnSetDataSales()
    {
        // Index 0 is not written here, so pack 1 keeps whatever amount was set before, such as the
        // regular value from OnSetData.
        arrayGemtext[1].text = GameSetting.GemsPack2Sales.ToString();
        arrayGemtext[2].text = GameSetting.GemsPack3Sales.ToString();
        arrayGemtext[3].text = GameSetting.GemsPack4Sales.ToString();
        arrayGemtext[4].text = GameSetting.GemsPack5Sales.ToString();
        arrayGemtext[5].text = GameSetting.GemsPack6Sales.ToString();
        arrayGemtext[6].text = GameSetting.GemsPack7Sales.ToString();
        arrayGemtext[7].text = GameSetting.CoinsPack7Sales.ToString();
        arrayGemtext[8].text = GameSetting.GemsPack8Sales.ToString();
        arrayGemtext[9].text = GameSetting.CoinsPack8Sales.ToString();
        arrayGemtext[10].text = GameSetting.GemsPack9Sales.ToString();
        arrayGemtext[11].text = GameSetting.CoinsPack9Sales.ToString();
        arrayGemtext[12].text = GameSetting.GemsPack10Sales.ToString();
        arrayGemtext[13].text = GameSetting.CoinsPack10Sales.ToString();

        // The extra-percent labels read the same SalesOff values as OnSetData, so switching
        // between regular and sale data doesn't change them.
        txtMore[0].text = "Extra +" + GameSetting.GemsPack2SalesOff.ToString() + "%";
        txtMore[1].text = "Extra +" + GameSetting.GemsPack3SalesOff.ToString() + "%";
        txtMore[2].text = "Extra +" + GameSetting.GemsPack4SalesOff.ToString() + "%";
        txtMore[3].text = "Extra +" + GameSetting.GemsPack5SalesOff.ToString() + "%";
        txtMore[4].text = "Extra +" + GameSetting.GemsPack6SalesOff.ToString() + "%";
        CheckDataSale();
    }
    public void OnSetData()
    {
        arrayGemtext[0].text = GameSetting.GemsPack1.ToString();
        arrayGemtext[1].text = GameSetting.GemsPack2.ToString();
        arrayGemtext[2].text = GameSetting.GemsPack3.ToString();
        arrayGemtext[3].text = GameSetting.GemsPack4.ToString();
        arrayGemtext[4].text = GameSetting.GemsPack5.ToString();
        arrayGemtext[5].text = GameSetting.GemsPack6.ToString();
        arrayGemtext[6].text = GameSetting.GemsPack7.ToString();
        arrayGemtext[7].text = GameSetting.CoinsPack7.ToString();
        arrayGemtext[8].text = GameSetting.GemsPack8.ToString();
        arrayGemtext[9].text = GameSetting.CoinsPack8.ToString();
        arrayGemtext[10].text = GameSetting.GemsPack9.ToString();
        arrayGemtext[11].text = GameSetting.CoinsPack9.ToString();
        arrayGemtext[12].text = GameSetting.GemsPack10.ToString();
        arrayGemtext[13].text = GameSetting.CoinsPack10.ToString();

        txtMore[0].text = "Extra +" + GameSetting.GemsPack2SalesOff.ToString() + "%";
        txtMore[1].text = "Extra +" + GameSetting.GemsPack3SalesOff.ToString() + "%";
        txtMore[2].text = "Extra +" + GameSetting.GemsPack4SalesOff.ToString() + "%";
        txtMore[3].text = "Extra +" + GameSetting.GemsPack5SalesOff.ToString() + "%";
        txtMore[4].text = "Extra +" + GameSetting.GemsPack6SalesOff.ToString() + "%";
        CheckData();
    }
    /// <summary>
    /// Each gem or coin entry is shown only if its amount is non-zero, and gems and coins for the
    /// same pack are checked separately. For example, if GemsPack9 is 0 and CoinsPack9 is 500,
    /// LstGems[2] is hidden while LstCoins[2] is shown.
    /// </summary>
    void CheckData()
    {
        if (GameSetting.GemsPack7 != 0)
        {
            LstGems[0].SetActive(true);
        }
        else
        {
            LstGems[0].SetActive(false);
        }
        if (GameSetting.GemsPack8 != 0)
        {
            LstGems[1].SetActive(true);
        }
        else
        {
            LstGems[1].SetActive(false);
        }
        if (GameSetting.GemsPack9 != 0)
        {
            LstGems[2].SetActive(true);
        }
        else
        {
            LstGems[2].SetActive(false);
        }
        if (GameSetting.GemsPack10 != 0)
        {
            LstGems[3].SetActive(true);
        }
        else
        {
            LstGems[3].SetActive(false);
        }
        if (GameSetting.CoinsPack7 != 0)
        {
            LstCoins[0].SetActive(true);
        }
        else
        {
            LstCoins[0].SetActive(false);
        }
        if (GameSetting.CoinsPack8 != 0)
        {
            LstCoins[1].SetActive(true);
        }
        else
        {
            LstCoins[1].SetActive(false);
        }
        if (GameSetting.CoinsPack9 != 0)
        {
            LstCoins[2].SetActive(true);
        }
        else
        {
            LstCoins[2].SetActive(false);
        }
        if (GameSetting.CoinsPack10 != 0)
        {
            LstCoins[3].SetActive(true);
        }
        else
        {
            LstCoins[3].SetActive(false);
        }
    }
    /// <summary>
    /// Uses the same rule as CheckData but with the sale amounts, so whichever of OnSetData and
    /// OnSetDataSales ran last decides which entries are visible.
    /// </summary>
    void CheckDataSale()
    {
        if (GameSetting.GemsPack7Sales != 0)
        {
            LstGems[0].SetActive(true);
        }
        else
        {
            LstGems[0].SetActive(false);
        }
        if (GameSetting.GemsPack8Sales != 0)
        {
            LstGems[1].SetActive(true);
        }
        else
        {
            LstGems[1].SetActive(false);
        }
        if (GameSetting.GemsPack9Sales != 0)
        {
            LstGems[2].SetActive(true);
        }
        else
        {
            LstGems[2].SetActive(false);
        }
        if (GameSetting.GemsPack10Sales != 0)
        {
            LstGems[3].SetActive(true);
        }
        else
        {
            LstGems[3].SetActive(false);
        }
        if (GameSetting.CoinsPack7Sales != 0)
        {
            LstCoins[0].SetActive(true);
        }
        else
        {
            LstCoins[0].SetActive(false);
        }
        if (GameSetting.CoinsPack8Sales != 0)
        {
            LstCoins[1].SetActive(true);
        }
        else
        {
            LstCoins[1].SetActive(false);
        }
        if (GameSetting.CoinsPack9Sales != 0)
        {
            LstCoins[2].SetActive(true);
        }
        else
        {
            LstCoins[2].SetActive(false);
        }
        if (GameSetting.CoinsPack10Sales != 0)
        {
            LstCoins[3].SetActive(true);
        }
        else
        {
            LstCoins[3].SetActive(false);
        }
    }

    #endregion
    /// <summary>
    /// Shows every extra-percent label, whatever its value.
    /// </summary>
    public void OnSetActiveTextMore()
    {
        for(int i=0;i< txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Hides every extra-percent label without changing its text.
    /// </summary>
    public void OnDisableTextMore()
    {
        for(int i=0;i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(false);
        }
    }
   
}
