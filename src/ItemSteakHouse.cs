/*
 * Shows one steakhouse kitchen item on the upgrade screen as locked, newly unlocked, upgradeable
 * or fully upgraded. On Start the item's id picks its upgrade level from GameSetting and a sprite
 * prefix. The current and next rank rows are then read from the Upgrade_4 SQLite table, and the
 * row's unlock level is compared with the player's saved level for the current restaurant. The
 * first time an unlocked item is shown, a chain of coroutines and tweens plays an unbox reveal,
 * and a PlayerPrefs key is stored so the reveal happens once. Clicking passes current and next
 * stats and prices to InfoUpgrade, and OnUpgradeSuccess replays a pop and reloads.
 */
using Mono.Data.Sqlite;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Item trên steakhouse
/// </summary>
public class ItemSteakHouse : MonoBehaviour {

    /* <summary>
    * Spine hiệu ứng
    */
    [SerializeField] public SkeletonGraphic _spineEffect; // BTN
    public float indexScroll;

    /* <summary>
     * object lock
     */
    [SerializeField]
    public GameObject ObjLockItem;

    [SerializeField]
    public GameObject objUnlockItem;

    [SerializeField]
    public GameObject objBest;

    /* <summary>
     * star
     */
    [SerializeField]
    private Image imgStar;

    /* <summary>
     * id Item 
     */
    public int id;
    public Image imgItem;

    string path = "";

    /* <summary>
     * gia upgrade
     */
    public int[] itemData = new int[4];
    public int[] itemDataUpgrade = new int[4];
    String strName = string.Empty;

    /// <summary>
    /// The commands and readers are fields but are created, read and closed inside each load
    /// method, so they carry no state between calls.
    /// </summary>
    SqliteCommand _cmd;
    SqliteCommand _cmd1;

    SqliteDataReader _reader;
    SqliteDataReader _reader1;

    public string itemName;
    public int coinPrice;
    public int gemPrice;
    /// <summary>
    /// Set from column 4 of the current rank row, then overwritten by LoadUnlockUpgrade with the
    /// next rank row's value.
    /// </summary>
    public int levelUnlock;
    /// <summary>
    /// Column 7 of the next rank row, reset to 0 by LoadUnlockUpgrade when the item is already at
    /// rank 3.
    /// </summary>
    public int indexRecomed;
    /// <summary>
    /// Set once the upgrade index reaches 3; nothing in this class sets it back to false.
    /// </summary>
    public bool isUpFull = false;
    public GameObject ObjRecomemend;
    /// <summary>
    /// The unlock object's scale saved before it is shrunk to zero for the reveal; it stays
    /// Vector3.zero until a first reveal starts, which is how OnDisable knows a reveal may be
    /// pending.
    /// </summary>
    Vector3 _itemScale;
    int _rank;
    private void Start()
    {
        // Builds the display from whatever upgrade level GameSetting holds for this id when the
        // object first becomes active.
        OnSetItemData(this.id, true);
    }

    private void OnDisable()
    {
        // The unlock key is already saved, so an unlock animation cut short by the panel closing
        // is finished here at once.
        if (_itemScale != Vector3.zero && objUnlockItem.transform.localScale != _itemScale)
        {
            // DOKill(false) stops the tweens without running their OnComplete callbacks, so the
            // lock object the last callback would hide is hidden by hand below.
            objUnlockItem.transform.DOKill(false);
            objUnlockItem.transform.localScale = _itemScale;
            ObjLockItem.SetActive(false);
        }
    }


    public void OnPlayEffectSpine()
    {
        _spineEffect.gameObject.SetActive(true);
        // Initialize(true) rebuilds the skeleton, so the looping "animation" starts from its first
        // frame on each click.
        _spineEffect.Initialize(true);
        _spineEffect.AnimationState.SetAnimation(0, "animation", true);
    }

