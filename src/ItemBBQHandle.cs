/*
 * Drives one upgradable item card in the BBQ upgrade panel. On Start the card maps its id to that
 * item's current upgrade level in GameSetting and an art file name. It reads the current-rank and
 * next-rank rows of the Upgrade_1 table, then shows a lock overlay, an unlock reveal, or the maxed
 * look, depending on the restaurant level stored in PlayerPrefs. A first-time unlock is recorded
 * in PlayerPrefs and played as chained coroutines and tweens, which OnDisable finishes at once if
 * the card closes midway. Clicking the card highlights it among UIUpgradeBBQ's handles and opens
 * InfoUpgrade with the loaded stats and prices; after a successful upgrade the card is reloaded
 * and popped.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using System.Data;
using System;
using Spine.Unity;
using Random = UnityEngine.Random;

/// <summary>
/// Each instance is one card; several live in UIUpgradeBBQ.Instance.LstItemHandle and are told
/// apart only by id.
/// </summary>
public class ItemBBQHandle : MonoBehaviour
{
    /// <summary>
    /// Highlight animation for the selected card; OnClickUpgradeButton turns it on for this card
    /// and off for every other card.
    /// </summary>
    [SerializeField]public Spine.Unity.SkeletonGraphic _spineEffect;
    public float indexScroll;
    [SerializeField] public GameObject ObjLockItem;
    [SerializeField] public GameObject objUnlockItem;
    [SerializeField] public GameObject objBest;
    [SerializeField] Image imgStar;
    /// <summary>
    /// Item number 1 to 13; any other value matches no switch case, so nothing is loaded or opened
    /// for it.
    /// </summary>
    public int id;
    public Image imgItem;
    /// <summary>
    /// Commands and readers are shared by the database methods; each call replaces them with new
    /// ones on a freshly opened ConnectDB connection.
    /// </summary>
    SqliteCommand _cmd, _cmd1;
    SqliteDataReader _reader, _reader1;
    string path = "";
    /// <summary>
    /// Stats of the current rank row: slots 0, 1 and 2 come from table columns 2, 8 and 9; slot 3
    /// is never written here.
    /// </summary>
    public int[] itemData = new int[4];
    /// <summary>
    /// The same three stat columns read from the next rank row, or from the rank 3 row again once
    /// the item is maxed.
    /// </summary>
    public int[] itemDataUpgrade = new int[4];
    string strName=string.Empty;
    public string itemName;
    public int coinPrice;
    public int gemPrice;
    public int levelUnlock;
    /// <summary>
    /// Column 7 of the next rank's row, set by LoadUnlockUpgrade; 0 when the item is already at
    /// rank 3.
    /// </summary>
    public int indexRecomed;
    /// <summary>
    /// Set when the item reaches rank 3 and never cleared in this class.
    /// </summary>
    public bool isUpFull;
    public GameObject ObjRecomemend;
    /// <summary>
    /// Original scale of the reveal object, stored only on a first-time unlock; otherwise it stays
    /// zero, which OnDisable uses to tell whether a reveal was started.
    /// </summary>
    Vector3 _itemScale;
    private void Start()
    {
        // Builds the card the first time it becomes active; later refreshes go through
        // OnUpgradeSuccess.
        OnSetItemData(id, true);
    }

    private void OnDisable()
    {
        // The unlock key is already saved, so an unlock animation cut short by the panel closing
        // is finished here at once.
        if (_itemScale != Vector3.zero && objUnlockItem.transform.localScale != _itemScale)
        {
            // DOKill(false) stops the tweens without completing them, so the callback that hides
            // the lock overlay never runs; the next lines restore the scale and hide the overlay
            // by hand. Coroutines also stop when the object is disabled, so a reveal still waiting
            // in playUnbox or playUnlock arrives here with a zero scale and is finished the same
            // way.
            objUnlockItem.transform.DOKill(false);
            objUnlockItem.transform.localScale = _itemScale;
            ObjLockItem.SetActive(false);
        }
    }

    public void OnPlayEffectSpine()
    {
        _spineEffect.gameObject.SetActive(true);
        // Initialize(true) rebuilds the skeleton state before track 0 is set to loop the animation
        // named animation, so the highlight starts over each time the card is chosen.
        _spineEffect.Initialize(true);
        _spineEffect.AnimationState.SetAnimation(0, "animation", true);
    }

    void OnSetItemData(int id, bool sortingOrder = false)
    {
        // Maps the id to its current upgrade level from GameSetting and the file name of its art,
        // e.g. id 6 becomes level GameSetting.BBQCorn_Up and file name corn.
        switch (id)
        {
            case 1:
                OnSetData(1, GameSetting.BBQMachineBeer_Up, "machinebeer", sortingOrder);
                break;
            case 2:
                OnSetData(2, GameSetting.BBQPanMeat_up, "panmeat", sortingOrder);
                break;
            case 3:
                OnSetData(3, GameSetting.BBQPanShirmp_Up, "panshirmp", sortingOrder);
                break;
            case 4:
                OnSetData(4, GameSetting.BBQPotSoup_Up, "potSoup", sortingOrder);
                break;
            case 5:
                OnSetData(5, GameSetting.BBQMeat_Up, "meat", sortingOrder);
                break;
            case 6:
                OnSetData(6, GameSetting.BBQCorn_Up, "corn", sortingOrder);
                break;
            case 7:
                OnSetData(7, GameSetting.BBQChili_Up, "chili", sortingOrder);
                break;
            case 8:
                OnSetData(8, GameSetting.BBQSuppose_Up, "suppose", sortingOrder);
                break;
            case 9:
                OnSetData(9, GameSetting.BBQShirmp_Up, "shirmp", sortingOrder);
                break;
            case 10:
                OnSetData(10, GameSetting.BBQCucumber_Up, "cucumber", sortingOrder);
                break;
            case 11:
                OnSetData(11, GameSetting.BBQLemon_Up, "lemon", sortingOrder);
                break;
            case 12:
                OnSetData(12, GameSetting.BBQSoup_Up, "soup", sortingOrder);
                break;
            case 13:
                OnSetData(13, GameSetting.BBQBeer_Up, "beer1", sortingOrder);
                break;
        }
    }

    private void OnSetData(int idProduct, int indexUpgrade, string path, bool sortingOrder = false)
    {
        // Progress of the current restaurant, read as 0 when the key has never been saved.
        int levelUnlockRestaurant =
                PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);
        // Must run before the level check: it sets levelUnlock and itemName, which the check and
        // the unlock key below depend on.
        OnLoadItemData(idProduct, indexUpgrade);
        // An item needing a higher level than the restaurant has stays locked with no art.
        // Example: levelUnlock 5 with restaurant level 3 shows the lock; at restaurant level 5 the
        // card goes on to the unlocked branches.
        if (levelUnlock > levelUnlockRestaurant)
        {   
            OnShowLockItem();
            return;
        }
        // Levels below 3 still have a next rank to show; 3 is the cap and shows the full item.
        if (indexUpgrade < 3)
        {
            // checks if you've unlocked recently
            OnShowUnlockItem(indexUpgrade, path, sortingOrder);
        }
        else
        {
            isUpFull = true;
            OnShowFullItem(path, sortingOrder);
        }
    }

    void OnShowLockItem()
    {
        objUnlockItem.SetActive(false);
        ObjLockItem.SetActive(true);
    }

    void OnShowUnlockItem(int indexUpgrade, string path, bool sortingOrder)
    {
        // The key combines item name and restaurant, so the reveal plays once per item in each
        // restaurant.
        if (PlayerPrefs.HasKey("Unlocked: " + itemName + GameSetting.IDRestaurant))
        {
            objUnlockItem.SetActive(true);
            ObjLockItem.SetActive(false);
        }
        else
        {
            ObjLockItem.SetActive(true);
            objUnlockItem.SetActive(true);
            // The current scale is remembered before shrinking to zero so the reveal can grow back
            // to it and OnDisable can restore it.
            _itemScale = objUnlockItem.transform.localScale;
            objUnlockItem.transform.localScale = Vector3.zero;
            StartCoroutine("playUnbox");
            
            // The key is written right away, not when the animation ends, so reopening the panel
            // mid-reveal shows the item as already unlocked.
            PlayerPrefs.SetString("Unlocked: " + itemName + GameSetting.IDRestaurant, "OK");
        }
        // indexUpgrade is always below 3 here, so it always becomes the next rank: the star shows
        // the current rank and the art comes from the next rank's folder. Example: corn at rank 1
        // loads star starUp1 and art BBQ/Up2/corn.
        if (indexUpgrade < 3)
        {
            indexUpgrade++;
        }
        imgStar.sprite = Resources.Load<Sprite>("starUp"+ (indexUpgrade-1));
        Debug.LogError("Star: starUp" + indexUpgrade);
        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up" + indexUpgrade + "/" + path);
        Debug.LogError("path asset: BBQ/Up" + indexUpgrade + "/" + path);
    }

    IEnumerator playUnbox()
    {
        // First stage of the reveal: after 0.5 s the lock overlay's own skeleton plays its
        // one-shot unbox animation, then the second stage is started by name.
        yield return new WaitForSeconds(.5f);
        ObjLockItem.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "unbox",false);
        StartCoroutine("playUnlock");
    }

    IEnumerator playUnlock()
    {
        // After 0.8 s more the item grows to 115% of its stored scale in 0.5 s and settles back in
        // 0.2 s; only then is the lock overlay hidden, about 2 s after the card was shown.
        yield return new WaitForSeconds(.8f);
        objUnlockItem.transform.DOScale(_itemScale * 1.15f, .5f).OnComplete(() =>
        {
            objUnlockItem.transform.DOScale(_itemScale, .2f).OnComplete(() =>
            {
                ObjLockItem.SetActive(false);
            });        
        });
    }
    
    public void OnShowLock()
    {
        // Used for a card that is still locked; levelUnlock is whatever the last database read
        // left, which after LoadUnlockUpgrade is the next rank's requirement.
        InfoUpgrade.Instance.ShowLockItem( id, levelUnlock);
    }
    
    void OnShowFullItem(string path,bool isOrder)
    {
        // Rank 3 is the cap, so the art and star are fixed to the Up3 folder and starUp3, and the
        // best marker is shown.
        objUnlockItem.SetActive(true);
        ObjLockItem.SetActive(false);
        imgItem.sprite = Resources.Load<Sprite>("BBQ/Up3/" + path);
        imgStar.sprite = Resources.Load<Sprite>("starUp3");
        objBest.SetActive(true);
    }

    public void OnUpgradeSuccess(int id)
    {
        AudioManage.instance.PlayUpgrade();
        ObjRecomemend.SetActive(false);
        // The pop starts from zero scale in this frame and the sprite is swapped right after, so
        // the animation shows the new art; the card reloads whatever level GameSetting holds for
        // the given id at this moment.
        OnPlayEffect();
        OnSetItemData(id);

    }

    void OnUpdateProgress()
    {
        // Adds one to the upgrade counter: the old value is read from PlayerPrefs, defaulting to
        // 0, and the new one is written through UserDataUtils.
        int processGet = PlayerPrefs.GetInt("BBQ_UPGRADE_PROGRESS");
        processGet += 1;
        UserDataUtils.SetInt("BBQ_UPGRADE_PROGRESS", processGet);
    }

    public void OnClickUpgradeButton()
    {
        AudioManage.instance.PlayButtonClick();
        // Only one card at a time shows the highlight: the card whose id matches plays it and
        // every other card hides its own.
        for (int i = 0; i < UIUpgradeBBQ.Instance.LstItemHandle.Length; i++)
        {
            if (UIUpgradeBBQ.Instance.LstItemHandle[i].id == this.id)
            {
                UIUpgradeBBQ.Instance.LstItemHandle[i].OnPlayEffectSpine();
            }
            else
            {
                UIUpgradeBBQ.Instance.LstItemHandle[i]._spineEffect.gameObject.SetActive(false);
            }
        }
        // Machines 1 and 4 pass their current level and level + 1 as the second stat pair; pans 2
        // and 3 pass column 8 values; foods 5 to 13 pass only the Price stat, with zeros and an
        // empty second label. The trailing pair of numbers is 2 and 3, 2 and 2, or 1 and 0 as
        // passed per case.
        switch (id)
        {
            case 1:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQMachineBeer_Up, id, itemData[0], itemDataUpgrade[0],
                    GameSetting.BBQMachineBeer_Up, GameSetting.BBQMachineBeer_Up + 1, coinPrice, gemPrice, "Time Cook", "Slots",2,3);
                break;
            case 2:
                // At level 1 the pan's second stat is labelled Slots with trailing 2 and 3; at any
                // other level it is labelled Time Burn with 2 and 2, using the same column 8
                // values.
                if (GameSetting.BBQPanMeat_up == 1)
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQPanMeat_up, id, itemData[0], itemDataUpgrade[0],
                    itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Slots",2,3);
                }
                else
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQPanMeat_up, id, itemData[0], itemDataUpgrade[0],
                    itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Time Burn",2,2);
                }
               
                break;
            case 3:
                if (GameSetting.BBQPanShirmp_Up == 1)
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQPanShirmp_Up, id, itemData[0], itemDataUpgrade[0],
                    itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Slots",2,3);
                }
                else
                {
                    InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQPanShirmp_Up, id, itemData[0], itemDataUpgrade[0],
                    itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Time Burn",2,2);
                }
                break;
            case 4:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQPotSoup_Up, id, itemData[0], itemDataUpgrade[0],
                    GameSetting.BBQPotSoup_Up, GameSetting.BBQPotSoup_Up + 1, coinPrice, gemPrice, "Time Cook", "Slots",2,3);
                break;
            case 5:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQMeat_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
            case 6:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQCorn_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
            case 7:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQChili_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
            case 8:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQSuppose_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
            case 9:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQShirmp_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
            case 10:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQCucumber_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
            case 11:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQLemon_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
            case 12:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQSoup_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
            case 13:
                InfoUpgrade.Instance.ShowUnlockItem(GameSetting.BBQBeer_Up, id, itemData[0], itemDataUpgrade[0],
                    0, 0, coinPrice, gemPrice, "Price", "",1,0);
                break;
        }
    }
    /// <summary>
    /// Cache for CheckRank; an id outside 1 to 13 makes CheckRank return the value left by its
    /// previous call, 0 at first.
    /// </summary>
    int _rank;

    /// <summary>
    /// Returns the rank to look up for the next upgrade: level + 1 below the cap, 0 at the cap.
    /// Example: level 2 gives 3, level 3 gives 0.
    /// </summary>
    int CheckRank()
    {

        switch (id)
        {
            case 1:
                if (GameSetting.BBQMachineBeer_Up < 3)
                {
                    _rank = GameSetting.BBQMachineBeer_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 2:
                if (GameSetting.BBQPanMeat_up < 3)
                {
                    _rank = GameSetting.BBQPanMeat_up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 3:
                if (GameSetting.BBQPanShirmp_Up < 3)
                {
                    _rank = GameSetting.BBQPanShirmp_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 4:
                if (GameSetting.BBQPotSoup_Up < 3)
                {
                    _rank = GameSetting.BBQPotSoup_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 5:
                if (GameSetting.BBQMeat_Up < 3)
                {
                    _rank = GameSetting.BBQMeat_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 6:
                if (GameSetting.BBQCorn_Up < 3)
                {
                    _rank = GameSetting.BBQCorn_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 7:
                if (GameSetting.BBQChili_Up < 3)
                {
                    _rank = GameSetting.BBQChili_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 8:
                if (GameSetting.BBQSuppose_Up < 3)
                {
                    _rank = GameSetting.BBQSuppose_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 9:
                if (GameSetting.BBQShirmp_Up < 3)
                {
                    _rank = GameSetting.BBQShirmp_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 10:
                if (GameSetting.BBQCucumber_Up < 3)
                {
                    _rank = GameSetting.BBQCucumber_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 11:
                if (GameSetting.BBQLemon_Up < 3)
                {
                    _rank = GameSetting.BBQLemon_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 12:
                if (GameSetting.BBQSoup_Up < 3)
                {
                    _rank = GameSetting.BBQSoup_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
            case 13:
                if (GameSetting.BBQBeer_Up < 3)
                {
                    _rank = GameSetting.BBQBeer_Up + 1;
                }
                else
                {
                    _rank = 0;
                }
                break;
        }
        return _rank;
    }

    public void LoadUnlockUpgrade()
    {
        // Fills indexRecomed and overwrites levelUnlock with the next rank's values; a maxed item
        // gets indexRecomed 0 and keeps its levelUnlock.
        int rank = CheckRank();
        if (rank == 0)
        {
            indexRecomed = 0;
        }
        else
        {
            ConnectDB.Connect();
            // Id and rank are bound as parameters, passed as strings. If several rows match, the
            // last one read wins; if none match, both fields keep their old values.
            string query = "select * from Upgrade_1 where IdProduct=@id and Rank=@rank";
            _cmd = new SqliteCommand(query, ConnectDB._conn);
            _cmd.Parameters.AddWithValue("@id", id.ToString());
            _cmd.Parameters.AddWithValue("@rank", rank.ToString());
            _reader = _cmd.ExecuteReader();
            while (_reader.Read())
            {
                indexRecomed = _reader.GetInt32(7);
                levelUnlock = _reader.GetInt32(4);
            }         
            _cmd.Dispose();
            _reader.Close();
            ConnectDB._conn.Close();
        }     
    }
    
    void OnLoadItemData(int id,int index)
    {
        // Reads the current rank row and the next rank row together on one connection, with both
        // readers open before either is read.
        ConnectDB.Connect();
        var query = "SELECT * from Upgrade_1 WHERE IdProduct=@id and Rank=@rank";
        string _queryUpgrade = "";
        // The upgrade lookup uses index + 1 below the cap and the same rank at the cap, so a maxed
        // item's prices and upgrade stats come from its own rank 3 row. Example: index 1 reads
        // Rank 1 and Rank 2; index 3 reads Rank 3 twice.
        int rankUpgrade = index;
        if (index < 3)
        {

            _queryUpgrade = "select * from Upgrade_1 where IdProduct=@id and Rank=@rank";
            rankUpgrade = index + 1;
        }
        else
        {
            _queryUpgrade = "select * from Upgrade_1 where IdProduct=@id and Rank=@rank";
        }
        _cmd = new SqliteCommand(query, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", index.ToString());
        _reader = _cmd.ExecuteReader();
        _cmd1 = new SqliteCommand(_queryUpgrade, ConnectDB._conn);
        _cmd1.Parameters.AddWithValue("@id", id.ToString());
        _cmd1.Parameters.AddWithValue("@rank", rankUpgrade.ToString());
        _reader1 = _cmd1.ExecuteReader();
        // Current row: column 5 is the name, 2, 8 and 9 the stats, 4 the required level. With no
        // matching row these fields keep their previous values.
        while (_reader.Read())
        {
            itemName = _reader.GetString(5);          
            itemData[0] = _reader.GetInt32(2);
            itemData[1] = _reader.GetInt32(8);
            levelUnlock = _reader.GetInt32(4);
            itemData[2] = _reader.GetInt32(9);
        }
        // Next row: column 3 is the coin price, column 6 the gem price, plus the same three stat
        // columns.
        while (_reader1.Read())
        {
            coinPrice = _reader1.GetInt32(3);
            gemPrice = _reader1.GetInt32(6);
            itemDataUpgrade[0] = _reader1.GetInt32(2);
            itemDataUpgrade[1] = _reader1.GetInt32(8);
            itemDataUpgrade[2] = _reader1.GetInt32(9);
        }       
        _reader.Close();
        _reader1.Close();
        ConnectDB._conn.Close();
    }

    void OnPlayEffectUpgrade()
    {
        // Squash and stretch on the item image: it widens to 1.2 in X, then hops to local Y 80 and
        // drops to 74 while the scale goes tall, wide and back to 1, each step taking 0.1 s.
        imgItem.gameObject.transform.DOScale(new Vector3(1.2f, 1f, 1f), .1f).OnComplete(() =>
        {
            imgItem.gameObject.transform.DOLocalMoveY(80f, .1f).OnComplete(() =>
            {
                imgItem.gameObject.transform.DOLocalMoveY(74f, .1f);
            });

            imgItem.gameObject.transform.DOScale(new Vector3(1f, 1.2f, 0), .1f).OnComplete(() =>
            {
                imgItem.gameObject.transform.DOScale(new Vector3(1.2f, 1f, 1f), .1f).OnComplete(() =>
                {
                    imgItem.gameObject.transform.DOScale(new Vector3(1, 1, 1), .1f);
                }); ;
            });
        });
    }

    void OnPlayEffect()
    {
        // Only an X scale of exactly -1 takes the mirrored branch, which keeps X negative through
        // the pop; any other value, such as -0.9, ends at a positive scale of 1.
        if (imgItem.transform.localScale.x == -1)
        {
            imgItem.transform.localScale = Vector3.zero;
            imgItem.gameObject.transform.DOScale(new Vector3(-1.2f, 1.2f, 1f), .5f).OnComplete(() =>
            {
                imgItem.gameObject.transform.DOScale(new Vector3(-0.9f, 0.9f, 1f), .2f).OnComplete(() =>
                {
                    imgItem.gameObject.transform.DOScale(new Vector3(-1f, 1f, 1f), .2f).OnComplete(() =>
                    {
                        imgItem.gameObject.transform.DOScale(new Vector3(-1, 1, 1), .2f).OnComplete(() =>
                        {


                        });
                    });
                });
            });
        }
        else
        {
            // Pops from zero: 1.2 in 0.5 s, 0.9 in 0.2 s, then 1 in 0.2 s; the last tween targets
            // the same scale and only adds 0.2 s.
            imgItem.transform.localScale = Vector3.zero;
            imgItem.gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), .5f).OnComplete(() =>
            {
                imgItem.gameObject.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), .2f).OnComplete(() =>
                {
                    imgItem.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).OnComplete(() =>
                    {
                        imgItem.gameObject.transform.DOScale(new Vector3(1, 1, 1), .2f).OnComplete(() =>
                        {


                        });
                    });
                });
            });
        }
    }
    void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
    {
        tweenEffect.Kill();
        tweenEffect.Restart();
        // Same pop sequence on any object, run on unscaled time through SetUpdate(true) so it
        // plays even while Time.timeScale is 0.
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), .5f).SetUpdate(true).OnComplete(() =>
        {
            obj.gameObject.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), .2f).SetUpdate(true).OnComplete(() =>
            {
                obj.gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).SetUpdate(true).OnComplete(() =>
                {
                    obj.gameObject.transform.DOScale(new Vector3(1, 1, 1), .2f).SetUpdate(true).OnComplete(() =>
                    {


                    });
                });
            });
        });

        if (loop)
        {
            // With loop set, only the first 0.5 s grow tween repeats without end, going back and
            // forth between the starting scale and 1.2.
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }
    }
    //firebase
    void sendToFirebaseProperties()
    {
        // Each level is read through PlayerPrefsX with 1 as the default, so a key never saved
        // reports level 1.
        var map = new Dictionary<string, string>
        {
            {"Machine_Soda_Up",""+PlayerPrefsX.GetInt("Machine_Soda_Up",1) },
            {"Pan_Fish_Up",""+PlayerPrefsX.GetInt("Pan_Fish_Up",1)},
            {"Pan_Lobster_Up",""+PlayerPrefsX.GetInt("Pan_Lobster_Up",1)},
            {"Pan_Soup_Up",""+PlayerPrefsX.GetInt("Pan_Soup_Up",1)},

            {"Fish_Up",""+PlayerPrefsX.GetInt("Fish_Up",1) },
            {"Fish_Vegie_Up",""+PlayerPrefsX.GetInt("Fish_Vegie_Up",1)},
            {"Fish_Sauce_Up",""+PlayerPrefsX.GetInt("Fish_Sauce_Up",1)},

            {"Lobster_Up",""+PlayerPrefsX.GetInt("Lobster_Up",1) },
            {"Lobster_Lemon_Up",""+PlayerPrefsX.GetInt("Lobster_Lemon_Up",1)},
            {"Lobster_Salad_Up",""+PlayerPrefsX.GetInt("Lobster_Salad_Up",1) },

            {"Coca_Up",""+PlayerPrefsX.GetInt("Coca_Up",1) }
        };
        // The map is passed through JsonUtility.ToJson and sent under the single property name
        // ItemSeaFood.
        MyFirebaseTracking.SetUserProperties("ItemSeaFood",JsonUtility.ToJson(map) );
    }


}
