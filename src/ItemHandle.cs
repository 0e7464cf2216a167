/*
 * Shows one of thirteen upgradeable kitchen items in an upgrade panel and handles that item's
 * upgrade button. On start and after each upgrade, the item's id picks its current level from
 * GameSetting and a sprite path pattern. OnLoadItemData then reads the current-rank and next-rank
 * rows of the SQLite table Upgrade_2 into the public fields. The restaurant level saved in
 * PlayerPrefs decides whether the card shows locked, unlocked or maxed at level 3. A first unlock
 * plays a timed unbox-then-grow sequence once, remembered by a PlayerPrefs key built from the
 * loaded item name, and the upgrade button passes the loaded stats and prices to the shared
 * InfoUpgrade dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;
using Spine.Unity;
using DG.Tweening;
using UnityEngine.UI;

public class ItemHandle : MonoBehaviour
{

    #region References
    string path = "";
    /// <summary>
    /// Stats from the current rank row: slot 0 from column 2, slot 1 from column 8 and slot 2 from
    /// column 9, filled by OnLoadItemData.
    /// </summary>
    public int[] itemData        = new int[4];
    /// <summary>
    /// The same three stats, read from the next rank row, so the info dialog can show before and
    /// after values side by side.
    /// </summary>
    public int[] itemDataUpgrade = new int[4];
    /// <summary>
    /// Highlight effect that OnPlayEffectSpine turns on; any card's upgrade button turns it off on
    /// every other card.
    /// </summary>
    [SerializeField] public SkeletonGraphic _spineEffect;

    string strName = string.Empty;
    public float indexScroll;

    [SerializeField] public GameObject ObjLockItem;
    [SerializeField] public GameObject objUnlockItem;
    [SerializeField] public GameObject objBest;
    [SerializeField] private Image imgStar;
    #endregion

    #region Data    
    /// <summary>
    /// Product id from 1 to 13; it selects the GameSetting level, the sprite path, the database
    /// rows and the info dialog layout.
    /// </summary>
    public int id;
    [SerializeField] public Image imgItem;
    /// <summary>
    /// Command and reader fields shared by both database loads; each load replaces them.
    /// </summary>
    SqliteCommand _cmd;
    SqliteCommand _cmd1;
    SqliteDataReader _reader;
    SqliteDataReader _reader1;
    public string itemName;
    public int coinPrice;
    public int gemPrice;
    /// <summary>
    /// Unlock level from the database, compared with the saved restaurant level in OnSetData.
    /// </summary>
    public int levelUnlock;
    /// <summary>
    /// Recommendation value from column 7 of the next rank row; LoadUnlockUpgrade sets it to 0 when
    /// the item is maxed.
    /// </summary>
    public int indexRecomed;
    /// <summary>
    /// Set to true once the item is shown at level 3; nothing in this class sets it back to false.
    /// </summary>
    public bool isUpFull;
    public GameObject ObjRecomemend;
    /// <summary>
    /// Scale the unlocked view had before the unbox animation shrank it. It stays Vector3.zero
    /// until an unlock animation starts, which is how OnDisable tells whether one ever ran.
    /// </summary>
    Vector3 _itemScale;
    /// <summary>
    /// Last value computed by CheckRank; an id outside 1 to 13 leaves it unchanged.
    /// </summary>
    int _rank = 0;
    #endregion
    #region Default Func

    private void Start()
    {
        // Builds the card from id on the first frame the component is active.
        OnSetItemData(id, true);
    }

    private void OnDisable()
    {
        // The unlock key is already saved, so an unlock animation cut short by the panel closing
        // is finished here at once.
        if (_itemScale != Vector3.zero && objUnlockItem.transform.localScale != _itemScale)
        {
            // Kills the scale tweens without completing them, so their OnComplete callbacks never
            // fire and the lock is hidden by the lines below instead.
            objUnlockItem.transform.DOKill(false);
            objUnlockItem.transform.localScale = _itemScale;
            ObjLockItem.SetActive(false);
        }
    }

    /// <summary>
    /// Turns this card's spine effect on, reinitialises it and loops the animation clip on track 0.
    /// </summary>
    public void OnPlayEffectSpine()
    {
        _spineEffect.gameObject.SetActive(true);
        _spineEffect.Initialize(true);
        _spineEffect.AnimationState.SetAnimation(0, "animation", true);
    }
    #endregion

    #region Internal Func
    /// <summary>
    /// Maps item ids 1 to 13 to their upgrade level field in GameSetting and to a sprite path with
    /// a {0} slot for the level folder; any other id returns without touching the card.
    /// </summary>
    private void OnSetItemData(int id, bool sortingOrder = false)
    {
        switch (id)
        {
            case 1:
                OnSetData(1, GameSetting.Machine_Coffee_Up, "Burger/Up{0}/coffee", sortingOrder);
                return;
            case 2:
                OnSetData(2, GameSetting.Pan_Burger_Up, "Burger/Up{0}/burgerpan", sortingOrder);
                return;
            case 3:
                OnSetData(3, GameSetting.Pan_Hotdog_Up, "Burger/Up{0}/sausagepan", sortingOrder);
                return;
            case 4:
                OnSetData(4, GameSetting.Machine_Fried_Up, "Burger/Up{0}/potato_machine", sortingOrder);
                return;
            case 5:
                OnSetData(5, GameSetting.Bun_Burger_Up, "Burger/Up{0}/hbg_bun", sortingOrder);
                return;
            case 6:
                OnSetData(6, GameSetting.Meat_Up, "Burger/Up{0}/meat_disk", sortingOrder);
                return;
            case 7:                
                OnSetData(7, GameSetting.Lectuce_Up, "Burger/Up{0}/lettuce", sortingOrder);
                return;
            case 8:                
                OnSetData(8, GameSetting.Tomato_Up, "Burger/Up{0}/tomato", sortingOrder);
                return;
            case 9:                
                OnSetData(9, GameSetting.Bun_Hotdog_Up, "Burger/Up{0}/hd_bun", sortingOrder);
                return;
            case 10:
                OnSetData(10, GameSetting.Sausage_Up, "Burger/Up{0}/sausage_disk", sortingOrder);
                return;
            case 11:                
                OnSetData(11, GameSetting.Chetkup_Up, "Burger/Up{0}/sauce", sortingOrder);
                return;
            case 12:                
                OnSetData(12, GameSetting.Coffee_Up, "Burger/Up{0}/coffee-cup", sortingOrder);
                return;
            case 13:                
                OnSetData(13, GameSetting.Fried_Up, "Burger/Up{0}/potato", sortingOrder);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Order matters here: OnLoadItemData must run first, because the lock test reads levelUnlock
    /// and OnShowUnlockItem builds its key from itemName. Example: with restaurant level 4, a
    /// levelUnlock of 5 shows the lock. A levelUnlock of 4 with upgrade level 1 shows the Up2
    /// sprite, and upgrade level 3 shows the maxed card.
    /// </summary>
    void OnSetData(int idProduct, int indexUpgrade, string path, bool sortingOrder = false)
    {
        
        // Level reached in the current restaurant. A missing key reads as 0, which locks every
        // item whose levelUnlock is above 0.
        int _indexKey = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);

        OnLoadItemData(idProduct, indexUpgrade);

        if (levelUnlock > _indexKey)
        {
            OnShowLockItem(sortingOrder);
        }
        else
        {
            if (indexUpgrade < 3)
            {
                OnShowUnlockItem(indexUpgrade, path, sortingOrder);
            }
            else
            {
                isUpFull = true;
                OnShowFullItem(path, sortingOrder);
            }
        }
    }

    void OnShowLockItem(bool sortingOrder = false)
    {
        objUnlockItem.SetActive(false);
        ObjLockItem.SetActive(true);
    }

    void OnShowUnlockItem(int indexUpgrade, string path, bool sortingOrder)
    {
        // The key joins the item name read from the database with the restaurant id, so each item
        // unlocks once per restaurant and the animation branch runs only that first time.
        if (PlayerPrefs.HasKey("Unlocked: " + itemName + GameSetting.IDRestaurant))
        {
            objUnlockItem.SetActive(true);
            ObjLockItem.SetActive(false);
        }
        else
        {
            // Both views stay active during the animation: the lock plays its unbox clip on top
            // while the unlocked view grows from zero scale.
            ObjLockItem.SetActive(true);
            objUnlockItem.SetActive(true);
            _itemScale = objUnlockItem.transform.localScale;
            objUnlockItem.transform.localScale = Vector3.zero;
            StartCoroutine("playUnbox");
            // The key is saved before the animation ends, so closing the panel midway never
            // replays it; OnDisable snaps the card to its final state instead.
            PlayerPrefs.SetString("Unlocked: " + itemName + GameSetting.IDRestaurant, "OK");
        }        

        string imgPath = "";
        if (indexUpgrade < 3)
        {
            // The sprite shows the next level. For example, level 0 with the pattern
            // Burger/Up{0}/coffee loads Burger/Up1/coffee, while the star uses the current level,
            // here starUp0.
            imgPath = string.Format(path, indexUpgrade + 1);
        }
        else
        {
            imgPath = string.Format(path, indexUpgrade);
        }

        // Resources.Load returns null when no sprite exists at the path, which leaves the image
        // without a sprite.
        imgItem.sprite = Resources.Load<Sprite>(imgPath);
        imgStar.sprite = Resources.Load<Sprite>("starUp" + indexUpgrade);
    }

    /// <summary>
    /// First step of the unlock sequence: after 0.5 s the lock plays unbox once, then playUnlock
    /// takes over on this same component.
    /// </summary>
    IEnumerator playUnbox()
    {
        yield return new WaitForSeconds(0.5f);
        // The lock object must carry a SkeletonGraphic with an unbox animation, or this line
        // throws.
        ObjLockItem.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "unbox", false);
        StartCoroutine("playUnlock");
    }

    /// <summary>
    /// Grows the unlocked view to 1.15 times its saved scale in 0.5 s, settles it back in 0.2 s,
    /// and only then hides the lock. The whole sequence takes about 2 s from the start of
    /// playUnbox.
    /// </summary>
    IEnumerator playUnlock()
    {
        yield return new WaitForSeconds(0.8f);
        objUnlockItem.transform.DOScale(_itemScale * 1.15f, 0.5f).OnComplete(() =>{
            objUnlockItem.transform.DOScale(_itemScale, 0.2f).OnComplete(() =>{
                ObjLockItem.SetActive(false);
                
            });
        });
    }

    /// <summary>
    /// Maxed card: loads the level 3 sprite and starUp3 regardless of the stored level, and shows
    /// the best badge.
    /// </summary>
    void OnShowFullItem(string path, bool isOrder)
    {        
        objUnlockItem.SetActive(true);
        ObjLockItem.SetActive(false);
        imgItem.sprite = Resources.Load<Sprite>(string.Format(path, 3));
        imgStar.sprite = Resources.Load<Sprite>("starUp3");
        objBest.SetActive(true);
    }

    /// <summary>
    /// Re-reads the level from GameSetting through OnSetItemData, so the new level must already be
    /// stored there when this runs. The pop tween starts first, and the sprite swap follows in the
    /// same frame.
    /// </summary>
    public void OnUpgradeSuccess(int id)
    {
        AudioManage.instance.PlayUpgrade();
        ObjRecomemend.SetActive(false);
        OnPlayEffect();
        OnSetItemData(id, false);
    }
    
    void OnUpdateProgress()
    {
        // A missing key reads as 0, so the first call stores 1.
        int index = PlayerPrefs.GetInt("BURGER_UPGRADE_PROGRESS");
        index ++;
        UserDataUtils.SetInt("BURGER_UPGRADE_PROGRESS", index);
    }

    public void OnClickUpgradeButton()
    {
        AudioManage.instance.PlayButtonClick();
        // Only handles whose id equals this one play the spine effect and all others are hidden,
        // so with unique ids exactly one card is highlighted.
        for (int i = 0; i < UIUpgradeHandle.Instance.LstItemHandle.Length; i++)
        {
            if(UIUpgradeHandle.Instance.LstItemHandle[i].id == id)
            {
                UIUpgradeHandle.Instance.LstItemHandle[i].OnPlayEffectSpine();
                continue;
            }
            UIUpgradeHandle.Instance.LstItemHandle[i]._spineEffect.gameObject.SetActive(false);
        }
        // Each id sends the current-rank stat, the next-rank stat, the prices and the labels to
        // InfoUpgrade. Ids 1 and 4 pass the level and the level plus one as the second pair. Ids 2
        // and 3 choose Slots or Time Burn by whether their level is 1. Ids 5 to 13 send only a
        // Price row, with zeros for the second pair.
        switch (id)
        {
            case 1:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Machine_Coffee_Up, id, itemData[0], itemDataUpgrade[0],
                    GameSetting.Machine_Coffee_Up, GameSetting.Machine_Coffee_Up + 1, coinPrice, 
                    gemPrice, "Time Cook", "Slots", 2, 3);
                return;
            case 2:
                if (GameSetting.Pan_Burger_Up == 1)
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Burger_Up, id, itemData[0], itemDataUpgrade[0],
                        itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                }
                else
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Burger_Up, id, itemData[0], itemDataUpgrade[0],
                        itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Time Burn", 2, 2);
                }
                return;
            case 3:
                if (GameSetting.Pan_Hotdog_Up == 1)
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Hotdog_Up, id, itemData[0], itemDataUpgrade[0],
                        itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                }
                else
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Hotdog_Up, id, itemData[0], itemDataUpgrade[0],
                        itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Time Burn", 2, 2);
                }
                return;
            case 4:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Machine_Fried_Up, id, itemData[0], itemDataUpgrade[0],
                    GameSetting.Machine_Fried_Up, GameSetting.Machine_Fried_Up + 1, coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                return;
            case 5:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Bun_Burger_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            case 6:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Meat_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            case 7:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Lectuce_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            case 8:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Tomato_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            case 9:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Bun_Hotdog_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            case 10:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Sausage_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            case 11:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Chetkup_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            case 12:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Coffee_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            case 13:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Fried_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Spends coins and gems by passing negative amounts. The top bar effect is refreshed only when
    /// the map UI instance exists; otherwise only the totals change.
    /// </summary>
    void AddCoinsGem(int _coins, int _gems)
    {
        if (UIMapHandle.Instance != null)
        {
            GameConstan.AddCoin(-_coins, false);
            GameConstan.AddGem(-_gems, false);
            TopBarMap.Instance.UpdateCoinsGemEffect();
        }
        else
        {
            GameConstan.AddCoin(-_coins, false);
            GameConstan.AddGem(-_gems, false);
        }
    }

    /// <summary>
    /// Rank of the next purchase: a level below 3 gives the level plus one, and a level of 3 or
    /// more gives 0, meaning nothing is left to buy. Example: Meat_Up at 2 returns 3, and at 3 it
    /// returns 0.
    /// </summary>
    int CheckRank()
    {
        switch (id)
        {
            case 1:
                if (GameSetting.Machine_Coffee_Up < 3)
                {
                    _rank = GameSetting.Machine_Coffee_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                
                break;
            case 2:
                if (GameSetting.Pan_Burger_Up < 3)
                {
                    _rank = GameSetting.Pan_Burger_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 3:
                if (GameSetting.Pan_Hotdog_Up < 3)
                {
                    _rank = GameSetting.Pan_Hotdog_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 4:
                if (GameSetting.Machine_Fried_Up < 3)
                {
                    _rank = GameSetting.Machine_Fried_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 5:
                if (GameSetting.Bun_Burger_Up < 3)
                {
                    _rank = GameSetting.Bun_Burger_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 6:
                if (GameSetting.Meat_Up < 3)
                {
                    _rank = GameSetting.Meat_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 7:
                if (GameSetting.Lectuce_Up < 3)
                {
                    _rank = GameSetting.Lectuce_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 8:
                if (GameSetting.Tomato_Up < 3)
                {
                    _rank = GameSetting.Tomato_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 9:
                if (GameSetting.Bun_Hotdog_Up < 3)
                {
                    _rank = GameSetting.Bun_Hotdog_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 10:
                if (GameSetting.Sausage_Up < 3)
                {
                    _rank = GameSetting.Sausage_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 11:
                if (GameSetting.Chetkup_Up < 3)
                {
                    _rank = GameSetting.Chetkup_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 12:
                if (GameSetting.Coffee_Up < 3)
                {
                    _rank = GameSetting.Coffee_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
            case 13:
                if (GameSetting.Fried_Up < 3)
                {
                    _rank = GameSetting.Fried_Up + 1;
                }
                else
                {
                    _rank = 0;
                }

                break;
        }

        return _rank;
    }

    /// <summary>
    /// Loads the next rank row and overwrites levelUnlock with that row's column 4. Afterwards
    /// levelUnlock describes the next rank, not the current one that OnLoadItemData leaves it
    /// holding.
    /// </summary>
    public void LoadUnlockUpgrade()
    {
        int rank_ = CheckRank();
        if (rank_ == 0)
        {
            // A maxed item gets recommendation 0, and the database is not opened.
            indexRecomed = 0;
            return;
        }
        ConnectDB.Connect();
        string sqlQuery = "select * from Upgrade_2 where IdProduct=@idProduct and Rank=@rank";
        _cmd = new SqliteCommand(sqlQuery, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@idProduct", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", rank_.ToString());
        _reader = _cmd.ExecuteReader();

        // With no matching row, both fields keep their old values; with several rows, the last one
        // wins.
        while (_reader.Read())
        {
            indexRecomed = _reader.GetInt32(7);
            levelUnlock = _reader.GetInt32(4);          
        }

        _cmd.Dispose();
        _reader.Close();
        ConnectDB._conn.Close();
    }

    /// <summary>
    /// Both commands run on one shared connection that ConnectDB.Connect opens and this method
    /// closes at the end, so every call reopens it. The current query uses the level itself as the
    /// rank, so the table needs rank rows 0 to 3 for each product; the next query uses ranks 1 to
    /// 3.
    /// </summary>
    void OnLoadItemData(int id, int index)
    {
        ConnectDB.Connect();
        string str = "select * from Upgrade_2 where IdProduct=@idProduct and Rank=@rank";
        // nextRank is the rank bought next. Level 0 reads rank 1, level 2 reads rank 3, and level 3
        // stays on rank 3.
        int nextRank = 0;
        if (index < 3)
        {
            nextRank = index + 1;
        }
        else
        {
            nextRank = index;
        }

        _cmd = new SqliteCommand(str, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@idProduct", id.ToString());
        // The first command reads the current level as the rank; only the second command uses
        // nextRank.
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        _cmd1 = new SqliteCommand(str, ConnectDB._conn);
        _cmd1.Parameters.AddWithValue("@idProduct", id.ToString());
        _cmd1.Parameters.AddWithValue("@rank", nextRank.ToString());
        _reader1 = _cmd1.ExecuteReader();

        // A missing row leaves the previous name, stats and levelUnlock in place; several rows
        // leave the values of the last one.
        while (_reader.Read())
        {
            itemName = _reader.GetString(5);
            itemData[0] = _reader.GetInt32(2);
            itemData[1] = _reader.GetInt32(8);
            itemData[2] = _reader.GetInt32(9);
            levelUnlock = _reader.GetInt32(4);
        }
        // The first reader is closed before the second one is read; both were opened on the same
        // connection above.
        _cmd.Dispose();
        _reader.Close();
        while (_reader1.Read())
        {
            // Prices come from the next rank, that is, the cost of the next upgrade; at level 3
            // this is rank 3 again.
            coinPrice = _reader1.GetInt32(3);
            gemPrice = _reader1.GetInt32(6);
            itemDataUpgrade[0] = _reader1.GetInt32(2);
            itemDataUpgrade[1] = _reader1.GetInt32(8);
            itemDataUpgrade[2] = _reader1.GetInt32(9);
        }

        _reader1.Close();
        ConnectDB._conn.Close();       
    }

    void OnPlayEffectUpgrade()
    {
        // Squash-and-stretch bounce in 0.1 s steps: wide, then tall while hopping to local y 80,
        // then wide, then back to scale 1. The hop always ends at y 74, whatever the starting
        // position.
        imgItem.transform.DOScale(new Vector3(1.2f, 1, 1), 0.1f).OnComplete(() =>
        {
            imgItem.transform.DOLocalMoveY(80, 0.1f).OnComplete(()=> {
                imgItem.transform.DOLocalMoveY(74, 0.1f);
            });
            imgItem.transform.DOScale(new Vector3(1, 1.2f, 0), 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(1.2f, 1, 1), 0.1f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1, 1, 1), 0.1f);
                });
            });
        });
    }

    public void OnShowLockItem()
    {
        // Opens the locked-item info with levelUnlock as last loaded. That value comes from the
        // current rank after OnLoadItemData, or from the next rank after LoadUnlockUpgrade.
        InfoUpgrade.Instance.ShowLockItem(id, levelUnlock);
    }

    /// <summary>
    /// Pop-in from zero scale: 0.5 s to 1.2, 0.2 s to 0.9, then 0.2 s to 1. The sign of x is kept,
    /// so a mirrored sprite stays mirrored.
    /// </summary>
    void OnPlayEffect()
    {
        // Exact comparison: only an x scale of exactly -1 counts as mirrored, and any other value
        // takes the unmirrored path.
        if (imgItem.transform.localScale.x == -1)
        {
            imgItem.transform.localScale = Vector3.zero;
            imgItem.transform.DOScale(new Vector3(-1.2f, 1.2f, 1), 0.5f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(-0.9f, 0.9f, 1), 0.2f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(-1, 1, 1), 0.2f).OnComplete(()=>
                    {
                        imgItem.transform.DOScale(new Vector3(-1, 1, 1), 0.2f).OnComplete(() =>
                        {
                        });
                    });
                });
            });
        }
        else
        {
            imgItem.transform.localScale = Vector3.zero;
            imgItem.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.5f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(0.9f, 0.9f, 1), 0.2f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
                    {
                        imgItem.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
                        {
                        });
                    });
                });
            });
        }
    }

    void sendToFirebaseProperties()
    {
        // Collects all thirteen upgrade levels from PlayerPrefsX, with each missing key defaulting
        // to 1, and sends the map through JsonUtility.ToJson as the ItemBurger user property.
        Dictionary<string, string> list = new Dictionary<string, string>()
        {
            { "Machine_Coffee_Up", PlayerPrefsX.GetInt("Machine_Coffee_Up",1) + "" },
            { "Pan_Burger_Up", PlayerPrefsX.GetInt("Pan_Burger_Up",1) + "" },
            { "Pan_Hotdog_Up", PlayerPrefsX.GetInt("Pan_Hotdog_Up",1) + "" },
            { "Machine_Fried_Up", PlayerPrefsX.GetInt("Machine_Fried_Up",1) + "" },
            { "Bun_Burger_Up", PlayerPrefsX.GetInt("Bun_Burger_Up",1) + "" },
            { "Meat_Up", PlayerPrefsX.GetInt("Meat_Up",1) + "" },
            { "Lectuce_Up", PlayerPrefsX.GetInt("Lectuce_Up",1) + "" },
            { "Tomato_Up", PlayerPrefsX.GetInt("Tomato_Up",1) + "" },
            { "Bun_Hotdog_Up", PlayerPrefsX.GetInt("Bun_Hotdog_Up",1) + "" },
            { "Sausage_Up", PlayerPrefsX.GetInt("Sausage_Up",1) + "" },
            { "Chetkup_Up", PlayerPrefsX.GetInt("Chetkup_Up",1) + "" },
            { "Coffee_Up", PlayerPrefsX.GetInt("Coffee_Up",1) + "" },
            { "Fried_Up", PlayerPrefsX.GetInt("Fried_Up",1) + "" }
        };

        MyFirebaseTracking.SetUserProperties("ItemBurger", JsonUtility.ToJson(list));
    }
    #endregion
}
