/*
 * Drives one seafood upgrade slot in an upgrade panel. Start passes the slot's id to
 * OnSetItemData, which maps it to a GameSetting upgrade counter and a sprite base name. OnSetData
 * then loads the current-rank and next-rank rows of Upgrade_3 into this object's fields. It shows
 * the slot as locked, unlocked or maxed by comparing levelUnlock with the saved level for
 * GameSetting.IDRestaurant. A PlayerPrefs key per item name and restaurant makes the first-unlock
 * animation play once; clicks hand the loaded values to InfoUpgrade, and OnUpgradeSuccess redraws
 * the slot after an upgrade.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using DG.Tweening;
using Firebase.Analytics;
using Mono.Data.Sqlite;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ItemSeafoodHandle : MonoBehaviour
{
	private void Start()
	{
		// id must be set before Start runs; an id outside 1 to 12 leaves the slot's objects as
		// they are.
		this.OnSetItemData(this.id, true);
	}

	private void OnDisable()
	{
		// The unlock key is already saved, so an unlock animation cut short by the panel closing
		// is finished here at once.
		if (this._itemScale != Vector3.zero && this.objUnlockItem.transform.localScale != this._itemScale)
		{
			// DOKill(false) stops the tween without completing it, so the OnComplete that hides
			// the lock overlay never runs; the next two lines apply its end state by hand.
			this.objUnlockItem.transform.DOKill(false);
			this.objUnlockItem.transform.localScale = this._itemScale;
			this.ObjLockItem.SetActive(false);
		}
	}
	
	/// <summary>
	/// Turns on the highlight for this slot; Initialize(true) reinitializes the skeleton so the
	/// looping "animation" track starts afresh on each click.
	/// </summary>
	public void OnPlayEffectSpine()
	{
		this._spineEffect.gameObject.SetActive(true);
		this._spineEffect.Initialize(true);
		this._spineEffect.AnimationState.SetAnimation(0, "animation", true);
	}

	/// <summary>
	/// Each id from 1 to 12 selects its own upgrade counter and sprite base name, e.g. id 5 uses
	/// GameSetting.Fish_Up and "sfFish"; any other id returns without changes.
	/// </summary>
	private void OnSetItemData(int id, bool sortingOrder = false)
	{
		if (id == 1)
		{
			this.OnSetData(1, GameSetting.Machine_Soda_Up, "sfmachine_juice", sortingOrder);
			return;
		}
		if (id == 2)
		{
			this.OnSetData(2, GameSetting.Pan_Fish_Up, "sfPan_Fish", sortingOrder);
			return;
		}
		if (id == 3)
		{
			this.OnSetData(3, GameSetting.Pan_Lobster_Up, "sfPan_Lobster", sortingOrder);
			return;
		}
		if (id == 4)
		{
			this.OnSetData(4, GameSetting.Pan_Soup_Up, "sfPan_Soup", sortingOrder);
			return;
		}
		if (id == 5)
		{
			this.OnSetData(5, GameSetting.Fish_Up, "sfFish", sortingOrder);
			return;
		}
		if (id == 6)
		{
			this.OnSetData(6, GameSetting.Fish_Vegie_Up, "sfVegie", sortingOrder);
			return;
		}
		if (id == 7)
		{
			this.OnSetData(7, GameSetting.Fish_Sauce_Up, "sfSauce", sortingOrder);
			return;
		}
		if (id == 8)
		{
			this.OnSetData(8, GameSetting.Lobster_Up, "sfLobster", sortingOrder);
			return;
		}
		if (id == 9)
		{
			this.OnSetData(9, GameSetting.Lobster_Lemon_Up, "sfLemon", sortingOrder);
			return;
		}
		if (id == 10)
		{
			this.OnSetData(10, GameSetting.Lobster_Salad_Up, "sfSalad", sortingOrder);
			return;
		}
		if (id == 11)
		{
			this.OnSetData(11, GameSetting.Coca_Up, "sfcup_up", sortingOrder);
			return;
		}
		if (id != 12)
		{
			return;
		}
		this.OnSetData(12, GameSetting.Soup_Up, "sfsoup_up", sortingOrder);
	}

	/// <summary>
	/// The saved level key is "Levels_" plus the restaurant id, and PlayerPrefs.GetInt returns 0
	/// when it is absent. OnLoadItemData must run first because it sets levelUnlock. Example:
	/// levelUnlock 4 with level 3 shows the lock; counter 2 shows the rank-3 sprite; counter 3
	/// shows the maxed state.
	/// </summary>
	private void OnSetData(int idProduct, int indexUpgrade, string path, bool sortingOrder = false)
	{
		int currentLevel = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);
		this.OnLoadItemData(idProduct, indexUpgrade);
		if (levelUnlock > currentLevel)
		{
			this.OnShowLockItem();
			return;
		}
		if (indexUpgrade < 3)
		{
			this.OnShowUnlockItem(indexUpgrade, path, sortingOrder);
			return;
		}
		// Nothing in this class sets isUpFull back to false, so once a slot reaches counter 3 the
		// flag stays set on this instance.
		this.isUpFull = true;
		this.OnShowFullItem(path, sortingOrder);
	}

	private void OnShowLockItem()
	{
		this.objUnlockItem.SetActive(false);
		this.ObjLockItem.SetActive(true);
	}

	private void OnShowUnlockItem(int indexUpgrade, string path, bool sortingOrder)
	{
		// The key joins itemName, read from the database, with the restaurant id. Its presence
		// means the unlock animation has already played for this item in this restaurant.
		if (PlayerPrefs.HasKey("Unlocked: " + itemName + GameSetting.IDRestaurant))
		{
			this.objUnlockItem.SetActive(true);
			this.ObjLockItem.SetActive(false);
		}
		else
		{
			this.ObjLockItem.SetActive(true);
			this.objUnlockItem.SetActive(true);
			// Stores the scale before zeroing it: playUnlock grows back to this value, and
			// OnDisable uses it to finish an interrupted unlock.
			this._itemScale = this.objUnlockItem.transform.localScale;
			this.objUnlockItem.transform.localScale = Vector3.zero;
			base.StartCoroutine("playUnbox");
			// Saved before the animation ends, so a panel closed mid-animation will not replay the
			// unlock next time.
			PlayerPrefs.SetString("Unlocked: " + itemName + GameSetting.IDRestaurant, "OK");
		}

		string spritePath;
		if (indexUpgrade < 3)
		{
			// The sprite suffix is one above the counter: counter 0 loads path + "_1", counter 2
			// loads path + "_3".
			spritePath = path + "_" + (indexUpgrade + 1);
		}
		else
		{
			spritePath = path + "_" + indexUpgrade;
		}
		imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, spritePath);
		// The star sprite follows the raw counter, e.g. counter 1 loads "starUp1".
		imgStar.sprite = Resources.Load<Sprite>("starUp" + indexUpgrade);
	}

	/// <summary>
	/// Waits 0.5 s of scaled time, plays "unbox" once on the lock overlay's SkeletonGraphic, then
	/// chains playUnlock.
	/// </summary>
	private IEnumerator playUnbox()
	{
		yield return new WaitForSeconds(0.5f);
		this.ObjLockItem.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "unbox", false);
		base.StartCoroutine("playUnlock");
		yield break;
	}

	/// <summary>
	/// After a further 0.8 s (1.3 s after the unlock began), the item grows to 115% of its saved
	/// scale in 0.5 s and returns to it in 0.2 s. For example, scale 1 goes to 1.15 and back to 1,
	/// and only then is the lock overlay hidden.
	/// </summary>
	private IEnumerator playUnlock()
	{
		yield return new WaitForSeconds(0.8f);
		this.objUnlockItem.transform.DOScale(this._itemScale * 1.15f, 0.5f).OnComplete(delegate()
		{
			this.objUnlockItem.transform.DOScale(this._itemScale, 0.2f).OnComplete(delegate()
			{
				this.ObjLockItem.SetActive(false);
			});
		});
		yield break;
	}

	/// <summary>
	/// The maxed state always shows the "_3" sprite, the "starUp3" star and the objBest marker.
	/// </summary>
	private void OnShowFullItem(string path, bool isOrder)
	{
		this.objUnlockItem.SetActive(true);
		this.ObjLockItem.SetActive(false);
		imgItem.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, path + "_3");
		imgStar.sprite = Resources.Load<Sprite>("starUp3");
		this.objBest.SetActive(true);
	}

	/// <summary>
	/// The redraw reads the GameSetting counter as it is at this call, so the counter must already
	/// hold the new value. The pop effect zeroes imgItem's scale first and grows it back while the
	/// new sprite is set.
	/// </summary>
	public void OnUpgradeSuccess(int id)
	{
		AudioManage.instance.PlayUpgrade();
		this.ObjRecomemend.SetActive(false);
		this.OnPlayEffect();
		this.OnSetItemData(id, false);
	}

	/// <summary>
	/// A missing key reads as 0, so the first call stores 1. The read goes through PlayerPrefs and
	/// the write through UserDataUtils.SetInt.
	/// </summary>
	private void OnUpdateProgress()
	{
		int value = PlayerPrefs.GetInt("SEAFOOD_UPGRADE_PROGRESS");
		value++;
		UserDataUtils.SetInt("SEAFOOD_UPGRADE_PROGRESS", value);
	}

	public void OnClickUpgradeButton()
	{
		AudioManage.instance.PlayButtonClick();
		// Only list entries whose id equals this slot's id show the spine highlight; all others
		// turn theirs off.
		for (int i = 0; i < UIUpgradeSeafood.Instance.LstItemHandle.Length; i++)
		{
			if (UIUpgradeSeafood.Instance.LstItemHandle[i].id == this.id)
			{
				UIUpgradeSeafood.Instance.LstItemHandle[i].OnPlayEffectSpine();
			}
			else
			{
				UIUpgradeSeafood.Instance.LstItemHandle[i]._spineEffect.gameObject.SetActive(false);
			}
		}
		switch (this.id)
		{
		case 1:
			// Ids 1 and 4 pass the counter and the counter plus 1 as the second value pair, under
			// the "Slots" label.
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Machine_Soda_Up, id, itemData[0], itemDataUpgrade[0], GameSetting.Machine_Soda_Up, GameSetting.Machine_Soda_Up + 1, coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
			break;
		case 2:
		{
			// Ids 2 and 3 pass the database's second stat pair; the second label is "Slots" at
			// counter 1 and "Time Burn" at any other counter, with the last argument 3 or 2 to
			// match.
			if (GameSetting.Pan_Fish_Up == 1)
			{
				InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Fish_Up, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
			}
			else
			{
				InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Fish_Up, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Time Burn", 2, 2);
			}
			break;
		}
		case 3:
		{
			if (GameSetting.Pan_Lobster_Up == 1)
			{
				InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Lobster_Up, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
			}
			else
			{
				InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Lobster_Up, id, itemData[0], itemDataUpgrade[0], itemData[1], itemDataUpgrade[1], coinPrice, gemPrice, "Time Cook", "Time Burn", 2, 2);
			}
			break;
		}
		case 4:
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Pan_Soup_Up, id, itemData[0], itemDataUpgrade[0], GameSetting.Pan_Soup_Up, GameSetting.Pan_Soup_Up + 1, coinPrice, gemPrice, "Time Cook", "Slots", 2, 3);
			break;
		case 5:
			// Ids 5 to 12 send a single "Price" stat with zeros and an empty label for the second
			// pair.
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Fish_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
			break;
		case 6:
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Fish_Vegie_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
			break;
		case 7:
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Fish_Sauce_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
			break;
		case 8:
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Lobster_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
			break;
		case 9:
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Lobster_Lemon_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
			break;
		case 10:
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Lobster_Salad_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
			break;
		case 11:
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Coca_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
			break;
		case 12:
			InfoUpgrade.Instance.ShowUnlockItem(GameSetting.Soup_Up, id, itemData[0], itemDataUpgrade[0], 0, 0, coinPrice, gemPrice, "Price", "", 1, 0);
			break;
		}
	}

	public void OnShowLock()
	{
		InfoUpgrade.Instance.ShowLockItem(this.id, levelUnlock);
	}

	/// <summary>
	/// Returns the next rank, the counter plus 1, while the counter is below 3, and 0 once it
	/// reaches 3. Example: Pan_Fish_Up 1 gives 2, Pan_Fish_Up 3 gives 0. An id outside 1 to 12
	/// returns the previous _rank unchanged.
	/// </summary>
	private int CheckRank()
	{
		switch (this.id)
		{
		case 1:
			if (GameSetting.Machine_Soda_Up < 3)
			{
				this._rank = GameSetting.Machine_Soda_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 2:
			if (GameSetting.Pan_Fish_Up < 3)
			{
				this._rank = GameSetting.Pan_Fish_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 3:
			if (GameSetting.Pan_Lobster_Up < 3)
			{
				this._rank = GameSetting.Pan_Lobster_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 4:
			if (GameSetting.Pan_Soup_Up < 3)
			{
				this._rank = GameSetting.Pan_Soup_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 5:
			if (GameSetting.Fish_Up < 3)
			{
				this._rank = GameSetting.Fish_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 6:
			if (GameSetting.Fish_Vegie_Up < 3)
			{
				this._rank = GameSetting.Fish_Vegie_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 7:
			if (GameSetting.Fish_Sauce_Up < 3)
			{
				this._rank = GameSetting.Fish_Sauce_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 8:
			if (GameSetting.Lobster_Up < 3)
			{
				this._rank = GameSetting.Lobster_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 9:
			if (GameSetting.Lobster_Lemon_Up < 3)
			{
				this._rank = GameSetting.Lobster_Lemon_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 10:
			if (GameSetting.Lobster_Salad_Up < 3)
			{
				this._rank = GameSetting.Lobster_Salad_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 11:
			if (GameSetting.Coca_Up < 3)
			{
				this._rank = GameSetting.Coca_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		case 12:
			if (GameSetting.Soup_Up < 3)
			{
				this._rank = GameSetting.Soup_Up + 1;
			}
			else
			{
				this._rank = 0;
			}
			break;
		}
		return this._rank;
	}

	/// <summary>
	/// Rank 0 means maxed, so indexRecomed is cleared and the database is not touched. Otherwise
	/// column 7 of the next-rank row goes to indexRecomed and column 4 to levelUnlock. If several
	/// rows match, the last one wins; if none match, both keep their earlier values.
	/// </summary>
	public void LoadUnlockUpgrade()
	{
		int rank = this.CheckRank();
		if (rank == 0)
		{
			this.indexRecomed = 0;
			return;
		}
		ConnectDB.Connect();
		string cmdText = "select * from Upgrade_3 where IdProduct=@id and Rank=@rank";
		this._cmd = new SqliteCommand(cmdText, ConnectDB._conn);
		this._cmd.Parameters.AddWithValue("@id", this.id.ToString());
		this._cmd.Parameters.AddWithValue("@rank", rank.ToString());
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			this.indexRecomed = this._reader.GetInt32(7);
			this.levelUnlock = this._reader.GetInt32(4);
		}
		this._cmd.Dispose();
		this._reader.Close();
		ConnectDB._conn.Close();
	}

	/// <summary>
	/// Reads two rows on one connection: the current rank row and the next rank row. At index 3,
	/// nextRank stays 3, so both queries read the same row. Both readers are opened before either
	/// is read. Columns 2, 8 and 9 fill slots 0 to 2 of each array, and slot 3 is never written
	/// here; a query with no rows leaves the earlier values in place.
	/// </summary>
	private void OnLoadItemData(int id, int index)
	{
		ConnectDB.Connect();
		string cmdText = "SELECT * from Upgrade_3 WHERE IdProduct=@id and Rank=@rank";
		string cmdText2 = "select * from Upgrade_3 where IdProduct=@id and Rank=@rank";
		int nextRank;
		if (index < 3)
		{
			nextRank = index + 1;
		}
		else
		{
			nextRank = index;
		}
		this._cmd = new SqliteCommand(cmdText, ConnectDB._conn);
		this._cmd.Parameters.AddWithValue("@id", id.ToString());
		this._cmd.Parameters.AddWithValue("@rank", index.ToString());
		this._reader = this._cmd.ExecuteReader();
		this._cmd1 = new SqliteCommand(cmdText2, ConnectDB._conn);
		this._cmd1.Parameters.AddWithValue("@id", id.ToString());
		this._cmd1.Parameters.AddWithValue("@rank", nextRank.ToString());
		this._reader1 = this._cmd1.ExecuteReader();
		while (this._reader.Read())
		{
			this.itemName = this._reader.GetString(5);
			this.itemData[0] = this._reader.GetInt32(2);
			this.itemData[1] = this._reader.GetInt32(8);
			this.levelUnlock = this._reader.GetInt32(4);
			this.itemData[2] = this._reader.GetInt32(9);
		}
		while (this._reader1.Read())
		{
			this.coinPrice = this._reader1.GetInt32(3);
			this.gemPrice = this._reader1.GetInt32(6);
			this.itemDataUpgrade[0] = this._reader1.GetInt32(2);
			this.itemDataUpgrade[1] = this._reader1.GetInt32(8);
			this.itemDataUpgrade[2] = this._reader1.GetInt32(9);
		}
		this._reader.Close();
		this._reader1.Close();
		ConnectDB._conn.Close();
	}

	/// <summary>
	/// Squash-and-stretch of about 0.4 s. The item widens, then rises to local y 80 and settles at
	/// 74 while its scale goes through (1, 1.2, 0), then (1.2, 1, 1), then 1.
	/// </summary>
	private void OnPlayEffectUpgrade()
	{
		this.imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1f), 0.1f).OnComplete(delegate()
		{
			this.imgItem.transform.DOLocalMoveY(80f, 0.1f, false).OnComplete(delegate()
			{
				this.imgItem.transform.DOLocalMoveY(74f, 0.1f, false);
			});
			this.imgItem.transform.DOScale(new Vector3(1f, 1.2f, 0f), 0.1f).OnComplete(delegate()
			{
				this.imgItem.transform.DOScale(new Vector3(1.2f, 1f, 1f), 0.1f).OnComplete(delegate()
				{
					this.imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
				});
			});
		});
	}

	/// <summary>
	/// An x scale of exactly -1 means the item is mirrored, so that branch uses negative x values
	/// to keep it mirrored. Both branches start from zero, grow to 1.2 in 0.5 s, drop to 0.9 and
	/// settle at 1 in 0.2 s each, and the last 0.2 s tween to the same scale only holds it.
	/// </summary>
	private void OnPlayEffect()
	{
		if (this.imgItem.transform.localScale.x == -1f)
		{
			this.imgItem.transform.localScale = Vector3.zero;
			this.imgItem.transform.DOScale(new Vector3(-1.2f, 1.2f, 1f), 0.5f).OnComplete(delegate()
			{
				this.imgItem.transform.DOScale(new Vector3(-0.9f, 0.9f, 1f), 0.2f).OnComplete(delegate()
				{
					this.imgItem.transform.DOScale(new Vector3(-1f, 1f, 1f), 0.2f).OnComplete(delegate()
					{
						this.imgItem.transform.DOScale(new Vector3(-1f, 1f, 1f), 0.2f).OnComplete(delegate()
						{
						});
					});
				});
			});
			return;
		}
		this.imgItem.transform.localScale = Vector3.zero;
		this.imgItem.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).OnComplete(delegate()
		{
			this.imgItem.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).OnComplete(delegate()
			{
				this.imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate()
				{
					this.imgItem.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(delegate()
					{
					});
				});
			});
		});
	}

	/// <summary>
	/// SetUpdate(true) runs every step on unscaled time, so the effect ignores Time.timeScale. With
	/// loop set, only the first 0.5 s grow tween repeats forever as a yoyo. The new tween is
	/// assigned to the parameter alone, so the caller's reference is not changed.
	/// </summary>
	private void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
	{
		tweenEffect.Kill(false);
		tweenEffect.Restart(true);
		tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(true).OnComplete(delegate()
		{
			obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate()
			{
				obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate()
				{
					obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate()
					{
					});
				});
			});
		});
		if (loop)
		{
			tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
		}
	}

	/// <summary>
	/// Reads 11 upgrade counters through PlayerPrefsX, each defaulting to 1, and turns them into
	/// strings with string.Concat. The dictionary is serialized with JsonUtility.ToJson and sent as
	/// the "ItemSeaFood" user property.
	/// </summary>
	private void sendToFirebaseProperties()
	{
		Dictionary<string, string> properties = new Dictionary<string, string>
		{
			{
				"Machine_Soda_Up",
				string.Concat(PlayerPrefsX.GetInt("Machine_Soda_Up", 1))
			},
			{
				"Pan_Fish_Up",
				string.Concat(PlayerPrefsX.GetInt("Pan_Fish_Up", 1))
			},
			{
				"Pan_Lobster_Up",
				string.Concat(PlayerPrefsX.GetInt("Pan_Lobster_Up", 1))
			},
			{
				"Pan_Soup_Up",
				string.Concat(PlayerPrefsX.GetInt("Pan_Soup_Up", 1))
			},
			{
				"Fish_Up",
				string.Concat(PlayerPrefsX.GetInt("Fish_Up", 1))
			},
			{
				"Fish_Vegie_Up",
				string.Concat(PlayerPrefsX.GetInt("Fish_Vegie_Up", 1))
			},
			{
				"Fish_Sauce_Up",
				string.Concat(PlayerPrefsX.GetInt("Fish_Sauce_Up", 1))
			},
			{
				"Lobster_Up",
				string.Concat(PlayerPrefsX.GetInt("Lobster_Up", 1))
			},
			{
				"Lobster_Lemon_Up",
				string.Concat(PlayerPrefsX.GetInt("Lobster_Lemon_Up", 1))
			},
			{
				"Lobster_Salad_Up",
				string.Concat(PlayerPrefsX.GetInt("Lobster_Salad_Up", 1))
			},
			{
				"Coca_Up",
				string.Concat(PlayerPrefsX.GetInt("Coca_Up", 1))
			}
		};
		MyFirebaseTracking.SetUserProperties("ItemSeaFood", JsonUtility.ToJson(properties));
	}

	/// <summary>
	/// Highlight effect that OnClickUpgradeButton switches on for the clicked slot and off for
	/// every other slot in the list.
	/// </summary>
	[SerializeField]
	public SkeletonGraphic _spineEffect;

	public float indexScroll;

	[SerializeField]
	public GameObject ObjLockItem;

	[SerializeField]
	public GameObject objUnlockItem;

	[SerializeField]
	public GameObject objBest;

	[SerializeField]
	private Image imgStar;

	/// <summary>
	/// Selects which of the 12 products this slot shows; it is also compared against the other
	/// slots in OnClickUpgradeButton.
	/// </summary>
	public int id;

	public Image imgItem;

	/// <summary>
	/// The commands and readers are reused by every query and hold only the most recent one.
	/// </summary>
	private SqliteCommand _cmd;

	private SqliteCommand _cmd1;

	private SqliteDataReader _reader;

	private SqliteDataReader _reader1;

	private string path = "";

	public string itemName;

	public int coinPrice;

	public int gemPrice;

	/// <summary>
	/// Slots 0 to 2 hold the current rank row's columns 2, 8 and 9.
	/// </summary>
	public int[] itemData = new int[4];

	/// <summary>
	/// Slots 0 to 2 hold the next rank row's columns 2, 8 and 9; these are shown beside itemData as
	/// the values after an upgrade.
	/// </summary>
	public int[] itemDataUpgrade = new int[4];

	/// <summary>
	/// Written by both OnLoadItemData and LoadUnlockUpgrade. OnSetData calls OnLoadItemData just
	/// before its lock check, so that call's value is the one compared.
	/// </summary>
	public int levelUnlock;

	/// <summary>
	/// 0 once the product is maxed; otherwise column 7 of the next rank's row.
	/// </summary>
	public int indexRecomed;

	public bool isUpFull;

	public GameObject ObjRecomemend;

	private string strName = string.Empty;

	/// <summary>
	/// Stays Vector3.zero until an unlock animation first starts, which is why OnDisable checks it
	/// before restoring anything.
	/// </summary>
	private Vector3 _itemScale;

	private int _rank;
}