    /* <summary>
    * set toan bo item ttrong steakhouse
    */
    private void OnSetItemData(int id, bool sortingOrder = false)
    {

        // Only ids 1 to 13 are handled; any other id loads nothing and leaves the prefab's default
        // visuals.
        switch (id)
        {
            case 1:
                OnSetData(1, GameSetting.Machine_Votka_Up, "shmayruou_", sortingOrder);
                break;
            case 2:
                OnSetData(2, GameSetting.Pan_Meat_Up, "shoven_meat_", sortingOrder);
                break;
            case 3:
                OnSetData(3, GameSetting.Pan_Chicken_Up, "shoven_chicken_", sortingOrder);
                break;
            case 4:
                OnSetData(4, GameSetting.Pot_Soup_Up, "shnoisoup_", sortingOrder);
                break;
            case 5:
                OnSetData(5, GameSetting.Bittet_Up, "shbittet_", sortingOrder);
                break;
            case 6:
                OnSetData(6, GameSetting.Mangtay_Up, "shmangtay_", sortingOrder);
                break;
            case 7:
                OnSetData(7, GameSetting.Bap_Up, "shbap_", sortingOrder);
                break;
            case 8:
                OnSetData(8, GameSetting.SotBittet_Up, "shsauce_", sortingOrder);
                break;
            case 9:
                OnSetData(9, GameSetting.Duiga_Up, "shduiga_", sortingOrder);
                break;
            case 10:
                OnSetData(10, GameSetting.Rauga_Up, "shlectuce_", sortingOrder);
                break;
            case 11:
                OnSetData(11, GameSetting.Tuongot_Up, "shketchup_", sortingOrder);
                break;
            case 12:
                OnSetData(12, GameSetting.Votka_Up, "shcup_full_", sortingOrder);
                break;
            case 13:
                OnSetData(13, GameSetting.Khoaitay_Up, "shkhoaitay_", sortingOrder);
                break;
        }
    }

    /* <summary>
     * set data Upgrade
     */
    private void OnSetData(int idProduct, int indexUpgrade, string path, bool sortingOrder = false)
    {
        // The key is per restaurant, and PlayerPrefs.GetInt returns 0 when the key is absent, so
        // before any level is saved every item with an unlock level above 0 shows as locked.
        int _levelPlayer = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);

