/*
 * Drives an upgrade detail panel for one item of the current restaurant. It shows the item as
 * locked or unlocked, with its current and next stat values, prices and level progress. When the
 * button is pressed it charges coins and gems, writes the new stat and level into Common,
 * GameSetting and UserDataUtils, and redraws the panel. ShowUnlockItem must run first, because it
 * caches the item id, stat values and prices in fields that OnClickUpgradeButton and the
 * per-restaurant Upgrade methods later read. GameSetting.IDRestaurant, 1 to 4, picks the branch in
 * every switch for sprites, names and purchases. After a purchase, two coroutines notify every
 * live restaurant upgrade screen; when funds are short, the shop opens instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using DG.Tweening;
using UnityEngine.UI;

public class InfoUpgrade : MonoBehaviour {
    private SqliteCommand _cmd;
    private SqliteCommand _cmd1;
    private SqliteDataReader _reader;
    private SqliteDataReader _reader1;
    /// <summary>
    /// Set to this panel in OnEnable and never cleared in the shown code, so it refers to whichever
    /// instance was enabled most recently.
    /// </summary>
    public static InfoUpgrade Instance
    {
        get;
        set;
    }

    [SerializeField]
	private GameObject ObjInfo1, ObjInfo2, ObjLock, ObjUnlock, ObjOption2, ObjCoins, ObjGems, btnUpgrade, ObjPrice,ObjBest;
    [SerializeField]
	private Text txtName, txtLock, txtCur1, txtUp1, txtCur2, txtUp2, txtCoins, txtGems, txtTitle1, txtTitle2, txtMax1, txtMax2;
    [SerializeField]
	private Image imgType1, imgType2, imgItem, imgProgress1, imgProgress2,imgObj1,imgObj2;
    /// <summary>
    /// Stat-type icons picked by SetTypeUp with indices 0 to 2, so this array needs at least three
    /// entries.
    /// </summary>
    [SerializeField]
    private Sprite[] LstSprType;
    /// <summary>
    /// Next-upgrade prices cached by ShowUnlockItem. OnCheckUpgradePrice compares balances against
    /// them, AddCoinsGem deducts them and OnShowPopupIAP picks the shop tab from them. A price of
    /// zero or less hides that currency's badge and never blocks the check.
    /// </summary>
    private int coinsPrice, gemsPrice;
    /// <summary>
    /// Cur1/Up1 and Cur2/Up2 hold the current and next values of the first and second stat rows;
    /// Cur2 of zero means the item has only one row. IDItem is 1-based and is used as index
    /// IDItem-1 in the screens' LstItemHandle lists. Zero means no unlocked item has been shown
    /// since OnEnable, which makes OnClickUpgradeButton return early.
    /// </summary>
    private int Up1, Up2, Cur1, Cur2,IDItem;
    /// <summary>
    /// Switched on at the start of OnClickUpgradeButton. It is switched off either at the end of
    /// the success tween in OnPlayEffect or at once in OnShowPopupIAP.
    /// </summary>
    public GameObject Blen;
    /// <summary>
    /// Resets the panel to a blank state each time it is enabled. IDItem 0 disables upgrading until
    /// ShowUnlockItem runs, and the name, best badge and both lock views are hidden so no item from
    /// an earlier opening stays visible.
    /// </summary>
    private void OnEnable()
    {
        Instance = this;
        IDItem = 0;
        ObjBest.SetActive(false);
        ObjUnlock.SetActive(false);
        ObjLock.SetActive(false);
        txtName.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the locked view: the item's name plus the translation of key Up5, a space and the
    /// level number. For example, levelUnlock 7 gives that text followed by " 7". IDItem, the
    /// prices and the stat fields are not changed here.
    /// </summary>
    public void ShowLockItem(int id,int levelUnlock)
    {
        ObjUnlock.SetActive(false);
        ObjLock.SetActive(true);
        ObjBest.SetActive(false);
        OnSetItemName(id);
        txtLock.text = I2.Loc.LocalizationManager.GetTranslation("Up5") + " " + levelUnlock;
    }
    /// <summary>
    /// Stores the id, stat values and prices in the fields that the purchase path reads, then lays
    /// out the unlocked view. index is the item's upgrade level as SetProgress reads it, with 3
    /// meaning maxed. _typeOp1 and _typeOp2 choose icons through SetTypeUp, and a _cur2 of zero
    /// drops the second stat row.
    /// </summary>
    public void ShowUnlockItem(int index,int id,int _cur1, int _up1, int _cur2, int _up2, int _coins, int _gems, string _title1,string _title2,int _typeOp1,int _typeOp2)
    {
        // Clears Cur2 so that a single-stat item leaves it at zero. OnUpdateProgress tests Cur2 !=
        // 0 to decide whether to draw the second row, so a value left over from an earlier
        // two-stat item would otherwise bring that row back.
        Cur1 = Cur2 = 0;
        ObjUnlock.SetActive(true);
        ObjLock.SetActive(false);
        imgType1.gameObject.SetActive(true);
        IDItem = id;
        Cur1 = _cur1;
        Up1 = _up1;
        coinsPrice = _coins;
        gemsPrice = _gems;
        OnSetItemName(id);
        txtTitle1.text = _title1;
        SetTypeUp(_typeOp1, imgType1);
        // Stat values are shown as plain integer text with no unit or formatting.
        txtCur1.text = "" + Cur1;
        txtUp1.text = ""+Up1;
        txtCoins.text = coinsPrice.ToString();
        txtGems.text = gemsPrice.ToString();
        // Both price badges are turned on, and each is then hidden if its price is zero or less.
        // For example, coins 200 and gems 0 leaves only the coin badge visible.
        ObjCoins.SetActive (true);
		ObjGems.SetActive (true);
        if (gemsPrice <= 0)
            ObjGems.SetActive(false);
        if (coinsPrice <= 0)
            ObjCoins.SetActive(false);
        // The first bar is set from the same level index as the second, so both rows always show
        // equal progress.
        SetProgress(index, imgProgress1);
        // A _cur2 of zero marks a single-stat item: the second row is hidden and Cur2 stays zero
        // from the reset above.
        if (_cur2 != 0)
        {
            Cur2 = _cur2;
            Up2 = _up2;
            imgType2.gameObject.SetActive(true);
            ObjOption2.SetActive(true);
            txtTitle2.text = _title2;
            SetTypeUp(_typeOp2, imgType2);
            // For ids 2 and 3 at level index 1, the second row shows the fixed pair 1 and 2
            // instead of _cur2/_up2. Cur2 and Up2 still take the passed values, and
            // ShowUpgradeFull and OnUpdateProgress use those later.
            if(id==2 || id == 3)
            {
                if(index==1)
                {
                    // Only the displayed texts are fixed here; the fields assigned above are left
                    // as passed.
                    txtCur2.text = "1";
                    txtUp2.text = "2";
                }
                else
                {
                    Cur2 = _cur2;
                    Up2 = _up2;
                    txtCur2.text = "" + Cur2;
                    txtUp2.text = "" + Up2;
                }    
            }    
            else
            {
                Cur2 = _cur2;
                Up2 = _up2;
                txtCur2.text = "" + Cur2;
                txtUp2.text = "" + Up2;
            }    
            // Same level index as the first bar, so both rows fill together.
            SetProgress(index, imgProgress2);
        }
        else
        {
            ObjOption2.SetActive(false);
        }    
        // Loads the picture from IDItem and the live level counter in GameSetting, not from the
        // index argument. The two agree only if the caller passes that same counter.
        OnSetItemData(IDItem);
        // Index 3 is the maxed state: ShowUpgradeFull hides the button and price and shows Up1/Up2
        // as final values. Any other index turns back on everything a previously shown maxed item
        // may have hidden.
        if (index == 3)
        {
            ShowUpgradeFull();
        }
        else
        {
            txtMax1.gameObject.SetActive(false);
            txtMax2.gameObject.SetActive(false);
            btnUpgrade.SetActive(true);
            ObjPrice.SetActive(true);
            ObjInfo1.SetActive(true);
            ObjInfo2.SetActive(true);
            ObjBest.SetActive(false);
        }    
    }
    /// <summary>
    /// Switches to the maxed layout. Both bars are filled, the upgrade button, price and type icons
    /// are hidden, the info rows give way to the max labels, and the best badge is shown. The max
    /// labels print Up1 and Up2, the values stored by the last ShowUnlockItem call.
    /// </summary>
    public void ShowUpgradeFull()
    {
        ObjBest.SetActive (true);
        ObjInfo1.SetActive(false);
        ObjInfo2.SetActive(false);
        txtMax1.gameObject.SetActive(true);
        txtMax1.text = "" + Up1;
        txtMax2.gameObject.SetActive(true);
        txtMax2.text = "" + Up2;
        imgProgress1.fillAmount = 1;
        imgProgress2.fillAmount = 1;
        btnUpgrade.SetActive(false);
        ObjPrice.SetActive(false);
        imgType1.gameObject.SetActive(false);
        imgType2.gameObject.SetActive(false);
    }   
    /// <summary>
    /// Redraws the panel after a paid upgrade; index is the item's level counter after the
    /// increment. It re-renders the cached Cur/Up values and prices, which the purchase path does
    /// not change, so new numbers appear only when ShowUnlockItem is called again. It then starts
    /// the two delayed coroutines that notify the restaurant screens.
    /// </summary>
    public void OnUpdateProgress(int index)
    {
        // At level 3 or more the maxed layout is applied first. The statements below still run
        // afterwards, so for controls that both touch, such as imgType1, the later line sets the
        // final state.
        if (index >= 3)
            ShowUpgradeFull();
        txtCur1.text = "" + Cur1;
		txtUp1.text = "" + Up1;
        txtCoins.text = coinsPrice.ToString();
        txtGems.text = gemsPrice.ToString();
        SetProgress(index, imgProgress1);
        imgType1.gameObject.SetActive(true);
        // Cur2 stays from the last ShowUnlockItem call, so this repeats that call's choice between
        // one and two stat rows.
        if (Cur2 != 0)
        {
            imgType2.gameObject.SetActive(true);
            ObjOption2.SetActive(true);
            // Unlike ShowUnlockItem, this test ignores the id: any two-stat item whose new level
            // is 2 shows the fixed pair 1 and 2.
            if(index==2)
            {
                txtCur2.text = "1";
                txtUp2.text = "2";
            }    
                
            else
            {
                txtCur2.text = "" + Cur2;
                txtUp2.text = "" + Up2;
            }
            SetProgress(index, imgProgress2);
        }
        else
        {
            ObjOption2.SetActive(false);
        }
        // UpdateItem fires after 1.5 s and PlayRecommend after 2.5 s, so a list entry's own
        // success handling always runs before its spine effect is hidden and recommendations are
        // rechecked. Both coroutines read IDItem when they fire, not when they are started.
        StartCoroutine(UpdateItem());
        StartCoroutine(PlayRecommend());
    }
    /// <summary>
    /// After the delay, calls OnUpgradeSuccess on entry IDItem-1 of every upgrade screen whose
    /// static Instance is non-null; for example, IDItem 4 reaches LstItemHandle[3]. The tests are
    /// separate ifs, not an else chain, so every screen that is live gets the call.
    /// </summary>
    IEnumerator UpdateItem()
    {
        yield return new WaitForSeconds(1.5f);
        if (UIUpgradeHandle.Instance != null)
            UIUpgradeHandle.Instance.LstItemHandle[IDItem - 1].OnUpgradeSuccess(IDItem);
        if (UIUpgradeBBQ.Instance != null)
            UIUpgradeBBQ.Instance.LstItemHandle[IDItem - 1].OnUpgradeSuccess(IDItem);
        if (UIUpgradeSeafood.Instance != null)
            UIUpgradeSeafood.Instance.LstItemHandle[IDItem - 1].OnUpgradeSuccess(IDItem);
        if (UIUpgradeSteakHouse.Instance != null)
            UIUpgradeSteakHouse.Instance.LstItemHandle[IDItem - 1].OnUpgradeSuccess(IDItem);
    }
    /// <summary>
    /// Uses the same lookup as UpdateItem, one second later. It hides that entry's _spineEffect
    /// GameObject and asks the screen to recompute its recommendation through CheckRecomend.
    /// </summary>
    IEnumerator PlayRecommend()
    {
        yield return new WaitForSeconds(2.5f);
        if(UIUpgradeHandle.Instance!=null)
        {
            UIUpgradeHandle.Instance.LstItemHandle[IDItem - 1]._spineEffect.gameObject.SetActive(false);
            UIUpgradeHandle.Instance.CheckRecomend();
        }
         
        if (UIUpgradeBBQ.Instance != null)
        {
            UIUpgradeBBQ.Instance.LstItemHandle[IDItem - 1]._spineEffect.gameObject.SetActive(false);
            UIUpgradeBBQ.Instance.CheckRecomend();
        }
        if (UIUpgradeSeafood.Instance != null)
        {
            UIUpgradeSeafood.Instance.LstItemHandle[IDItem - 1]._spineEffect.gameObject.SetActive(false);
            UIUpgradeSeafood.Instance.CheckRecomend();
        }
        if (UIUpgradeSteakHouse.Instance != null)
        {
            UIUpgradeSteakHouse.Instance.LstItemHandle[IDItem - 1]._spineEffect.gameObject.SetActive(false);
            UIUpgradeSteakHouse.Instance.CheckRecomend();
        }    
    }    
    /// <summary>
    /// Maps a level index to a bar fill. An index of 3 or more gives 1 (full) and 2 gives 0.5.
    /// Anything else, including 1, 0 and negatives, gives 0.
    /// </summary>
    private void SetProgress(int _index,Image imgProgress)
    {
        if(_index>=3)
        {
            imgProgress.fillAmount = 1;
        }    
        else
        {
             if(_index==2)
            {
                imgProgress.fillAmount = 0.5f;
            }   
            else
            {
                imgProgress.fillAmount=0;
            }    
        }    
       
    }
    /// <summary>
    /// Caps the level number used in sprite paths and names at 3. For example, 2 stays 2 and 5
    /// becomes 3. Values below 3, including zero and negatives, pass through unchanged.
    /// </summary>
    private int IndexUpgrade(int index)
    {
        if (index < 3)
            return index;
        else
            return 3;
    }    
    /// <summary>
    /// Picks the item picture for the current restaurant and id, using the next level number: each
    /// case reads the item's level counter, adds 1 and caps it with IndexUpgrade. Restaurant 1
    /// loads from Resources; restaurants 2 to 4 call GameSetting.Sprite_FoodDone with their bundle
    /// and a name prefix plus that number. An unknown id, or an unknown restaurant, leaves
    /// imgItem.sprite unchanged.
    /// </summary>
    private void OnSetItemData(int id)
    {
        switch(GameSetting.IDRestaurant)
        {
            case 1:
                switch (id)
                {
                    case 1:
                        // Example: BBQMachineBeer_Up 0 gives the path "BBQ/Up1/MachineBeer", and 2
                        // gives Up3. A counter of 4 gives 5, which is capped to Up3.
                        // Resources.Load returns null when nothing exists at the path, which would
                        // leave the image without a sprite.
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQMachineBeer_Up + 1) + "/MachineBeer");
                        break;
                    case 2:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQPanMeat_up + 1) + "/PanMeat");
                        break;
                    case 3:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQPanShirmp_Up + 1) + "/PanShirmp");
                        break;
                    case 4:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQPotSoup_Up + 1) + "/PotSoup");
                        break;
                    case 5:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQMeat_Up + 1) + "/Meat");
                        break;
                    case 6:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQCorn_Up + 1) + "/Corn");
                        break;
                    case 7:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQChili_Up + 1) + "/Chili");
                        break;
                    case 8:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQSuppose_Up + 1) + "/Suppose");
                        break;
                    case 9:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQShirmp_Up + 1) + "/Shirmp");
                        break;
                    case 10:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQCucumber_Up + 1) + "/Cucumber");
                        break;
                    case 11:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQLemon_Up + 1) + "/Lemon");
                        break;
                    case 12:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQSoup_Up + 1) + "/Soup");
                        break;
                    case 13:
                        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + IndexUpgrade(GameSetting.BBQBeer_Up + 1) + "/beer1");
                        break;
                    default:
                        return;
                }

                break;
            case 2:

                switch (id)
                {
                    case 1:
                        // Same scheme through the burger bundle: with Machine_Coffee_Up at 1 the
                        // requested name is "coffee_2".
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "coffee_" + IndexUpgrade(GameSetting.Machine_Coffee_Up+1));
                        break;
                    case 2:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "burgerpan_"+ IndexUpgrade(GameSetting.Pan_Burger_Up+1));
                        break;
                    case 3:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "sausagepan_"+ IndexUpgrade(GameSetting.Pan_Hotdog_Up+1));
                        break;
                    case 4:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "potato_machine_"+ IndexUpgrade(GameSetting.Machine_Fried_Up+1));
                        break;
                    case 5:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "hbg_bun_"+ IndexUpgrade(GameSetting.Bun_Burger_Up+1));
                        break;
                    case 6:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "meat_disk_"+ IndexUpgrade(GameSetting.Meat_Up+1));
                        break;
                    case 7:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "lettuce_"+ IndexUpgrade(GameSetting.Lectuce_Up+1));
                        break;
                    case 8:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "tomato_"+ IndexUpgrade(GameSetting.Tomato_Up+1));
                        break;
                    case 9:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "hd_bun_"+ IndexUpgrade(GameSetting.Bun_Hotdog_Up+1));
                        break;
                    case 10:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "sausage_disk_"+ IndexUpgrade(GameSetting.Sausage_Up+1));
                        break;
                    case 11:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "sauce_"+ IndexUpgrade(GameSetting.Chetkup_Up+1));
                        break;
                    case 12:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "coffee-cup_"+ IndexUpgrade(GameSetting.Coffee_Up+1));
                        break;
                    case 13:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "potato_"+ IndexUpgrade(GameSetting.Fried_Up+1));
                        break;
                    default:
                        return;
                }    
                break;

            case 3:
                switch(id)
                {
                    case 1:
                        // Seafood has only ids 1 to 12, so id 13 takes the default and leaves the
                        // previous sprite in place.
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfmachine_juice_"+ IndexUpgrade(GameSetting.Machine_Soda_Up+1));
                        break;
                    case 2:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfPan_Fish_" + IndexUpgrade(GameSetting.Pan_Fish_Up+1));
                        break;
                    case 3:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfPan_Lobster_" + IndexUpgrade(GameSetting.Pan_Lobster_Up+1));
                        break;
                    case 4:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfPan_Soup_" + IndexUpgrade(GameSetting.Pan_Soup_Up+1));
                        break;
                    case 5:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfFish_" + IndexUpgrade(GameSetting.Fish_Up+1));
                        break;
                    case 6:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfVegie_" + IndexUpgrade(GameSetting.Fish_Vegie_Up+1));
                        break;
                    case 7:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfSauce_" + IndexUpgrade(GameSetting.Fish_Sauce_Up+1));
                        break;
                    case 8:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfLobster_" + IndexUpgrade(GameSetting.Lobster_Up+1));
                        break;
                    case 9:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfLemon_" + IndexUpgrade(GameSetting.Lobster_Lemon_Up+1));
                        break;
                    case 10:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfSalad_" + IndexUpgrade(GameSetting.Lobster_Salad_Up+1));
                        break ;
                    case 11:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_up_" + IndexUpgrade(GameSetting.Coca_Up+1));
                        break;
                    case 12:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfSoup_up_" + IndexUpgrade(GameSetting.Soup_Up+1));
                        break;
                    default:
                        return;
                }
                break;
            case 4:
                switch(id)
                {
                    case 1:
                        // Steakhouse names follow the same prefix-plus-level pattern. For example,
                        // Machine_Votka_Up 3 gives 4, which is capped to 3, so the name is
                        // "shmayruou_3".
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmayruou_"+ IndexUpgrade(GameSetting.Machine_Votka_Up+1));
                        break;
                    case 2:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shoven_meat_"+ IndexUpgrade(GameSetting.Pan_Meat_Up+1));
                        break;
                    case 3:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shoven_chicken_"+ IndexUpgrade(GameSetting.Pan_Chicken_Up+1));
                        break;
                    case 4:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shnoisoup_"+ IndexUpgrade(GameSetting.Pot_Soup_Up+1));
                        break;
                    case 5:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_"+ IndexUpgrade(GameSetting.Bittet_Up+1));
                        break;
                    case 6:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmangtay_"+ IndexUpgrade(GameSetting.Mangtay_Up+1));
                        break;
                    case 7:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbap_"+ IndexUpgrade(GameSetting.Bap_Up+1));
                        break;
                    case 8:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsauce_"+ IndexUpgrade(GameSetting.SotBittet_Up+1));
                        break;
                    case 9:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_"+ IndexUpgrade(GameSetting.Duiga_Up+1));
                        break;
                    case 10:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shlectuce_"+ IndexUpgrade(GameSetting.Rauga_Up+1));
                        break;
                    case 11:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shketchup_"+ IndexUpgrade(GameSetting.Tuongot_Up+1));
                        break;
                    case 12:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_"+ IndexUpgrade(GameSetting.Votka_Up+1));
                        break;
                    case 13:
                        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkhoaitay_"+ IndexUpgrade(GameSetting.Khoaitay_Up+1));
                        break;
                    default:
                        return;
                }
                    
                break;
        }
    }
    /// <summary>
    /// Makes the icon visible, then sets its sprite from LstSprType: values 1, 2 and 3 choose
    /// entries 0, 1 and 2. Any other value returns after the icon is already active, so it keeps
    /// whatever sprite it had before.
    /// </summary>
    private void SetTypeUp(int index, Image imgType)
    {
        imgType.gameObject.SetActive(true);
        switch(index)
        {
            case 1:
                imgType.sprite = LstSprType[0];
                break;
            case 2:
                imgType.sprite = LstSprType[1];
                break;
            case 3:
                imgType.sprite = LstSprType[2];
                break;
            default:
                return;
        }    
    }    
    /// <summary>
    /// Writes the item's display name into txtName, mostly through I2 Localization keys built per
    /// restaurant, with a few fixed English strings. txtName is made visible before the switch, so
    /// an unknown id or restaurant leaves the previous text on screen.
    /// </summary>
    private void OnSetItemName(int id)
    {
        Debug.LogError("ID" + id);
        txtName.gameObject.SetActive(true);
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                switch (id)
                {
                    case 1:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger1");
                        break;
                    case 2:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger2");
                        break;
                    case 3:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger3");
                        break;
                    case 4:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger4");
                        break;
                    case 5:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger5");
                        break;
                    case 6:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger6");
                        break;
                    case 7:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger7");
                        break;
                    case 8:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger8");
                        break;
                    case 9:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger9");
                        break;
                    case 10:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger10");
                        break;
                    case 11:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger11");
                        break;
                    case 12:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger12");
                        break;
                    case 13:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBurger13");
                        break;
                    default:
                        return;
                }
                break;
            // Restaurant 1 uses literal strings for ids 1 and 13 instead of translation keys, so
            // those two names stay the same in every language.
            case 1:
                switch (id)
                {
                    case 1:
                        txtName.text = "Juice Machine";
                        break;
                    case 2:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ2");
                        break;
                    case 3:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ3");
                        break;
                    case 4:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ4");
                        break;
                    case 5:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ5");
                        break;
                    case 6:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ6");
                        break;
                    case 7:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ7");
                        break;
                    case 8:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ8");
                        break;
                    case 9:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ9");
                        break;
                    case 10:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ10");
                        break;
                    case 11:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ11");
                        break;
                    case 12:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ12");
                        break;
                    case 13:
                        txtName.text = "Juice";
                        break;
                    default:
                        return;
                }
                break;
            case 3:
                switch (id)
                {
                    case 1:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood1");
                        break;
                    case 2:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood2");
                        break;
                    case 3:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood3");
                        break;
                    case 4:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood4");
                        break;
                    case 5:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood5");
                        break;
                    case 6:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood6");
                        break;
                    case 7:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood7");
                        break;
                    case 8:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood8");
                        break;
                    case 9:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood9");
                        break;
                    case 10:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood10");
                        break;
                    case 11:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSeafood11");
                        break;
                    case 12:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpBBQ12");
                        break;
                    default:
                        return;
                }
                break;
            case 4:
                switch (id)
                {
                    // Steakhouse ids 1 and 12 also use fixed strings and bypass localization.
                    case 1:
                        txtName.text = "Juice Machine";
                        break;
                    case 2:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH2");
                        break;
                    case 3:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH3");
                        break;
                    case 4:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH4");
                        break;
                    case 5:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH5");
                        break;
                    case 6:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH6");
                        break;
                    case 7:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH7");
                        break;
                    case 8:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH8");
                        break;
                    case 9:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH9");
                        break;
                    case 10:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH10");
                        break;
                    case 11:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH11");
                        break;
                    case 12:
                        txtName.text = "Juice";
                        break;
                    case 13:
                        txtName.text = I2.Loc.LocalizationManager.GetTranslation("UpSH13");
                        break;
                    default:
                        return;
                }
                break;


        }
    }    

    /// <summary>
    /// Pops the item image in: scale 0 to 1.2 over 0.5 s, down to 0.9 over 0.2 s, back to 1 over
    /// 0.2 s, then a 0.2 s tween to the same scale that only adds a pause. Each step starts in the
    /// previous step's OnComplete, so Blen is switched off about 1.1 s after the start (0.5 + 0.2 +
    /// 0.2 + 0.2).
    /// </summary>
    void OnPlayEffect()
    {
        // Starting from zero on all axes gives the grow-in; the first tween's target also brings z
        // back to 1.
        imgItem.transform.localScale = Vector3.zero;
        imgItem.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).OnComplete(() =>
        {
            imgItem.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
                    {
                        this.Blen.gameObject.SetActive(false);
                    });
                });
            });
        });
    }    
    /// <summary>
    /// Runs after the level counter has been incremented, so OnSetItemData loads the next level's
    /// picture while OnPlayEffect scales it in. The upgrade sound comes from AudioManage.
    /// </summary>
    private void OnUpgradeSuccess(int id)
    {
        OnPlayEffect();
        OnSetItemData(id);
        AudioManage.instance.PlayUpgrade();
    }    
   
    /// <summary>
    /// Button handler and the only entry point for a paid upgrade. It plays the click sound and
    /// turns Blen on before anything else, then sends the work to the branch for
    /// GameSetting.IDRestaurant: 1 to UpgradeBBQ, 2 to UpgradeBurger, 3 to UpgradeSeafood and 4 to
    /// UpgradeSteakhouse. Any other restaurant value reaches no branch.
    /// </summary>
    public void OnClickUpgradeButton()
    {
        AudioManage.instance.PlayButtonClick();
        Blen.gameObject.SetActive(true);
        // IDItem is zero after OnEnable until ShowUnlockItem stores an id, so nothing is bought
        // from a blank panel.
        if (IDItem == 0)
        {
            return;
        }
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                 UpgradeBurger();
                break;
            case 1:
                 UpgradeBBQ();
                break;
            case 3:
                 UpgradeSeafood();
                break;
            case 4:
                 UpgradeSteakhouse();
                break;
         }
        // The button is hidden after either outcome. On success the panel now shows the new level
        // or the maxed layout; on failure the shop or the no-internet screen has been opened.
        btnUpgrade.SetActive (false);

      
    }
    /// <summary>
    /// Purchase steps for restaurant 4, ids 1 to 13. Each case checks funds, deducts both prices,
    /// copies Up1 into the matching Common value and saves it, increments and saves the level
    /// counter, then plays the effect and redraws with the new level. The increment must come
    /// before OnUpgradeSuccess, because OnSetItemData reads that counter to choose the next sprite.
    /// Ids outside 1 to 13 do nothing.
    /// </summary>
    void UpgradeSteakhouse()
    {
        switch (IDItem)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    // Deduction happens before any stat is written, and both balances were just
                    // checked against these same amounts.
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // Up1 is the next stat value passed to ShowUnlockItem; it becomes the live
                    // time in Common and is saved with SetFloat under a key of the same name.
                    Common.TimeCookVotka = Up1;
                    UserDataUtils.SetFloat("TimeCookVotka", Common.TimeCookVotka);
                    // The level counter rises by one per purchase, for example from 1 to 2. The
                    // new value is saved and then passed to OnUpdateProgress, where 3 or more
                    // brings up the maxed layout.
                    GameSetting.Machine_Votka_Up++;
                    UserDataUtils.SetInt("Machine_Votka_Up", GameSetting.Machine_Votka_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Machine_Votka_Up);
                }
                else
                {
                    // Not enough coins or gems: no value changes, Blen is switched off, and the
                    // shop or the no-internet screen is shown instead.
                    OnShowPopupIAP();
                }
                break;
            case 2:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // Ids 2 and 3 are two-stat items, so Up2, the second row's next value, is also
                    // written, into the burnt time.
                    Common.TimeCookBittet = Up1;
                    Common.TimeBurntBittet = Up2;
                    UserDataUtils.SetFloat("TimeCookBittet", Common.TimeCookBittet);
                    UserDataUtils.SetFloat("TimeBurntBittet", Common.TimeBurntBittet);
                    GameSetting.Pan_Meat_Up++;
                    UserDataUtils.SetInt("Pan_Meat_Up", GameSetting.Pan_Meat_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Meat_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 3:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookDuiga = Up1;
                    Common.TimeBurntDuiga = Up2;
                    UserDataUtils.SetFloat("TimeCookDuiga", Common.TimeCookDuiga);
                    UserDataUtils.SetFloat("TimeBurntDuiga", Common.TimeBurntDuiga);
                    GameSetting.Pan_Chicken_Up++;
                    UserDataUtils.SetInt("Pan_Chicken_Up", GameSetting.Pan_Chicken_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Chicken_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 4:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookSoupSH = Up1;
                    UserDataUtils.SetFloat("TimeCookSoupSH", Common.TimeCookSoupSH);
                    GameSetting.Pot_Soup_Up++;
                    UserDataUtils.SetInt("Pot_Soup_Up", GameSetting.Pot_Soup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pot_Soup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 5:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // From id 5 on, Up1 is stored as a price with SetInt instead of as a time with
                    // SetFloat.
                    Common.Bittet_Price = Up1;
                    UserDataUtils.SetInt("Bittet_Price", Common.Bittet_Price);
                    GameSetting.Bittet_Up++;
                    UserDataUtils.SetInt("Bittet_Up", GameSetting.Bittet_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Bittet_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 6:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.MangTay_Price = Up1;
                    UserDataUtils.SetInt("MangTay_Price", Common.MangTay_Price);
                    GameSetting.Mangtay_Up++;
                    UserDataUtils.SetInt("Mangtay_Up", GameSetting.Mangtay_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Mangtay_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 7:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Bap_Price = Up1;
                    UserDataUtils.SetInt("Bap_Price", Common.Bap_Price);
                    GameSetting.Bap_Up++;
                    UserDataUtils.SetInt("Bap_Up", GameSetting.Bap_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Bap_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 8:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Bittet_Sauce_Price = Up1;
                    UserDataUtils.SetInt("Bittet_Sauce_Price", Common.Bittet_Sauce_Price);
                    GameSetting.SotBittet_Up++;
                    UserDataUtils.SetInt("SotBittet_Up", GameSetting.SotBittet_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.SotBittet_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 9:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Duiga_Price = Up1;
                    UserDataUtils.SetInt("Duiga_Price", Common.Duiga_Price);
                    GameSetting.Duiga_Up++;
                    UserDataUtils.SetInt("Duiga_Up", GameSetting.Duiga_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Duiga_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 10:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.RauDG_Price = Up1;
                    UserDataUtils.SetInt("RauDG_Price", Common.RauDG_Price);
                    GameSetting.Rauga_Up++;
                    UserDataUtils.SetInt("Rauga_Up", GameSetting.Rauga_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Rauga_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 11:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Duiga_Ketchup_Price = Up1;
                    UserDataUtils.SetInt("Duiga_Ketchup_Price", Common.Duiga_Ketchup_Price);
                    GameSetting.Tuongot_Up++;
                    UserDataUtils.SetInt("Tuongot_Up", GameSetting.Tuongot_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Tuongot_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 12:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Votka_Price = Up1;
                    UserDataUtils.SetInt("Votka_Price", Common.Votka_Price);
                    GameSetting.Votka_Up++;
                    UserDataUtils.SetInt("Votka_Up", GameSetting.Votka_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Votka_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 13:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Khoaitay_Price = Up1;
                    UserDataUtils.SetInt("Khoaitay_Price", Common.Khoaitay_Price);
                    GameSetting.Khoaitay_Up++;
                    UserDataUtils.SetInt("Khoaitay_Up", GameSetting.Khoaitay_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Khoaitay_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
        }
    }    
    /// <summary>
    /// Same purchase steps for restaurant 3, ids 1 to 12. Ids 2 and 3 write two times (cook and
    /// burnt), ids 1 and 4 write one time, and ids 5 to 12 write a price. There is no tutorial step
    /// in this branch.
    /// </summary>
    void UpgradeSeafood()
    {
        switch (IDItem)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookCoca = Up1;
                    UserDataUtils.SetFloat("TimeCookCoca", Common.TimeCookCoca);
                    GameSetting.Machine_Soda_Up++;
                    UserDataUtils.SetInt("Machine_Soda_Up", GameSetting.Machine_Soda_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Machine_Soda_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 2:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // Here too the two-stat pan items take Up2 as the burnt time alongside Up1.
                    Common.TimeCookFish = Up1;
                    Common.TimeBurntFish = Up2;
                    UserDataUtils.SetFloat("TimeCookFish", Common.TimeCookFish);
                    UserDataUtils.SetFloat("TimeBurntFish", Common.TimeBurntFish);
                    GameSetting.Pan_Fish_Up++;
                    UserDataUtils.SetInt("Pan_Fish_Up", GameSetting.Pan_Fish_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Fish_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 3:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookLobster = Up1;
                    Common.TimeBurntLobster = Up2;
                    UserDataUtils.SetFloat("TimeCookLobster", Common.TimeCookLobster);
                    UserDataUtils.SetFloat("TimeBurntLobster", Common.TimeBurntLobster);
                    GameSetting.Pan_Lobster_Up++;
                    UserDataUtils.SetInt("Pan_Lobster_Up", GameSetting.Pan_Lobster_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Lobster_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 4:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookSoup = Up1;
                    UserDataUtils.SetFloat("TimeCookSoup", Common.TimeCookSoup);
                    GameSetting.Pan_Soup_Up++;
                    UserDataUtils.SetInt("Pan_Soup_Up", GameSetting.Pan_Soup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Soup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 5:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // From id 5 on, the seafood values are prices saved with SetInt.
                    Common.FishPrice = Up1;
                    UserDataUtils.SetInt("FishPrice", Common.FishPrice);
                    GameSetting.Fish_Up++;
                    UserDataUtils.SetInt("Fish_Up", GameSetting.Fish_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Fish_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 6:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Fish_VegiePrice = Up1;
                    UserDataUtils.SetInt("Fish_VegiePrice", Common.Fish_VegiePrice);
                    GameSetting.Fish_Vegie_Up++;
                    UserDataUtils.SetInt("Fish_Vegie_Up", GameSetting.Fish_Vegie_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Fish_Vegie_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 7:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Fish_SaucePrice = Up1;
                    UserDataUtils.SetInt("Fish_SaucePrice", Common.Fish_SaucePrice);
                    GameSetting.Fish_Sauce_Up++;
                    UserDataUtils.SetInt("Fish_Sauce_Up", GameSetting.Fish_Sauce_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Fish_Sauce_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 8:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.LobsterPrice = Up1;
                    UserDataUtils.SetInt("LobsterPrice", Common.LobsterPrice);
                    GameSetting.Lobster_Up++;
                    UserDataUtils.SetInt("Lobster_Up", GameSetting.Lobster_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Lobster_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 9:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Lobster_LemonPrice = Up1;
                    UserDataUtils.SetInt("Lobster_LemonPrice", Common.Lobster_LemonPrice);
                    GameSetting.Lobster_Lemon_Up++;
                    UserDataUtils.SetInt("Lobster_Lemon_Up", GameSetting.Lobster_Lemon_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Lobster_Lemon_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 10:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.Lobster_SaladPrice = Up1;
                    UserDataUtils.SetInt("Lobster_SaladPrice", Common.Lobster_SaladPrice);
                    GameSetting.Lobster_Salad_Up++;
                    UserDataUtils.SetInt("Lobster_Salad_Up", GameSetting.Lobster_Salad_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Lobster_Salad_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 11:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.CocaPrice = Up1;
                    UserDataUtils.SetInt("CocaPrice", Common.CocaPrice);
                    GameSetting.Coca_Up++;
                    UserDataUtils.SetInt("Coca_Up", GameSetting.Coca_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Coca_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 12:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.SoupPrice = Up1;
                    UserDataUtils.SetInt("SoupPrice", Common.SoupPrice);
                    GameSetting.Soup_Up++;
                    UserDataUtils.SetInt("SSoup_Up", GameSetting.Soup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Soup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
        }
    } 
    /// <summary>
    /// Same purchase steps for restaurant 1, ids 1 to 13, preceded by a one-time tutorial step.
    /// </summary>
    void UpgradeBBQ()
    {
        // Runs before the price check, so it also happens on a failed purchase. The key is read
        // from PlayerPrefs but written through UserDataUtils, and the block runs whenever
        // PlayerPrefs lacks the key. The tutorial overlay is hidden only if TutorialMap.instance
        // exists.
        if (!PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            if (TutorialMap.instance)
            {
                TutorialMap.instance.gameObject.SetActive(false);
            }
            UserDataUtils.SetString("TutorialUpgrade", "Ok");
        }
        // Ids 1 to 4 write times with SetFloat; ids 2 and 3 also write Up2 as a burnt time. Ids 5
        // to 13 write Up1 as a price with SetInt.
        switch (IDItem)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQTimeCookBeer = Up1;
                    UserDataUtils.SetFloat("BBQTimeCookBeer", Common.BBQTimeCookBeer);
                    GameSetting.BBQMachineBeer_Up++;
                    UserDataUtils.SetInt("BBQMachineBeer_Up", GameSetting.BBQMachineBeer_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQMachineBeer_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 2:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // Like the pan items in the other restaurants, ids 2 and 3 here write both Up1
                    // and Up2.
                    Common.BBQTimeCookMeat = Up1;
                    Common.BBQTimeBurntMeat = Up2;
                    UserDataUtils.SetFloat("BBQTimeCookMeat", Common.BBQTimeCookMeat);
                    UserDataUtils.SetFloat("BBQTimeBurntMeat", Common.BBQTimeBurntMeat);
                    GameSetting.BBQPanMeat_up++;
                    UserDataUtils.SetInt("BBQPanMeat_up", GameSetting.BBQPanMeat_up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQPanMeat_up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 3:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQTimeCookShirmp = Up1;
                    Common.BBQTimeBurntShirmp = Up2;
                    UserDataUtils.SetFloat("BBQTimeCookShirmp", Common.BBQTimeCookShirmp);
                    UserDataUtils.SetFloat("BBQTimeBurntShirmp", Common.BBQTimeBurntShirmp);
                    GameSetting.BBQPanShirmp_Up++;
                    UserDataUtils.SetInt("BBQPanShirmp_Up", GameSetting.BBQPanShirmp_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQPanShirmp_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 4:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQTimeCookSoup = Up1;
                    UserDataUtils.SetFloat("BBQTimeCookSoup", Common.BBQTimeCookSoup);
                    GameSetting.BBQPotSoup_Up++;
                    UserDataUtils.SetInt("BBQPotSoup_Up", GameSetting.BBQPotSoup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQPotSoup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 5:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQMeat_Price = Up1;
                    UserDataUtils.SetInt("BBQMea_tPrice", Common.BBQMeat_Price);
                    GameSetting.BBQMeat_Up++;
                    UserDataUtils.SetInt("BBQMeat_Up", GameSetting.BBQMeat_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQMeat_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 6:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQCorn_Price = Up1;
                    UserDataUtils.SetInt("BBQCorn_Price", Common.BBQCorn_Price);
                    GameSetting.BBQCorn_Up++;
                    UserDataUtils.SetInt("BBQCorn_Up", GameSetting.BBQCorn_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQCorn_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 7:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQChili_Price = Up1;
                    UserDataUtils.SetInt("BBQChili_Price", Common.BBQChili_Price);
                    GameSetting.BBQChili_Up++;
                    UserDataUtils.SetInt("BBQChili_Up", GameSetting.BBQChili_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQChili_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 8:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQSuppose_Price = Up1;
                    UserDataUtils.SetInt("BBQSuppose_Price", Common.BBQSuppose_Price);
                    GameSetting.BBQSuppose_Up++;
                    UserDataUtils.SetInt("BBQSuppose_Up", GameSetting.BBQSuppose_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQSuppose_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 9:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQShirmp_Price = Up1;
                    UserDataUtils.SetInt("BBQShirmp_Price", Common.BBQShirmp_Price);
                    GameSetting.BBQShirmp_Up++;
                    UserDataUtils.SetInt("BBQShirmp_Up", GameSetting.BBQShirmp_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQShirmp_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 10:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQCucumer_Price = Up1;
                    UserDataUtils.SetInt("BBQCucumer_Price", Common.BBQCucumer_Price);
                    GameSetting.BBQCucumber_Up++;
                    UserDataUtils.SetInt("BBQCucumber_Up", GameSetting.BBQCucumber_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQCucumber_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 11:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQLemon_Price = Up1;
                    UserDataUtils.SetInt("BBQLemon_Price", Common.BBQLemon_Price);
                    GameSetting.BBQLemon_Up++;
                    UserDataUtils.SetInt("BBQLemon_Up", GameSetting.BBQLemon_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQLemon_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 12:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQSoup_Price = Up1;
                    UserDataUtils.SetInt("BBQSoup_Price", Common.BBQSoup_Price);
                    GameSetting.BBQSoup_Up++;
                    UserDataUtils.SetInt("BBQSoup_Up", GameSetting.BBQSoup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQSoup_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 13:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BBQBeer_Price = Up1;
                    UserDataUtils.SetInt("BBQBeer_Price", Common.BBQBeer_Price);
                    GameSetting.BBQBeer_Up++;
                    UserDataUtils.SetInt("BBQBeer_Up", GameSetting.BBQBeer_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.BBQBeer_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
        }
    }    
    /// <summary>
    /// Same tutorial step and purchase steps for restaurant 2, ids 1 to 13. Ids 1 to 11 also set a
    /// GameSetting.isUpgrade flag after the redraw; ids 12 and 13 set none.
    /// </summary>
    void UpgradeBurger()
    {
        if (!PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            if (TutorialMap.instance)
            {
                TutorialMap.instance.gameObject.SetActive(false);
            }    
            UserDataUtils.SetString("TutorialUpgrade", "Ok");
        }
        switch (IDItem)
        {
            case 1:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookCoffee = Up1;
                    UserDataUtils.SetFloat("TimeCookCoffee", Common.TimeCookCoffee);
                    GameSetting.Machine_Coffee_Up++;
                    UserDataUtils.SetInt("Machine_Coffee_Up", GameSetting.Machine_Coffee_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Machine_Coffee_Up);
                    // Raised only after a successful purchase and after the redraw; nothing in
                    // this class reads or clears it.
                    GameSetting.isUpgradeCoffee = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
                
            case 2:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // As elsewhere, the two pan items (ids 2 and 3) store a cook time from Up1 and
                    // a burnt time from Up2.
                    Common.TimeCookBurger = Up1;
                    Common.TimeBurntBurger = Up2;
                    UserDataUtils.SetFloat("TimeCookBurger", Common.TimeCookBurger);
                    UserDataUtils.SetFloat("TimeBurntBurger", Common.TimeBurntBurger);
                    GameSetting.Pan_Burger_Up++;
                    UserDataUtils.SetInt("Pan_Burger_Up", GameSetting.Pan_Burger_Up);
                    OnUpgradeSuccess (IDItem);
                    OnUpdateProgress(GameSetting.Pan_Burger_Up);
                    GameSetting.isUpgradePanburger = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 3:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookHotdog = Up1;
                    Common.TimeBurntHotdog = Up2;
                    UserDataUtils.SetFloat("TimeCookHotdog", Common.TimeCookHotdog);
                    UserDataUtils.SetFloat("TimeBurntHotdog", Common.TimeBurntHotdog);
                    GameSetting.Pan_Hotdog_Up++;
                    UserDataUtils.SetInt("Pan_Hotdog_Up", GameSetting.Pan_Hotdog_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Pan_Hotdog_Up);
                    GameSetting.isUpgradePanHotdog = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 4:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TimeCookPotato = Up1;
                    UserDataUtils.SetFloat("TimeCookPotato", Common.TimeCookPotato);
                    GameSetting.Machine_Fried_Up++;
                    UserDataUtils.SetInt("Machine_Fried_Up", GameSetting.Machine_Fried_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Machine_Fried_Up);
                    GameSetting.isUpgradeFried = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 5:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    // From id 5 on, Up1 is a price saved with SetInt.
                    Common.BunBurgerPrice = Up1;
                    UserDataUtils.SetInt("BunBurgerPrice", Common.BunBurgerPrice);
                    GameSetting.Bun_Burger_Up++;
                    UserDataUtils.SetInt("Bun_Burger_Up", GameSetting.Bun_Burger_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Bun_Burger_Up);
                    GameSetting.isUpgradeBunBurger = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 6:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.MeatPrice = Up1;
                    UserDataUtils.SetInt("MeatPrice", Common.MeatPrice);
                    GameSetting.Meat_Up++;
                    UserDataUtils.SetInt("Meat_Up", GameSetting.Meat_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Meat_Up);
                    GameSetting.isUpgradeMeat = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 7:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.LectucePrice = Up1;
                    UserDataUtils.SetInt("LectucePrice", Common.LectucePrice);
                    GameSetting.Lectuce_Up++;
                    UserDataUtils.SetInt("Lectuce_Up", GameSetting.Lectuce_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Lectuce_Up);
                    GameSetting.isUpgradeLectuce = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 8:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TomatoPrice = Up1;
                    UserDataUtils.SetInt("TomatoPrice", Common.TomatoPrice);
                    GameSetting.Tomato_Up++;
                    UserDataUtils.SetInt("Tomato_Up", GameSetting.Tomato_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Tomato_Up);
                    GameSetting.isUpgradeTomato = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 9:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.BunHotdogPrice = Up1;
                    UserDataUtils.SetInt("BunHotdogPrice", Common.BunHotdogPrice);
                    GameSetting.Bun_Hotdog_Up++;
                    UserDataUtils.SetInt("Bun_Hotdog_Up", GameSetting.Bun_Hotdog_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Bun_Hotdog_Up);
                    GameSetting.isUpgradeBunHotdog = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 10:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.HotdogPrice = Up1;
                    UserDataUtils.SetInt("HotdogPrice", Common.HotdogPrice);
                    GameSetting.Sausage_Up++;
                    UserDataUtils.SetInt("Sausage_Up", GameSetting.Sausage_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Sausage_Up);
                    // Id 10 raises isUpgradeSauce, and id 11 raises isUpgradeKetchup.
                    GameSetting.isUpgradeSauce = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 11:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.TuongPrice = Up1;
                    UserDataUtils.SetInt("TuongPrice", Common.TuongPrice);
                    GameSetting.Chetkup_Up++;
                    UserDataUtils.SetInt("Chetkup_Up", GameSetting.Chetkup_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Chetkup_Up);
                    GameSetting.isUpgradeKetchup = true;
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 12:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.CoffeePrice = Up1;
                    UserDataUtils.SetInt("CoffeePrice", Common.CoffeePrice);
                    GameSetting.Coffee_Up++;
                    UserDataUtils.SetInt("Coffee_Up", GameSetting.Coffee_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Coffee_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
            case 13:
                if (OnCheckUpgradePrice())
                {
                    AddCoinsGem(coinsPrice, gemsPrice);
                    Common.PotatoPrice = Up1;
                    UserDataUtils.SetInt("PotatoPrice", Common.PotatoPrice);
                    GameSetting.Fried_Up++;
                    UserDataUtils.SetInt("Fried_Up", GameSetting.Fried_Up);
                    OnUpgradeSuccess(IDItem);
                    OnUpdateProgress(GameSetting.Fried_Up);
                }
                else
                {
                    OnShowPopupIAP();
                }
                break;
        }
    }    
    /// <summary>
    /// Returns true only when both balances cover both prices. For example, 500 coins and 3 gems
    /// against prices 300 and 5 fail on the gems. A price of zero or less always passes its half of
    /// the test. Balances are read fresh from GameConstan on every call.
    /// </summary>
    bool OnCheckUpgradePrice()
    {
        int cur_amount_gem = GameConstan.GetGem();
        int cur_amount_coin = GameConstan.GetCoin();
        if (cur_amount_coin >= coinsPrice && cur_amount_gem >= gemsPrice)
            return true;
        else
            return false;
    }    
    /// <summary>
    /// Deducts by adding the negated amounts, so positive prices lower the balances; for example, a
    /// 300-coin price becomes AddCoin(-300, false). When the map UI instance exists, the top bar's
    /// coin and gem effect is also refreshed; otherwise only the balances change.
    /// </summary>
    void AddCoinsGem(int _coins,int _gems)
    {
        if(UIMapHandle.Instance!=null)
        {
            GameConstan.AddCoin(-_coins, false);
            GameConstan.AddGem(-_gems, false);
            // On the map screen, this requires TopBarMap.Instance to be set.
            TopBarMap.Instance.UpdateCoinsGemEffect();
        }    
        else
        {
            GameConstan.AddCoin(-_coins, false);
            GameConstan.AddGem(-_gems, false);
        }    
    }    
    /// <summary>
    /// Failure path of a purchase. Without internet it hands off to the no-internet UI of whichever
    /// screen is up, map first, and stops. Otherwise it hides the current restaurant's upgrade
    /// popup, opens the shop on the tab of the short currency, and logs Click_Upgrade_ShowShop.
    /// </summary>
    private void OnShowPopupIAP()
    {
        // Turns Blen off at once, since no success tween will run to do it.
        this.Blen.gameObject.SetActive (false);
        if (!SkeletonIRVExample.HasInternet())
        {
            // If neither the map nor the gameplay instance is set, nothing is shown, but the
            // method still returns here.
            if (UIMapHandle.Instance)
                UIMapHandle.Instance.OnInitUINoInternet();
            else if (UIGamePlayHandle.Instance)
                UIGamePlayHandle.Instance.OnInitNoInternet();
            return;
        }
        // Requires the upgrade screen Instance that matches IDRestaurant to be set; restaurant
        // values other than 1 to 4 skip the hide.
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                UIUpgradeHandle.Instance.HidePopup(true);
                break;
            case 1:
                UIUpgradeBBQ.Instance.HidePopup(true);
                break;
            case 3:
                UIUpgradeSeafood.Instance.HidePopup(true);
                break;
            case 4:
                UIUpgradeSteakHouse.Instance.HidePopup(true);
                break;
        }
        int cur_amount_gem = GameConstan.GetGem();
        int cur_amount_coin = GameConstan.GetCoin();
        // Coins are tested first, so when both currencies are short the coin tab opens. For
        // example, prices 300 and 5 against balances 100 and 2 open the coin tab. If neither is
        // short at this point, no tab opens, but the event is still logged.
        if (coinsPrice > cur_amount_coin)
        {
            OnInitIAP(false);
        }
        else if (gemsPrice > cur_amount_gem)
        {
            OnInitIAP(true);
        }
        GameSetting.OnLogEvent("Click_Upgrade_ShowShop", 1);
    }
    /// <summary>
    /// Opens the shop on the map UI if it is present, otherwise on the gameplay UI. isGemTab false
    /// selects the COIN tab and true the GEM tab. isUpgrade is set on that screen's shopController
    /// after the shop is shown. With neither instance set, nothing happens.
    /// </summary>
    private void OnInitIAP(bool isGemTab)
    {
        if (UIMapHandle.Instance != null)
        {
            if (!isGemTab)
            {
                UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
            }
            else
            {
                UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
            }
            UIMapHandle.Instance.shopController.isUpgrade = true;
        }
        else if (UIGamePlayHandle.Instance != null)
        {
            if (!isGemTab)
            {
                UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
            }
            else
            {
                UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
            }
            UIGamePlayHandle.Instance.shopController.isUpgrade = true;
        }
    }
}
