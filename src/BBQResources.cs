/*
 * Drives the BBQ gameplay screen. It loads one level's settings from a SQLite table into static
 * GameSetting fields, reveals the cooking stations the player has unlocked, chooses which tutorial
 * step to show, and then starts the round. OnEnable resets the round flags, restores cook times
 * and shows stations already unlocked by saved PlayerPrefs keys, without animation. OpenFood plays
 * the unlock animation for stations reached for the first time, saves their keys, and ends by
 * calling SetTutorial, which refreshes the icons, picks a tutorial for the level and starts the
 * timer. Almost all state is shared through GameSetting, Common and PlayerPrefs, and the object
 * arrays are indexed in parallel by station slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class BBQResources : MonoBehaviour
{
	/// <summary>
	/// Awake and OnEnable both assign this, so the copy that was enabled most recently is the one
	/// other code reaches.
	/// </summary>
	public static BBQResources Instance { get; set; }

	/// <summary>
	/// The table name is built by concatenation, so IDRestaurant 2 reads "GamePlay2", while the
	/// level is bound as a string parameter. Columns are read by fixed ordinal. If several rows
	/// match, the last row's values stay. If no row matches, every GameSetting field keeps its
	/// earlier value.
	/// </summary>
	public void LoadInfoGameplay(int idLevels)
	{
		// Connect must run first because the command is built on ConnectDB._conn.
		ConnectDB.Connect();
		this._cmd = new SqliteCommand("select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@levels", ConnectDB._conn);
		this._cmd.Parameters.AddWithValue("@levels", idLevels.ToString());
		this._reader = this._cmd.ExecuteReader();
		while (this._reader.Read())
		{
			GameSetting.CUS_NUM = this._reader.GetInt32(1);
			// Column 5 is read as a float and truncated, so a stored 7.9 becomes 7 seconds.
			GameSetting.TIME_CUS = (int)this._reader.GetFloat(5);
			GameSetting.STAR1 = this._reader.GetInt32(2);
			GameSetting.STAR2 = this._reader.GetInt32(3);
			GameSetting.STAR3 = this._reader.GetInt32(4);
			GameSetting.NUM_FOOD = this._reader.GetInt32(6);
			GameSetting.Type_Level = this._reader.GetInt32(7);
			GameSetting.Time_Combo = this._reader.GetInt32(8);
			GameSetting.Bonus3Star = this._reader.GetInt32(9);
			GameSetting.CoinsBonus3Star = this._reader.GetInt32(10);
			GameSetting.NumLevel_Res = this._reader.GetInt32(11);
		}
		// The reader is closed before its connection, and the next call opens the connection again
		// through Connect.
		this._reader.Close();
		ConnectDB._conn.Close();
	}

	/// <summary>
	/// Spawns prefabEffectUpgrade as a child of parent. It then resets the scale to 1 and places it
	/// 6 units above the parent's origin in local space, so the position follows the parent rather
	/// than any world point.
	/// </summary>
	public void OnCreateEffect(Transform parent, Vector3 startPos = default(Vector3))
	{
		GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.prefabEffectUpgrade, parent);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		effect.transform.localPosition = new Vector3(0f, 6f, 0f);
	}

	/// <summary>
	/// Picks a sprite and a target local position from BBQPanMeat_up: only the value 1 takes the
	/// first branch, and every other value, including 0 or 2, takes the second. After the 0.5 s
	/// tween, the completion callback spawns the upgrade effect on the image and plays the upgrade
	/// sound.
	/// </summary>
	public void CheckNofireMeat()
	{
		if (GameSetting.BBQPanMeat_up == 1)
		{
			this.imgNofireMeat.sprite = Resources.Load<Sprite>("BBQ/shirmp1");
			LeanTween.moveLocal(this.imgNofireMeat.gameObject, new Vector3(-37.5f, -4.5f, 0f), 0.5f).setOnComplete(delegate
			{
				this.OnCreateEffect(this.imgNofireMeat.transform, default(Vector3));
				AudioManage.instance.PlayUpgrade();
			});
			return;
		}
		this.imgNofireMeat.sprite = Resources.Load<Sprite>("BBQ/chogchay3");
		LeanTween.moveLocal(this.imgNofireMeat.gameObject, new Vector3(2.1f, -3.8f, 0f), 0.5f).setOnComplete(delegate
		{
			this.OnCreateEffect(this.imgNofireMeat.transform, default(Vector3));
			AudioManage.instance.PlayUpgrade();
		});
	}

	/// <summary>
	/// Same pattern as CheckNofireMeat, keyed on BBQPanShirmp_Up. SetNativeSize runs before the
	/// tween so the image's rect matches the new sprite while it moves.
	/// </summary>
	public void CheckNofireShirmp()
	{
		if (GameSetting.BBQPanShirmp_Up == 1)
		{
			this.imgNofireShirmp.sprite = Resources.Load<Sprite>("BBQ/shirmp1");
			this.imgNofireShirmp.SetNativeSize();
			LeanTween.moveLocal(this.imgNofireShirmp.gameObject, new Vector3(35.5f, -2.9f, 0f), 0.5f).setOnComplete(delegate
			{
				this.OnCreateEffect(this.imgNofireShirmp.transform, default(Vector3));
				AudioManage.instance.PlayUpgrade();
			});
			return;
		}
		this.imgNofireShirmp.sprite = Resources.Load<Sprite>("BBQ/chogchay3");
		this.imgNofireShirmp.SetNativeSize();
		LeanTween.moveLocal(this.imgNofireShirmp.gameObject, new Vector3(-2.3f, -2.9f, 0f), 0.5f).setOnComplete(delegate
		{
			this.OnCreateEffect(this.imgNofireShirmp.transform, default(Vector3));
			AudioManage.instance.PlayUpgrade();
		});
	}

	/// <summary>
	/// The meat image is always shown. The Shirmp image appears only once the level has reached its
	/// unlock threshold: with UnlockBBQShirmp1 5 and Num_Levels 4, only the meat side animates.
	/// </summary>
	public void UsingNofireBoost()
	{
		this.imgNofireMeat.gameObject.SetActive(true);
		this.CheckNofireMeat();
		if (GameSetting.UnlockBBQShirmp1 <= GameSetting.Num_Levels)
		{
			this.imgNofireShirmp.gameObject.SetActive(true);
			this.CheckNofireShirmp();
		}
	}

	private void Awake()
	{
		BBQResources.Instance = this;
	}

	/// <summary>
	/// Each pending upgrade flag turns on one slot of LstUpgradeEffect and is cleared at once, so a
	/// given upgrade effect plays a single time. This needs at least 12 effect slots and 11 icon
	/// slots.
	/// </summary>
	private void LoadItemSprite()
	{
		if (GameSetting.isUpMachineBeer)
		{
			this.LstUpgradeEffect[0].gameObject.SetActive(true);
			GameSetting.isUpMachineBeer = false;
		}
		if (GameSetting.isUpPanMeat)
		{
			this.LstUpgradeEffect[1].gameObject.SetActive(true);
			GameSetting.isUpPanMeat = false;
		}
		if (GameSetting.isUpPanShirmp)
		{
			this.LstUpgradeEffect[2].gameObject.SetActive(true);
			GameSetting.isUpPanShirmp = false;
		}
		if (GameSetting.isUpBBQPotSoup)
		{
			this.LstUpgradeEffect[3].gameObject.SetActive(true);
			GameSetting.isUpBBQPotSoup = false;
		}
		if (GameSetting.isUpBBQMeat)
		{
			this.LstUpgradeEffect[4].gameObject.SetActive(true);
			GameSetting.isUpBBQMeat = false;
		}
		if (GameSetting.isUpBBQCorn)
		{
			this.LstUpgradeEffect[5].gameObject.SetActive(true);
			GameSetting.isUpBBQCorn = false;
		}
		if (GameSetting.isUpBBQChili)
		{
			this.LstUpgradeEffect[6].gameObject.SetActive(true);
			GameSetting.isUpBBQChili = false;
		}
		if (GameSetting.isUpBBQSuppose)
		{
			this.LstUpgradeEffect[7].gameObject.SetActive(true);
			GameSetting.isUpBBQSuppose = false;
		}
		if (GameSetting.isUpBBQShirmp)
		{
			this.LstUpgradeEffect[8].gameObject.SetActive(true);
			GameSetting.isUpBBQShirmp = false;
		}
		if (GameSetting.isUpBBQCucumber)
		{
			this.LstUpgradeEffect[9].gameObject.SetActive(true);
			GameSetting.isUpBBQCucumber = false;
		}
		if (GameSetting.isUpBBQLemon)
		{
			this.LstUpgradeEffect[10].gameObject.SetActive(true);
			GameSetting.isUpBBQLemon = false;
		}
		if (GameSetting.isUpBBQBeer)
		{
			this.LstUpgradeEffect[11].gameObject.SetActive(true);
			GameSetting.isUpBBQBeer = false;
		}
		// Icon paths embed the upgrade level, so BBQMeat_Up 2 loads "BBQ/Up2/Meat". Icon order (0
		// Meat … 10 MachineBeer) differs from the effect order above (0 MachineBeer … 11 Beer).
		this.LstItemIcon[0].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQMeat_Up + "/Meat");
		this.LstItemIcon[1].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQPanMeat_up + "/PanMeat");
		this.LstItemIcon[2].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQCorn_Up + "/Corn");
		this.LstItemIcon[3].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQChili_Up + "/Chili");
		this.LstItemIcon[4].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQSuppose_Up + "/Suppose");
		this.LstItemIcon[5].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQShirmp_Up + "/Shirmp");
		this.LstItemIcon[6].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQPanShirmp_Up + "/PanShirmp");
		this.LstItemIcon[7].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQCucumber_Up + "/Cucumber");
		this.LstItemIcon[8].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQLemon_Up + "/Lemon");
		this.LstItemIcon[9].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQPotSoup_Up + "/PotSoup");
		this.LstItemIcon[10].sprite = Resources.Load<Sprite>("BBQ/Up" + GameSetting.BBQMachineBeer_Up + "/MachineBeer");
	}

	/// <summary>
	/// Each station group unlocks once: the level must have reached its threshold and its
	/// PlayerPrefs key must be absent. The key is then written through UserDataUtils.SetString, so
	/// the once-only behaviour holds only while that write lands under the same PlayerPrefs key.
	/// </summary>
	public void OpenFood()
	{
		this.objClockBeer.gameObject.SetActive(true);
		if (GameSetting.UnlockBBQMeat1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQMeat1"))
		{
			this.OpenMeat1();
			UserDataUtils.SetString("UnlockBBQMeat1", "OK");
		}
		if (GameSetting.UnlockBBQMeat2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQMeat2"))
		{
			this.LstLock[0].SetActive(false);
			this.OpenMeat2();
			UserDataUtils.SetString("UnlockBBQMeat2", "OK");
		}
		if (GameSetting.UnlockBBQMeat3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQMeat3"))
		{
			this.LstLock[1].SetActive(false);
			this.OpenMeat3();
			UserDataUtils.SetString("UnlockBBQMeat3", "OK");
		}
		// One threshold opens three Shirmp slots, so three locks (2, 3 and 4) are cleared
		// together.
		if (GameSetting.UnlockBBQShirmp1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQShirmp1"))
		{
			this.LstLock[2].SetActive(false);
			this.LstLock[3].SetActive(false);
			this.LstLock[4].SetActive(false);
			this.OpenShirmp1();
			UserDataUtils.SetString("UnlockBBQShirmp1", "OK");
		}
		if (GameSetting.UnlockBBQShirmp2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQShirmp2"))
		{
			this.LstLock[5].SetActive(false);
			this.OpenShirmp2();
			UserDataUtils.SetString("UnlockBBQShirmp2", "OK");
		}
		// Soup uses lock 7 and cheese uses lock 6, the reverse of their check order. If both
		// unlock in one call, cheese's SetStep(36) runs last.
		if (GameSetting.UnlockBBQSoup <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQSoup"))
		{
			this.LstLock[7].SetActive(false);
			this.OpenSoup();
			if (!PlayerPrefs.HasKey("Tutorial_1_9"))
			{
				this.tutorial.gameObject.SetActive(true);
				this.tutorial.SetStep(37);
			}
			UserDataUtils.SetString("UnlockBBQSoup", "OK");
		}
		if (GameSetting.UnlockBBQCheese <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockBBQCheese"))
		{
			this.LstLock[6].SetActive(false);
			this.OpenCheese();
			if (!PlayerPrefs.HasKey("Tutorial_1_7"))
			{
				this.tutorial.gameObject.SetActive(true);
				this.tutorial.SetStep(36);
			}
			UserDataUtils.SetString("UnlockBBQCheese", "OK");
		}
		// Runs on every call, even when nothing new unlocked, because it is also what starts the
		// round.
		this.SetTutorial();
	}

	/// <summary>
	/// Maps the current level to a tutorial action. Levels 1, 3, 5, 11 and 13 show the tutorial and
	/// spawn a customer while their key is missing; level 4 jumps to step 18 and level 6 to step
	/// 20. Every other level, or any level whose key is already saved, hides the tutorial, so at
	/// level 4 with "TusSpeedBoost" saved it is hidden.
	/// </summary>
	public void CheckTusLevel()
	{
		int num_Levels = GameSetting.Num_Levels;
		if (num_Levels != 1)
		{
			if (num_Levels != 4)
			{
				if (num_Levels != 6)
				{
					switch (num_Levels)
					{
					case 3:
						if (!PlayerPrefs.HasKey("Tutorial_1_3"))
						{
							this.tutorial.gameObject.SetActive(true);
							Singleton<GameManage>.Instance.CreateCustomer();
							return;
						}
						this.tutorial.gameObject.SetActive(false);
						return;
					case 5:
						if (!PlayerPrefs.HasKey("Tutorial_1_5"))
						{
							this.tutorial.gameObject.SetActive(true);
							Singleton<GameManage>.Instance.CreateCustomer();
							return;
						}
						this.tutorial.gameObject.SetActive(false);
						return;
					case 11:
						if (!PlayerPrefs.HasKey("Tutorial_1_11"))
						{
							this.tutorial.gameObject.SetActive(true);
							Singleton<GameManage>.Instance.CreateCustomer();
							return;
						}
						this.tutorial.gameObject.SetActive(false);
						return;
					case 13:
						if (!PlayerPrefs.HasKey("Tutorial_1_13"))
						{
							this.tutorial.gameObject.SetActive(true);
							Singleton<GameManage>.Instance.CreateCustomer();
							return;
						}
						this.tutorial.gameObject.SetActive(false);
						return;
					}
					this.tutorial.gameObject.SetActive(false);
					return;
				}
				if (!PlayerPrefs.HasKey("TusCookfastBoost"))
				{
					this.tutorial.gameObject.SetActive(true);
					this.tutorial.SetStep(20);
					return;
				}
				this.tutorial.gameObject.SetActive(false);
				return;
			}
			else
			{
				if (!PlayerPrefs.HasKey("TusSpeedBoost"))
				{
					this.tutorial.gameObject.SetActive(true);
					this.tutorial.SetStep(18);
					return;
				}
				this.tutorial.gameObject.SetActive(false);
				return;
			}
		}
		else
		{
			if (!PlayerPrefs.HasKey("Tutorial_1_1"))
			{
				this.tutorial.gameObject.SetActive(true);
				Singleton<GameManage>.Instance.CreateCustomer();
				return;
			}
			this.tutorial.gameObject.SetActive(false);
			return;
		}
	}

	/// <summary>
	/// The order matters: boosts are applied and icons refreshed first, then a tutorial is chosen
	/// for the level, then the no-fire boost is considered, and the round starts last. Unlike
	/// CheckTusLevel, levels with no case leave the tutorial's active state as it was.
	/// </summary>
	private void SetTutorial()
	{
		GameSetting.OnUseBoostLevelscreen();
		this.LoadItemSprite();
		Debug.LogError("GameSetting.Num_Levels " + GameSetting.Num_Levels);
		switch (GameSetting.Num_Levels)
		{
		case 1:
			if (!PlayerPrefs.HasKey("Tutorial_1_1"))
			{
				this.tutorial.gameObject.SetActive(true);
				Singleton<GameManage>.Instance.CreateCustomer();
			}
			break;
		case 2:
			if (!PlayerPrefs.HasKey("Tutorial_1_2"))
			{
				this.tutorial.gameObject.SetActive(true);
				this.tutorial.SetStep(0);
			}
			else
			{
				this.tutorial.gameObject.SetActive(false);
			}
			break;
		case 3:
			if (!PlayerPrefs.HasKey("Tutorial_1_3"))
			{
				this.tutorial.gameObject.SetActive(true);
				Singleton<GameManage>.Instance.CreateCustomer();
			}
			break;
		case 4:
			Debug.LogError("TutorialSpeed ");
			if (!PlayerPrefs.HasKey("TutorialSpeed"))
			{
				this.tutorial.gameObject.SetActive(true);
				// Cases 4, 5, 6 and 10 drive the static TutorialHC.Instance rather than the
				// tutorial field, so they depend on that static being set.
				TutorialHC.Instance.SetStep(38);
			}
			break;
		case 5:
			Debug.LogError("TutorialPatience ");
			if (!PlayerPrefs.HasKey("TutorialPatience"))
			{
				this.tutorial.gameObject.SetActive(true);
				TutorialHC.Instance.InitFoodTusPatienceBBQ();
			}
			break;
		// Level 6 is two-staged: the fast-cook step comes first, and the customer tutorial follows
		// only once "TutorialFastcook" is saved.
		case 6:
			if (!PlayerPrefs.HasKey("TutorialFastcook"))
			{
				this.tutorial.gameObject.SetActive(true);
				TutorialHC.Instance.SetStep(42);
			}
			else if (!PlayerPrefs.HasKey("Tutorial_1_6"))
			{
				this.tutorial.gameObject.SetActive(true);
				Singleton<GameManage>.Instance.CreateCustomer();
			}
			break;
		case 10:
			if (!PlayerPrefs.HasKey("UNLOCK_CUPCAKE_GAMEPLAY"))
			{
				this.tutorial.gameObject.SetActive(true);
				TutorialHC.Instance.initFoodTusCupcakeBBQ();
			}
			break;
		case 11:
			if (!PlayerPrefs.HasKey("Tutorial_1_11"))
			{
				this.tutorial.gameObject.SetActive(true);
				Singleton<GameManage>.Instance.CreateCustomer();
			}
			break;
		case 13:
			if (!PlayerPrefs.HasKey("Tutorial_1_13"))
			{
				this.tutorial.gameObject.SetActive(true);
				Singleton<GameManage>.Instance.CreateCustomer();
			}
			break;
		case 14:
			if (!PlayerPrefs.HasKey("Tutorial_like"))
			{
				this.tutorial.gameObject.SetActive(true);
				Singleton<GameManage>.Instance.CreateCustomer();
			}
			break;
		}
		// The no-fire animation is skipped whenever any TutorialHC instance is registered.
		// CheckTargetTus clears that static, which opens this path.
		if (TutorialHC.Instance == null && GameSetting.isNofire)
		{
			this.UsingNofireBoost();
		}
		// Setting isStartGame, starting CountTime and hiding LockClick come last so input and the
		// timer begin only after the tutorial and icons are set.
		GameSetting.isStartGame = true;
		Singleton<GameManage>.Instance.CountTime();
		Singleton<GameManage>.Instance.LockClick.SetActive(false);
	}

	/// <summary>
	/// Runs on every enable. It re-registers Instance, resets the win, lose, timer and customer
	/// flags, and redraws stations unlocked in earlier sessions.
	/// </summary>
	private void OnEnable()
	{
		BBQResources.Instance = this;
		this.objClockBeer.SetBeer();
		MyFirebaseTracking.LevelStart(new Dictionary<string, object>());
		// The cupcake icon follows the "OpenCupcake" key alone, not the level.
		if (PlayerPrefs.HasKey("OpenCupcake"))
		{
			this.CupcakeIcon.SetActive(true);
		}
		else
		{
			this.CupcakeIcon.SetActive(false);
		}
		if (AudioManage.instance != null)
		{
			AudioManage.instance.Music.clip = AudioManage.instance.LstSounds[(int)Sound.MUSIC_SINGLE];
			AudioManage.instance.Music.Play();
		}
		GameSetting.isGamewin = false;
		GameSetting.isGameLose = false;
		GameSetting.isNeedTimer = false;
		GameSetting.isNeedCus = false;
		// The int read of the same key is passed as the default of the float read, and 0 is the
		// final fallback.
		Common.BBQTimeCookMeat = PlayerPrefs.GetFloat("BBQTimeCookMeat", (float)PlayerPrefs.GetInt("BBQTimeCookMeat", 0));
		Common.BBQTimeCookShirmp = PlayerPrefs.GetFloat("BBQTimeCookShirmp", (float)PlayerPrefs.GetInt("BBQTimeCookShirmp", 0));
		Common.BBQTimeCookBeer = PlayerPrefs.GetFloat("BBQTimeCookBeer", (float)PlayerPrefs.GetInt("BBQTimeCookBeer", 0));
		Common.BBQTimeCookSoup = PlayerPrefs.GetFloat("BBQTimeCookSoup", (float)PlayerPrefs.GetInt("BBQTimeCookSoup", 0));
		// Both the level threshold and the saved key are required, so a key saved on a higher
		// level does not show a station while Num_Levels is below its threshold.
		if (GameSetting.UnlockBBQMeat1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQMeat1"))
		{
			this.LstEffect1[0].SetActive(false);
			this.LstEffect1[1].SetActive(false);
			this.LstEffect1[2].SetActive(false);
			this.LstItem[0].SetActive(true);
			this.LstItem[1].SetActive(true);
			this.LstItem[2].SetActive(true);
			this.LstFood[0].SetActive(true);
			this.LstFood[1].SetActive(true);
			this.LstFood[2].SetActive(true);
		}
		if (GameSetting.UnlockBBQMeat2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQMeat2"))
		{
			this.LstLock[0].SetActive(false);
			this.LstEffect1[3].SetActive(false);
			this.LstItem[3].SetActive(true);
			this.LstFood[3].SetActive(true);
		}
		if (GameSetting.UnlockBBQMeat3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQMeat3"))
		{
			this.LstLock[1].SetActive(false);
			this.LstEffect1[4].SetActive(false);
			this.LstItem[4].SetActive(true);
			this.LstFood[4].SetActive(true);
		}
		if (GameSetting.UnlockBBQShirmp1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQShirmp1"))
		{
			this.LstLock[2].SetActive(false);
			this.LstLock[3].SetActive(false);
			this.LstLock[4].SetActive(false);
			this.LstEffect1[5].SetActive(false);
			this.LstEffect1[6].SetActive(false);
			this.LstEffect1[7].SetActive(false);
			this.LstItem[5].SetActive(true);
			this.LstItem[6].SetActive(true);
			this.LstItem[7].SetActive(true);
			this.LstFood[5].SetActive(true);
			this.LstFood[6].SetActive(true);
			this.LstFood[7].SetActive(true);
		}
		if (GameSetting.UnlockBBQShirmp2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQShirmp2"))
		{
			this.LstLock[5].SetActive(false);
			this.LstEffect1[8].SetActive(false);
			this.LstItem[8].SetActive(true);
			this.LstFood[8].SetActive(true);
		}
		// Soup and cheese have only an item and a lock, with no food or effect slots.
		if (GameSetting.UnlockBBQSoup <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQSoup"))
		{
			this.LstLock[7].SetActive(false);
			this.LstItem[9].SetActive(true);
		}
		if (GameSetting.UnlockBBQCheese <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockBBQCheese"))
		{
			this.LstLock[6].SetActive(false);
			this.LstItem[10].SetActive(true);
		}
	}

	/// <summary>
	/// After 0.2 s, activates the object and plays its UIEffectItem effect, so every object passed
	/// in needs that component.
	/// </summary>
	private IEnumerator Step1(GameObject Obj)
	{
		yield return new WaitForSeconds(0.2f);
		Obj.SetActive(true);
		Obj.GetComponent<UIEffectItem>().PlayEffect();
		yield break;
	}

	/// <summary>
	/// After 0.4 s, activates the object, so the second-stage effect appears 0.2 s after the food.
	/// </summary>
	private IEnumerator Step2(GameObject Obj)
	{
		yield return new WaitForSeconds(0.4f);
		Obj.SetActive(true);
		yield break;
	}

	/// <summary>
	/// Starts a chain driven by Invoke with method-name strings at 1 s intervals: OpenMeat1, then
	/// Item2, Item3 and StopEffect, covering slots 0 to 2. Each step hides the previous slot's
	/// effects, and renaming any of these methods breaks the chain without a compile error.
	/// </summary>
	public void OpenMeat1()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstItem[0].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[0]));
		base.StartCoroutine(this.Step2(this.LstEffect2[0]));
		base.Invoke("Item2", 1f);
	}

	/// <summary>
	/// Second link of the meat chain: it clears slot 0's effects, then opens slot 1.
	/// </summary>
	private void Item2()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstEffect1[0].SetActive(false);
		this.LstEffect2[0].SetActive(false);
		this.LstItem[1].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[1]));
		base.StartCoroutine(this.Step2(this.LstEffect2[1]));
		base.Invoke("Item3", 1f);
	}

	private void Item3()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstEffect1[1].SetActive(false);
		this.LstEffect2[1].SetActive(false);
		this.LstItem[2].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[2]));
		base.StartCoroutine(this.Step2(this.LstEffect2[2]));
		base.Invoke("StopEffect", 1f);
	}

	/// <summary>
	/// Final link: clears slot 2's effects, with nothing further scheduled.
	/// </summary>
	private void StopEffect()
	{
		this.LstEffect1[2].SetActive(false);
		this.LstEffect2[2].SetActive(false);
	}

	/// <summary>
	/// Single-slot version for slot 3; StopMeat2 clears its effects after 1 s.
	/// </summary>
	public void OpenMeat2()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstItem[3].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[3]));
		base.StartCoroutine(this.Step2(this.LstEffect2[3]));
		base.Invoke("StopMeat2", 1f);
	}

	private void StopMeat2()
	{
		this.LstEffect1[3].SetActive(false);
		this.LstEffect2[3].SetActive(false);
	}

	/// <summary>
	/// Single-slot version for slot 4, cleared by StopMeat3.
	/// </summary>
	public void OpenMeat3()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstItem[4].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[4]));
		base.StartCoroutine(this.Step2(this.LstEffect2[4]));
		base.Invoke("StopMeat3", 1f);
	}

	private void StopMeat3()
	{
		this.LstEffect1[4].SetActive(false);
		this.LstEffect2[4].SetActive(false);
	}

	/// <summary>
	/// Same chained pattern as OpenMeat1 over slots 5 to 7: ItemShirmp2, ItemShirmp3, then
	/// StopEffectShirmp.
	/// </summary>
	public void OpenShirmp1()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstItem[5].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[5]));
		base.StartCoroutine(this.Step2(this.LstEffect2[5]));
		base.Invoke("ItemShirmp2", 1f);
	}

	private void ItemShirmp2()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstEffect1[5].SetActive(false);
		this.LstEffect2[5].SetActive(false);
		this.LstItem[6].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[6]));
		base.StartCoroutine(this.Step2(this.LstEffect2[6]));
		base.Invoke("ItemShirmp3", 1f);
	}

	private void ItemShirmp3()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstEffect1[6].SetActive(false);
		this.LstEffect2[6].SetActive(false);
		this.LstItem[7].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[7]));
		base.StartCoroutine(this.Step2(this.LstEffect2[7]));
		base.Invoke("StopEffectShirmp", 1f);
	}

	private void StopEffectShirmp()
	{
		this.LstEffect1[7].SetActive(false);
		this.LstEffect2[7].SetActive(false);
	}

	/// <summary>
	/// Single-slot version for slot 8, cleared by StopShirmp2.
	/// </summary>
	public void OpenShirmp2()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstItem[8].SetActive(true);
		base.StartCoroutine(this.Step1(this.LstFood[8]));
		base.StartCoroutine(this.Step2(this.LstEffect2[8]));
		base.Invoke("StopShirmp2", 1f);
	}

	private void StopShirmp2()
	{
		this.LstEffect1[8].SetActive(false);
		this.LstEffect2[8].SetActive(false);
	}

	/// <summary>
	/// Soup and cheese only play the sound and show the item, with no delayed effects.
	/// </summary>
	public void OpenSoup()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstItem[9].SetActive(true);
	}

	public void OpenCheese()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		this.LstItem[10].SetActive(true);
	}

	/// <summary>
	/// Groups Type_Level values (read from column 7 in LoadInfoGameplay) onto three finish keys and
	/// steps: IsFinish3 with step 49, IsFinish1 with 47, IsFinish2 with 48. Once a key is saved and
	/// an instance is registered, the static is cleared and the tutorial hidden. Types outside
	/// these groups do nothing.
	/// </summary>
	public void CheckTargetTus()
	{
		switch (GameSetting.Type_Level)
		{
		case 5:
		case 8:
		case 12:
		case 13:
		case 14:
			if (!PlayerPrefs.HasKey("IsFinish3"))
			{
				this.tutorial.gameObject.SetActive(true);
				TutorialHC.Instance.SetStep(49);
				return;
			}
			if (TutorialHC.Instance != null)
			{
				TutorialHC.Instance = null;
				this.tutorial.gameObject.SetActive(false);
			}
			return;
		case 6:
		case 11:
		case 17:
			if (!PlayerPrefs.HasKey("IsFinish1"))
			{
				this.tutorial.gameObject.SetActive(true);
				TutorialHC.Instance.SetStep(47);
				return;
			}
			if (TutorialHC.Instance != null)
			{
				TutorialHC.Instance = null;
				this.tutorial.gameObject.SetActive(false);
			}
			return;
		case 7:
		case 9:
		case 15:
		case 16:
			if (!PlayerPrefs.HasKey("IsFinish2"))
			{
				this.tutorial.gameObject.SetActive(true);
				TutorialHC.Instance.SetStep(48);
				return;
			}
			if (TutorialHC.Instance != null)
			{
				TutorialHC.Instance = null;
				this.tutorial.gameObject.SetActive(false);
			}
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Kept as fields and replaced on each LoadInfoGameplay call.
	/// </summary>
	public SqliteCommand _cmd;

	public SqliteDataReader _reader;

	[SerializeField]
	private List<GameObject> LstObjItem;

	public TutorialHC tutorial;

	public GameObject prefabEffectUpgrade;

	/// <summary>
	/// Slots 0 to 8 are station items opened in the unlock chains, 9 is soup and 10 is cheese.
	/// </summary>
	[SerializeField]
	private GameObject[] LstItem;

	/// <summary>
	/// Parallel to LstItem slots 0 to 8, activated by Step1.
	/// </summary>
	public GameObject[] LstFood;

	/// <summary>
	/// Effects visible before a slot opens; each is turned off when its slot is revealed or
	/// restored.
	/// </summary>
	public GameObject[] LstEffect1;

	/// <summary>
	/// Effects turned on by Step2 and turned off by the next step of the chain.
	/// </summary>
	public GameObject[] LstEffect2;

	/// <summary>
	/// Slot mapping: 0 Meat2, 1 Meat3, 2 to 4 Shirmp1, 5 Shirmp2, 6 cheese, 7 soup.
	/// </summary>
	public GameObject[] LstLock;

	public bool chekcNewItem;

	[SerializeField]
	private Image[] LstItemIcon;

	[SerializeField]
	private Image[] lstBG;

	/// <summary>
	/// Index order must match LoadItemSprite's flags, from 0 MachineBeer to 11 Beer.
	/// </summary>
	[SerializeField]
	private SelfDestroy[] LstUpgradeEffect;

	/// <summary>
	/// Animated by CheckNofireMeat, which also anchors the upgrade effect to it.
	/// </summary>
	public Image imgNofireMeat;

	public Image imgNofireShirmp;

	private Sprite sprBg0;

	private Sprite sprBg1;

	private string path = "";

	public GameObject CupcakeIcon;

	/// <summary>
	/// SetBeer runs in OnEnable, and OpenFood activates the object.
	/// </summary>
	[SerializeField]
	private ClockManage objClockBeer;
}