        // Must run before the lock check, since levelUnlock and itemName both come from this
        // query.
        OnLoadItemData(idProduct, indexUpgrade);
        // set Lock trong truong hop: lockath > Level
        if (levelUnlock > _levelPlayer)
        {
            OnShowLockItem();
            return;
        }
        else
        {
            // Index 3 is the top rank; for example, index 2 goes to the unlock view and index 3 to
            // the full view with the best badge.
            if (indexUpgrade < 3)
                OnShowUnlockItem(indexUpgrade, path, sortingOrder);
            else
            {
                isUpFull = true;
                OnShowFullItem(path, sortingOrder);
            }
        }
    }

    /* <summary>
     * show lock item
     */
    void OnShowLockItem()
    {
        objUnlockItem.SetActive(false);
        ObjLockItem.SetActive(true);
    }

    /* <summary>
     * show unlock item
     */
    void OnShowUnlockItem(int indexUpgrade, string path, bool sortingOrder)
    {
        // The key joins the item name read from the database with the restaurant id, so each
        // restaurant tracks its own reveals.
        if (PlayerPrefs.HasKey("Unlocked: " + itemName + GameSetting.IDRestaurant))
        {
            objUnlockItem.SetActive(true);
            ObjLockItem.SetActive(false);
        }
        else
        {
            // Both objects stay active so the lock's unbox animation plays over the item while the
            // item grows from zero scale.
            ObjLockItem.SetActive(true);
            objUnlockItem.SetActive(true);
            _itemScale = objUnlockItem.transform.localScale;
            objUnlockItem.transform.localScale = Vector3.zero;
            StartCoroutine("playUnbox");
            // Saved as soon as the reveal starts, so it does not replay on the next opening even
            // if cut short; OnDisable finishes the visuals in that case.
            PlayerPrefs.SetString("Unlocked: " + itemName + GameSetting.IDRestaurant, "OK");
        }

        string namePath;
        // The sprite shows the next rank: for example, prefix "shbap_" at index 0 gives "shbap_1".
        if (indexUpgrade < 3)
            namePath = path + (indexUpgrade + 1).ToString();
        else
            namePath = path + indexUpgrade.ToString();
        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, namePath);
        // Star sprite is loaded by name from Resources, for example "starUp2" at index 2.
        imgStar.sprite = Resources.Load<Sprite>("starUp" + indexUpgrade);

    }

    IEnumerator playUnbox()
    {
        // Reveal timeline: 0.5 s wait, unbox animation on the lock's skeleton, then playUnlock.
        yield return new WaitForSeconds(0.5f);
        ObjLockItem.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "unbox", false);
        StartCoroutine("playUnlock");
    }

    IEnumerator playUnlock()
    {
        yield return new WaitForSeconds(0.8f);
        // After a further 0.8 s the item scales to 115% of its saved size over 0.5 s, then back
        // over 0.2 s, and only then is the lock hidden, about 2 s in all.
        DG.Tweening.ShortcutExtensions.DOScale(objUnlockItem.transform, _itemScale * 1.15f, 0.5f).OnComplete(() =>
        {
            DG.Tweening.ShortcutExtensions.DOScale(objUnlockItem.transform, _itemScale, 0.2f).OnComplete(() =>
            {
                ObjLockItem.SetActive(false);

            }); // Effect unlock

        });
    }

    /* <summary>
     * show full item 
     */
    void OnShowFullItem(string path, bool isOrder)
    {
        objUnlockItem.SetActive(true);
        ObjLockItem.SetActive(false);
        // The full view always uses the rank 3 sprite and star, whatever the stored index.
        imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, path + "3");
        imgStar.sprite = Resources.Load<Sprite>("starUp3");
        objBest.SetActive(true);
    }

    /* <summary>
     * show Lock
     */
    public void OnShowLock()
    {
        // Passes this item's id and required level to InfoUpgrade.
        InfoUpgrade.Instance.ShowLockItem(id, levelUnlock);
    }

    /* <summary>
     * show off Upgrade
     */
    public void OnUpgradeSuccess(int id)
    {
        // Hides the recommendation marker, plays the pop effect and reloads the display from
        // whatever GameSetting now holds for the given id.
        AudioManage.instance.PlayUpgrade();
        ObjRecomemend.SetActive(false);
        OnPlayEffect();
        OnSetItemData(id);
    }
    void OnUpdateProgress()
    {
        // Adds one to the saved upgrade counter, which starts from 0 when the key is absent.
        var progress = PlayerPrefs.GetInt("STEAKHOUSE_UPGRADE_PROGRESS");
        progress++;
        UserDataUtils.SetInt("STEAKHOUSE_UPGRADE_PROGRESS", progress);
    }


    /* <summary>
     * click upgrade item
     */
    public void OnClickUpgradeButton()
    {
        AudioManage.instance.PlayButtonClick();
        // Turns on the spine highlight for the entries in the panel's list whose id matches this
        // one and turns it off on all others.
        for (int i = 0; i < UIUpgradeSteakHouse.Instance.LstItemHandle.Length; i++)
        {
            if (UIUpgradeSteakHouse.Instance.LstItemHandle[i].id == id)
            {
                UIUpgradeSteakHouse.Instance.LstItemHandle[i].OnPlayEffectSpine();
            }
            else
            {
                UIUpgradeSteakHouse.Instance.LstItemHandle[i]._spineEffect.gameObject.SetActive(false);
            }
        }
        // Ids 1 to 4 show two stats and ids 5 to 13 show a single "Price" stat with zeros for the
        // second pair; the final two numbers differ per case as written.
        switch (id)
        {
            case 1:
                // For this id, the second stat pair is the current upgrade level and that level
                // plus one, labelled "Slots", rather than database columns.
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Machine_Votka_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        GameSetting.Machine_Votka_Up, GameSetting.Machine_Votka_Up + 1,
                        coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                break;
            case 2:
                // At upgrade level 1 the second stat is labelled "Slots" with a final argument of
                // 3; otherwise it is "Time Burn" with 2.
                if (GameSetting.Pan_Meat_Up == 1)
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Meat_Up,
                            id, itemData[0], itemDataUpgrade[0],
                            itemData[1], itemDataUpgrade[1],
                            coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                }
                else
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Meat_Up,
                            id, itemData[0], itemDataUpgrade[0],
                            itemData[1], itemDataUpgrade[1],
                            coinPrice, gemPrice, "Time Cook", "Time Burn", 2, 2);
                }
                break;
            case 3:
                // Same two-label rule as id 2, driven by the chicken pan's level.
                if (GameSetting.Pan_Chicken_Up == 1)
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Chicken_Up,
                            id, itemData[0], itemDataUpgrade[0],
                            itemData[1], itemDataUpgrade[1],
                            coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                }
                else
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Chicken_Up,
                            id, itemData[0], itemDataUpgrade[0],
                            itemData[1], itemDataUpgrade[1],
                            coinPrice, gemPrice, "Time Cook", "Time Burn", 2, 2);
                }
                break;
            case 4:
                // Like id 1, the second pair is the pot's level and that level plus one.
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pot_Soup_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        GameSetting.Pot_Soup_Up, GameSetting.Pot_Soup_Up + 1,
                        coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
                break;
            case 5:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Bittet_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 6:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Mangtay_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 7:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Bap_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 8:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.SotBittet_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 9:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Duiga_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 10:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Rauga_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 11:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Tuongot_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 12:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Votka_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
            case 13:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Khoaitay_Up,
                        id, itemData[0], itemDataUpgrade[0],
                        0, 0,
                        coinPrice, gemPrice, "Price", "", 1, 0);
                break;
        }
    }

    /// <summary>
    /// Returns the next rank, 1 to 3, for levels below 3, and 0 at the top level; for example,
    /// level 1 gives 2. For an id outside 1 to 13 the field keeps its last value.
    /// </summary>
    int CheckRank()
    {
        switch (id)
        {
            case 1:
                if (GameSetting.Machine_Votka_Up < 3)
                    _rank = GameSetting.Machine_Votka_Up + 1;
                else
                    _rank = 0;

                break;

            case 2:
                if (GameSetting.Pan_Meat_Up < 3)
                    _rank = GameSetting.Pan_Meat_Up + 1;
                else
                    _rank = 0;

                break;

            case 3:
                if (GameSetting.Pan_Chicken_Up < 3)
                    _rank = GameSetting.Pan_Chicken_Up + 1;
                else
                    _rank = 0;
                break;

            case 4:
                if (GameSetting.Pot_Soup_Up < 3)
                    _rank = GameSetting.Pot_Soup_Up + 1;
                else
                    _rank = 0;
                break;

            case 5:
                if (GameSetting.Bittet_Up < 3)
                    _rank = GameSetting.Bittet_Up + 1;
                else
                    _rank = 0;
                break;

            case 6:
                if (GameSetting.Mangtay_Up < 3)
                    _rank = GameSetting.Mangtay_Up + 1;
                else
                    _rank = 0;
                break;

            case 7:
                if (GameSetting.Bap_Up < 3)
                    _rank = GameSetting.Bap_Up + 1;
                else
                    _rank = 0;
                break;

            case 8:
                if (GameSetting.SotBittet_Up < 3)
                    _rank = GameSetting.SotBittet_Up + 1;
                else
                    _rank = 0;
                break;

            case 9:
                if (GameSetting.Duiga_Up < 3)
                    _rank = GameSetting.Duiga_Up + 1;
                else
                    _rank = 0;
                break;

            case 10:
                if (GameSetting.Rauga_Up < 3)
                    _rank = GameSetting.Rauga_Up + 1;
                else
                    _rank = 0;
                break;

            case 11:
                if (GameSetting.Tuongot_Up < 3)
                    _rank = GameSetting.Tuongot_Up + 1;
                else
                    _rank = 0;
                break;

            case 12:
                if (GameSetting.Votka_Up < 3)
                    _rank = GameSetting.Votka_Up + 1;
                else
                    _rank = 0;
                break;

            case 13:
                if (GameSetting.Khoaitay_Up < 3)
                    _rank = GameSetting.Khoaitay_Up + 1;
                else
                    _rank = 0;
                break;
        }

        return _rank;
    }

    public void LoadUnlockUpgrade()
    {
        int rank = CheckRank();
        // At the top rank there is nothing to recommend, so the database is not opened.
        if (rank == 0)
        {
            indexRecomed = 0;
            return;
        }
        ConnectDB.Connect();
        // The query is parameterised on product id and rank.
        string strQuery = "select * from Upgrade_4 where IdProduct=@id and Rank=@rank";
        _cmd = new SqliteCommand(strQuery, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", rank.ToString());
        _reader = _cmd.ExecuteReader();


        // If several rows match, the last row read wins; if none match, indexRecomed and
        // levelUnlock keep their previous values.
        while (_reader.Read())
        {
            indexRecomed = _reader.GetInt32(7);
            levelUnlock = _reader.GetInt32(4);
        }
        // Closes the command, reader and shared connection so the next load can reopen it.
        _cmd.Dispose();
        _reader.Close();
        ConnectDB._conn.Close();
    }

    /* <summary>
     * lay data tu sql
     */

    private void OnLoadItemData(int id, int index)
    {
        ConnectDB.Connect();

        string strQuery = "SELECT * from Upgrade_4 WHERE IdProduct=@id and Rank=@rank";

        string str1 = "select * from Upgrade_4 where IdProduct=@id and Rank=@rank";
        // At index 3 the next rank is also 3, so both queries read the same row and the upgrade
        // values equal the current ones.
        int nextRank;
        if (index < 3)
        {
            nextRank = index + 1;
        }
        else
        {
            nextRank = index;
        }

        _cmd = new SqliteCommand(strQuery, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();

        _cmd1 = new SqliteCommand(str1, ConnectDB._conn);
        _cmd1.Parameters.AddWithValue("@id", id.ToString());
        _cmd1.Parameters.AddWithValue("@rank", nextRank.ToString());
        // Both readers are open at once on the same connection, one for the current rank and one
        // for the next rank.
        _reader1 = _cmd1.ExecuteReader();

        // Column map of the current row: 5 name, 2 first stat, 8 second stat, 4 unlock level, 9
        // third stat; with no matching row the fields keep their old values.
        while (_reader.Read())
        {
            itemName = _reader.GetString(5);
            itemData[0] = _reader.GetInt32(2);
            itemData[1] = _reader.GetInt32(8);
            levelUnlock = _reader.GetInt32(4);
            itemData[2] = _reader.GetInt32(9);
        }

        // From the next rank row: 3 coin price, 6 gem price, and stats from columns 2, 8 and 9.
        while (_reader1.Read())
        {
            coinPrice = _reader1.GetInt32(3);
            gemPrice = _reader1.GetInt32(6);
            itemDataUpgrade[0] = _reader1.GetInt32(2);
            itemDataUpgrade[1] = _reader1.GetInt32(8);
            itemDataUpgrade[2] = _reader1.GetInt32(9);
        }
        // The readers are closed before the connection; the commands are not disposed here.
        _reader.Close();
        _reader1.Close();
        ConnectDB._conn.Close();
    }

    /* <summary>
     * Effect
     */
    private void OnPlayEffectUpgrade()
    {
        imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1f) * 1, 0.1f).OnComplete(() =>
        {
            imgItem.transform.DOLocalMoveY(80f, 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOLocalMoveY(74, 0.1f);
            });
            imgItem.transform.DOScale(new Vector3(1, 1.2f, 0), 0.1f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1f) * 1, 0.1f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1f, 1f, 1f) * 1, 0.1f);
                });
            });
        });
    }

    private void OnPlayEffect()
    {
        // An x scale of exactly -1 marks a mirrored image, and the pop keeps that sign so the flip
        // survives: 0 to 1.2 over 0.5 s, to 0.9 over 0.2 s, to 1 over 0.2 s, then a 0.2 s hold at
        // 1.
        if (imgItem.transform.localScale.x == -1)
        {
            imgItem.transform.localScale = Vector3.zero;
            imgItem.transform.DOScale(new Vector3(-1.2f, 1.2f, 1) * 1, 0.5f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(-0.9f, 0.9f, 1) * 1, 0.2f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(-1f, 1f, 1f) * 1, 0.2f).OnComplete(() =>
                    {
                        imgItem.transform.DOScale(new Vector3(-1f, 1f, 1f) * 1, 0.2f).OnComplete(()=> {

                        });
                    });
                });
            });
        }
        else
        {
            // The unmirrored case uses the same timings with positive scales.
            imgItem.transform.localScale = Vector3.zero;
            imgItem.transform.DOScale(new Vector3(1.2f, 1.2f, 1) * 1, 0.5f).OnComplete(() =>
            {
                imgItem.transform.DOScale(new Vector3(0.9f, 0.9f, 1f) * 1, 0.2f).OnComplete(() =>
                {
                    imgItem.transform.DOScale(new Vector3(1f, 1f, 1f) * 1, 0.2f).OnComplete(() =>
                    {
                        imgItem.transform.DOScale(new Vector3(1f, 1f, 1f) * 1, 0.2f).OnComplete(() => {

                        });
                    });


                });
            });
        }
    }

    private void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
    {
        tweenEffect.Kill();
        tweenEffect.Restart(true);

        tweenEffect = (obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1) * 1, 0.5f).SetUpdate(true)).OnComplete(() =>
        (obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f) * 1, 0.2f).SetUpdate(true)).OnComplete(() =>
        (obj.transform.DOScale(new Vector3(1f, 1f, 1f) * 1, 0.2f).SetUpdate(true)).OnComplete(() =>
        (obj.transform.DOScale(new Vector3(1f, 1f, 1f) * 1, 0.2f).SetUpdate(true)).OnComplete(() =>
        {

        }))));

        if (loop)
        {
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }
    }
    void sendToFirebaseProperties()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("Machine_Votka_Up", PlayerPrefsX.GetInt("Machine_Votka_Up", 1).ToString());
        dictionary.Add("Pan_Meat_Up", PlayerPrefsX.GetInt("Pan_Meat_Up", 1).ToString());
        dictionary.Add("Pan_Chicken_Up", PlayerPrefsX.GetInt("Pan_Chicken_Up", 1).ToString());
        dictionary.Add("Pot_Soup_Up", PlayerPrefsX.GetInt("Pot_Soup_Up", 1).ToString());
        dictionary.Add("Bittet_Up", PlayerPrefsX.GetInt("Bittet_Up", 1).ToString());
        dictionary.Add("Mangtay_Up", PlayerPrefsX.GetInt("Mangtay_Up", 1).ToString());
        dictionary.Add("Bap_Up", PlayerPrefsX.GetInt("Bap_Up", 1).ToString());
        dictionary.Add("SotBittet_Up", PlayerPrefsX.GetInt("SotBittet_Up", 1).ToString());
        dictionary.Add("Duiga_Up", PlayerPrefsX.GetInt("Duiga_Up", 1).ToString());
        dictionary.Add("Rauga_Up", PlayerPrefsX.GetInt("Rauga_Up", 1).ToString());
        dictionary.Add("Tuongot_Up", PlayerPrefsX.GetInt("Tuongot_Up", 1).ToString());
        dictionary.Add("Votka_Up", PlayerPrefsX.GetInt("Votka_Up", 1).ToString());
        dictionary.Add("Khoaitay_Up", PlayerPrefsX.GetInt("Khoaitay_Up", 1).ToString());

        MyFirebaseTracking.SetUserProperties("ItemSteakHouse", Newtonsoft.Json.JsonConvert.SerializeObject(dictionary));
    }
}
