/*
 * Runs the setup and food-unlock flow of a restaurant level scene. On enable it applies background
 * sprites (loaded from an asset bundle once, then reused from a static list), starts music, resets
 * the game-state flags, reads cook times, and shows without animation the foods already recorded
 * as unlocked. LoadInfoGameplay copies one level's settings from a SQLite table into GameSetting
 * statics. OpenFood animates each food whose unlock level is reached but whose key is absent,
 * records that key, and then calls SetTutorial. SetTutorial chooses the tutorial, opens pan locks,
 * applies the nofire boost and starts the level timer.
 */
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using Mono.Data.Sqlite;

using UnityEngine;
using UnityEngine.UI;

public class ManageItem : MonoBehaviour
{
	/// <summary>
	/// Background images; index 0 gets the bg0 sprite and index 1 gets the bg1 sprite.
	/// </summary>
	[SerializeField]
	Image[] LstBg;

	/// <summary>
	/// Awake sets this only when empty, but OnEnable reassigns it to this component on every
	/// enable.
	/// </summary>
	public static ManageItem Instance { get; private set; }
	string path = "";

	public TutorialHC tutorial;
	/// <summary>
	/// Hold the command and reader of the last LoadInfoGameplay query.
	/// </summary>
	public SqliteCommand _cmd;
	public SqliteDataReader _reader;
	/// <summary>
	/// Food item objects indexed per food; food1 uses 0–1, food4 uses 4–5, food8 uses 8 and food7
	/// uses 9–10.
	/// </summary>
	[SerializeField]
	GameObject[] LstItem;
	/// <summary>
	/// Shown at once when an unlock animation starts, and hidden one second later.
	/// </summary>
	[SerializeField]
	GameObject[] LstEffect1;
	/// <summary>
	/// Shown 0.4 seconds after an unlock starts, and hidden with the matching LstEffect1 entry.
	/// </summary>
	[SerializeField]
	GameObject[] LstEffect2;
	[SerializeField]
	GameObject[] LstIcon;
	/// <summary>
	/// Lock overlays; indices 0–5 and 9–10 belong to foods, and CheckUnlockPan clears 6, 7 and 8.
	/// </summary>
	[SerializeField]
	GameObject[] LstLock;
	/// <summary>
	/// Pan images slid into place by the nofire boost; pans 1–2 are meat and pans 3–4 are chicken.
	/// </summary>
	public Image imgPan1;
	public Image imgPan2;
	public Image imgPan3;
	public Image imgPan4;
	public GameObject prefabEffectUpgrade;

	Sprite sprBg0;
	Sprite sprBg1;

	/// <summary>
	/// The table name is built from the restaurant ID, so IDRestaurant 4 reads GamePlay4. Columns
	/// are read by ordinal, so their order must match the table. With several matching rows the
	/// last one wins, and with none every GameSetting value keeps its old value.
	/// </summary>
	public void LoadInfoGameplay(int idLevels)
	{
		ConnectDB.Connect();
		string myQuery = "select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@levels";
		_cmd = new SqliteCommand(myQuery, ConnectDB._conn);
		_cmd.Parameters.AddWithValue("@levels", idLevels.ToString());
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.CUS_NUM = _reader.GetInt32(1);
			// The column is read as a float and truncated, so 12.7 becomes 12.
			GameSetting.TIME_CUS = (int)_reader.GetFloat(5);
			GameSetting.STAR1 = _reader.GetInt32(2);
			GameSetting.STAR2 = _reader.GetInt32(3);
			GameSetting.STAR3 = _reader.GetInt32(4);
			GameSetting.NUM_FOOD = _reader.GetInt32(6);
			GameSetting.Type_Level = _reader.GetInt32(7);
			GameSetting.Time_Combo = _reader.GetInt32(8);
			GameSetting.Bonus3Star = _reader.GetInt32(9);
			GameSetting.CoinsBonus3Star = _reader.GetInt32(10);
			GameSetting.NumLevel_Res = _reader.GetInt32(11);
		}
		_reader.Close();
		ConnectDB._conn.Close();
	}

	/// <summary>
	/// The first instance is kept; any later one destroys its whole GameObject.
	/// </summary>
	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			Destroy(this.gameObject);
		}

	}

	/// <summary>
	/// Meat pans are always handled; chicken pans only once the level has reached UnlockFood4.
	/// </summary>
	public void UsingNofireBoost()
	{
		CheckNofireBittet();
		if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels)
			CheckNofireChicken();
	}

	/// <summary>
	/// Spawns the upgrade effect as a child of the pan at local (0, 6, 0) with unit scale.
	/// </summary>
	public void OnCreateEffect(Transform parent, Vector3 startPos = default)
	{
		GameObject effect = Instantiate(prefabEffectUpgrade, parent);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		effect.transform.localPosition = new Vector3(0f, 6f, 0f);
	}


	/// <summary>
	/// Slides the meat pans to their targets over 0.5 seconds and adds an effect on arrival. When
	/// Pan_Meat_Up is 1, only pan 1 moves; any other value moves both. Only pan 1 plays the sound,
	/// so it plays once.
	/// </summary>
	public void CheckNofireBittet()
	{
		Vector3 _direction1;
		Vector3 _direction2;
		// Layouts differ in x only; y targets are the same for iPad and other screens.
		if (GameSetting.isSceneIPAD)
		{
			_direction1 = new Vector3(-4.6f, -18.4f, 0);
			_direction2 = new Vector3(0f, 35.6f, 0);
		}
		else
		{
			_direction1 = new Vector3(2.7f, -18.4f, 0);
			_direction2 = new Vector3(6.9f, 35.6f, 0);
		}

		if (GameSetting.Pan_Meat_Up == 1)
		{
			imgPan1.gameObject.SetActive(true);
			LeanTween.moveLocal(imgPan1.gameObject, _direction1, 0.5f).setOnComplete(() =>
			{
				OnCreateEffect(imgPan1.transform);
				AudioManage.instance.PlayUpgrade();
			});
		}
		else
		{
			imgPan1.gameObject.SetActive(true);
			imgPan2.gameObject.SetActive(true);

			LeanTween.moveLocal(imgPan1.gameObject, _direction1, 0.5f).setOnComplete(() =>
			{
				OnCreateEffect(imgPan1.transform);
				AudioManage.instance.PlayUpgrade();
			});

			LeanTween.moveLocal(imgPan2.gameObject, _direction2, 0.5f).setOnComplete(() =>
			{
				OnCreateEffect(imgPan2.transform);
			});
		}
	}
	/// <summary>
	/// Same as CheckNofireBittet but for the chicken pans 3 and 4, gated by Pan_Chicken_Up.
	/// </summary>
	public void CheckNofireChicken()
	{
		Vector3 _direction1;
		Vector3 _direction2;
		if (GameSetting.isSceneIPAD)
		{
			_direction1 = new Vector3(-1.2f, -17.8f, 0);
			_direction2 = new Vector3(-6.3f, 35.8f, 0);
		}

		else
		{
			_direction1 = new Vector3(0f, -18f, 0);
			_direction2 = new Vector3(-4f, 36.4f, 0);
		}
		if (GameSetting.Pan_Chicken_Up == 1)
		{
			imgPan3.gameObject.SetActive(true);
			LeanTween.moveLocal(imgPan3.gameObject, _direction1, 0.5f).setOnComplete(() =>
			{
				OnCreateEffect(imgPan3.transform);
				AudioManage.instance.PlayUpgrade();
			});
		}
		else
		{
			imgPan3.gameObject.SetActive(true);
			imgPan4.gameObject.SetActive(true);

			LeanTween.moveLocal(imgPan3.gameObject, _direction1, 0.5f).setOnComplete(() =>
			{
				OnCreateEffect(imgPan3.transform);
				AudioManage.instance.PlayUpgrade();
			});

			LeanTween.moveLocal(imgPan4.gameObject, _direction2, 0.5f).setOnComplete(() =>
			{
				OnCreateEffect(imgPan4.transform);
			});
		}

	}

	/// <summary>
	/// Each food is checked on its own, so several animations can start in one call. The HasKey
	/// test stops an animation from repeating once its key has been written.
	/// </summary>
	public void OpenFood()
	{
		if (GameSetting.UnlockFood1 <= GameSetting.Num_Levels)
		{
			if (!PlayerPrefs.HasKey("UnlockFood1"))
			{
				ItemBittet();
				UserDataUtils.SetString("UnlockFood1", "OK");
			}
		}
		if (GameSetting.UnlockFood2 <= GameSetting.Num_Levels)
		{
			if (!PlayerPrefs.HasKey("UnlockFood2"))
			{
				OpenBapnon();
				UserDataUtils.SetString("UnlockFood2", "OK");
			}
		}
		if (GameSetting.UnlockFood3 <= GameSetting.Num_Levels)
		{
			if (!PlayerPrefs.HasKey("UnlockFood3"))
			{
				OpenSauce();
				UserDataUtils.SetString("UnlockFood3", "OK");
			}
		}
		if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels)
		{
			if (!PlayerPrefs.HasKey("UnlockFood4"))
			{
				ItemDuiga();
				UserDataUtils.SetString("UnlockFood4", "OK");
			}
		}
		if (GameSetting.UnlockFood5 <= GameSetting.Num_Levels)
		{
			if (!PlayerPrefs.HasKey("UnlockFood5"))
			{
				OpenLectuce();
				UserDataUtils.SetString("UnlockFood5", "OK");
			}
		}
		if (GameSetting.UnlockFood6 <= GameSetting.Num_Levels)
		{
			if (!PlayerPrefs.HasKey("UnlockFood6"))
			{
				OpenKetchup();
				UserDataUtils.SetString("UnlockFood6", "OK");
			}
		}

		// Food8 is handled before food7, and each can turn on a tutorial step: 16 at level 6, 15
		// at level 5, restaurant 4 only.
		if (GameSetting.UnlockFood8 <= GameSetting.Num_Levels)
		{
			if (!PlayerPrefs.HasKey("UnlockFood8"))
			{
				LstLock[9].SetActive(false);
				LstItem[8].SetActive(true);
				if (GameSetting.Num_Levels == 6 && GameSetting.IDRestaurant == 4 && !PlayerPrefs.HasKey("Tutorial_4_6"))
				{
					tutorial.gameObject.SetActive(true);
					tutorial.SetStep(16);
				}
				UserDataUtils.SetString("UnlockFood8", "OK");
			}
		}
		if (GameSetting.UnlockFood7 <= GameSetting.Num_Levels)
		{
			if (!PlayerPrefs.HasKey("UnlockFood7"))
			{
				LstLock[10].SetActive(false);
				LstItem[9].SetActive(true);
				LstItem[10].SetActive(true);
				if (GameSetting.Num_Levels == 5 && GameSetting.IDRestaurant == 4 && !PlayerPrefs.HasKey("Tutorial_4_5"))
				{
					tutorial.gameObject.SetActive(true);
					tutorial.SetStep(15);
				}
				UserDataUtils.SetString("UnlockFood7", "OK");
			}
		}

		// Called after every unlock has been started, so tutorial and timer setup follow the
		// animations' first frame.
		SetTutorial();
	}

	/// <summary>
	/// Restores the scene state. Foods that are unlocked but have no key yet stay hidden here, and
	/// OpenFood animates them later.
	/// </summary>
	void OnEnable()
	{
		Instance = this;
		MyFirebaseTracking.LevelStart(new Dictionary<string, object>());
		
		// The sprites are chosen by isSceneIPAD only on the first load. Later enables reuse the
		// cached pair.
		if (GameSetting.LstBGSteakhouse == null)
		{
			GameSetting.LstBGSteakhouse = new List<Sprite>();
			if (GameSetting.isSceneIPAD)
			{
				sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "steakhouseipad_bg0");
				sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "steakhouseipad_bg1");
			}
			else
			{
				sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "steakhouse_bg0");
				sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "steakhouse_bg1");
			}
			GameSetting.LstBGSteakhouse.Add(sprBg0);
			GameSetting.LstBGSteakhouse.Add(sprBg1);
			LstBg[0].sprite = sprBg0;
			LstBg[1].sprite = sprBg1;
		}
		else
		{
			LstBg[0].sprite = GameSetting.LstBGSteakhouse[0];
			LstBg[1].sprite = GameSetting.LstBGSteakhouse[1];
		}

		if (AudioManage.instance != null)
		{
			AudioManage.instance.Music.clip = (AudioManage.instance.LstSounds[(int)Sound.MUSIC_SINGLE]);
			AudioManage.instance.Music.Play();
		}
		// Clears the win, lose, timer and customer flags before the level starts.
		bool _bool = false;
		GameSetting.isGamewin = _bool;
		GameSetting.isGameLose = _bool;

		GameSetting.isNeedTimer = _bool;
		GameSetting.isNeedCus = _bool;
		// The default passed to GetFloat is the int read of the same key, which itself falls back
		// to 0.
		Common.TimeCookBittet = PlayerPrefs.GetFloat("TimeCookBittet", PlayerPrefs.GetInt("TimeCookBittet", 0));
		Common.TimeCookDuiga = PlayerPrefs.GetFloat("TimeCookDuiga", PlayerPrefs.GetInt("TimeCookDuiga", 0));
		Common.TimeCookVotka = PlayerPrefs.GetFloat("TimeCookVotka", PlayerPrefs.GetInt("TimeCookVotka", 0));
		Common.TimeCookSoupSH = PlayerPrefs.GetFloat("TimeCookSoupSH", PlayerPrefs.GetInt("TimeCookSoupSH", 0));

		if (GameSetting.UnlockFood1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood1"))
		{
			LstItem[0].SetActive(true);
			LstItem[1].SetActive(true);
			LstIcon[0].SetActive(true);
			LstIcon[1].SetActive(true);
		}
		if (GameSetting.UnlockFood2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood2"))
		{
			LstLock[0].SetActive(false);
			LstIcon[2].SetActive(true);
			LstItem[2].SetActive(true);
		}
		if (GameSetting.UnlockFood3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood3"))
		{
			LstLock[1].SetActive(false);
			LstIcon[3].SetActive(true);
			LstItem[3].SetActive(true);
		}
		if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood4"))
		{
			// Food4 opens lock 8 too, the same lock CheckUnlockPan clears for chicken pans.
			LstLock[8].SetActive(false);
			LstLock[2].SetActive(false);
			LstLock[3].SetActive(false);
			LstIcon[4].SetActive(true);
			LstIcon[5].SetActive(true);
			LstItem[4].SetActive(true);
			LstItem[5].SetActive(true);
		}
		if (GameSetting.UnlockFood5 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood5"))
		{
			LstLock[4].SetActive(false);
			LstIcon[6].SetActive(true);
			LstItem[6].SetActive(true);
		}
		if (GameSetting.UnlockFood6 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood6"))
		{
			LstLock[5].SetActive(false);
			LstIcon[7].SetActive(true);
			LstItem[7].SetActive(true);
		}

		if (GameSetting.UnlockFood8 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood8"))
		{
			LstLock[9].SetActive(false);
			LstItem[8].SetActive(true);
			if (GameSetting.Num_Levels == 6 && GameSetting.IDRestaurant == 4 && !PlayerPrefs.HasKey("Tutorial_4_6"))
			{
				tutorial.gameObject.SetActive(true);
				tutorial.SetStep(16);
			}
		}
		if (GameSetting.UnlockFood7 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("UnlockFood7"))
		{
			LstLock[10].SetActive(false);
			LstItem[9].SetActive(true);
			LstItem[10].SetActive(true);
			if (GameSetting.Num_Levels == 5 && GameSetting.IDRestaurant == 4 && !PlayerPrefs.HasKey("Tutorial_4_5"))
			{
				tutorial.gameObject.SetActive(true);
				tutorial.SetStep(15);
			}
		}
	}

	/// <summary>
	/// For levels 1, 2, 3, 4, 7 and 8 with no Tutorial_4_N key, shows the tutorial and spawns a
	/// customer; other levels skip this. Then it opens the pan locks, applies the nofire boost only
	/// when no TutorialHC instance exists and isNofire is set, marks the game started, starts the
	/// timer and hides the click blocker.
	/// </summary>
	void SetTutorial()
	{
		GameSetting.OnUseBoostLevelscreen();
		switch (GameSetting.Num_Levels)
		{
			case 1:
				if (!PlayerPrefs.HasKey("Tutorial_4_1"))
				{
					tutorial.gameObject.SetActive(true);
					Singleton<GameManage>.Instance.CreateCustomer();
				};
				break;
			case 3:
				if (!PlayerPrefs.HasKey("Tutorial_4_3"))
				{
					tutorial.gameObject.SetActive(true);
					Singleton<GameManage>.Instance.CreateCustomer();
				}
				break;
			case 7:
				if (!PlayerPrefs.HasKey("Tutorial_4_7"))
				{
					tutorial.gameObject.SetActive(true);
					Singleton<GameManage>.Instance.CreateCustomer();
				}
				break;
			case 2:
				if (!PlayerPrefs.HasKey("Tutorial_4_2"))
				{
					tutorial.gameObject.SetActive(true);
					Singleton<GameManage>.Instance.CreateCustomer();
				};
				break;
			case 4:
				if (!PlayerPrefs.HasKey("Tutorial_4_4"))
				{
					tutorial.gameObject.SetActive(true);
					Singleton<GameManage>.Instance.CreateCustomer();
				}
				break;
			case 8:
				if (!PlayerPrefs.HasKey("Tutorial_4_8"))
				{
					tutorial.gameObject.SetActive(true);
					Singleton<GameManage>.Instance.CreateCustomer();
				}
				break;
		}
		CheckUnlockPan();
		if (TutorialHC.Instance == null && GameSetting.isNofire)
		{
			UsingNofireBoost();
		}

		GameSetting.isStartGame = true;
		Singleton<GameManage>.Instance.CountTime();
		Singleton<GameManage>.Instance.LockClick.SetActive(false);
	}
	/// <summary>
	/// Lock 6 opens once Pan_Meat_Up exceeds 1. After food4 unlocks, lock 8 always opens, and lock
	/// 7 opens too when Pan_Chicken_Up is not 1.
	/// </summary>
	private void CheckUnlockPan()
	{
		if (GameSetting.Pan_Meat_Up > 1)
		{
			LstLock[6].SetActive(false);
		};
		if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels)
		{
			if (GameSetting.Pan_Chicken_Up == 1)
			{
				LstLock[8].SetActive(false);
			}
			else
			{
				LstLock[8].SetActive(false);
				LstLock[7].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Shows the icon after 0.2 seconds and starts its upgrade effect, which needs a UIEffectItem
	/// on the object.
	/// </summary>
	IEnumerator Step1(GameObject Obj)
	{
		yield return new WaitForSeconds(0.2f);
		Obj.SetActive(true);
		Obj.GetComponent<UIEffectItem>().OnPlayEffectUpgrade();
	}
	/// <summary>
	/// Shows the second effect after 0.4 seconds, after the icon appears.
	/// </summary>
	IEnumerator Step2(GameObject Obj)
	{
		yield return new WaitForSeconds(0.4f);
		Obj.SetActive(true);
	}

	/// <summary>
	/// Starts a two-stage unlock: this reveals item 0, then ItemMang runs after one second for item
	/// 1, and StopEffectFood1 clears its effects a second later. Invoke finds these methods by
	/// name, so renaming them breaks the chain.
	/// </summary>
	void ItemBittet()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		LstItem[0].SetActive(true);
		LstEffect1[0].SetActive(true);
		StartCoroutine(Step1(LstIcon[0]));
		StartCoroutine(Step2(LstEffect2[0]));
		Invoke("ItemMang", 1);
	}
	/// <summary>
	/// Hides stage one's effects before starting the same sequence for item 1 and icon 1.
	/// </summary>
	void ItemMang()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		LstEffect1[0].SetActive(false);
		LstEffect2[0].SetActive(false);
		LstItem[1].SetActive(true);
		LstEffect1[1].SetActive(true);
		StartCoroutine(Step1(LstIcon[1]));
		StartCoroutine(Step2(LstEffect2[1]));
		Invoke("StopEffectFood1", 1);
	}
	void StopEffectFood1()
	{
		LstEffect1[1].SetActive(false);
		LstEffect2[1].SetActive(false);
	}

	/// <summary>
	/// Unlocks food2 with the single-stage pattern: plays the sound, opens lock 0, shows item 2
	/// with staged effects, and clears them after one second.
	/// </summary>
	public void OpenBapnon()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		LstLock[0].SetActive(false);
		LstItem[2].SetActive(true);
		LstEffect1[2].SetActive(true);
		StartCoroutine(Step1(LstIcon[2]));
		StartCoroutine(Step2(LstEffect2[2]));
		Invoke("StopEffectBapnon", 1);
	}
	void StopEffectBapnon()
	{
		LstEffect1[2].SetActive(false);
		LstEffect2[2].SetActive(false);
	}

	/// <summary>
	/// Same single-stage pattern for food3, using lock 1 and index 3.
	/// </summary>
	public void OpenSauce()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		LstLock[1].SetActive(false);
		LstItem[3].SetActive(true);
		LstEffect1[3].SetActive(true);
		StartCoroutine(Step1(LstIcon[3]));
		StartCoroutine(Step2(LstEffect2[3]));
		Invoke("StopEffectSauce", 1);
	}
	void StopEffectSauce()
	{
		LstEffect1[3].SetActive(false);
		LstEffect2[3].SetActive(false);
	}
	/// <summary>
	/// Two-stage unlock for food4: this opens locks 8 and 2 and shows item 4, then ItemKhoaitay
	/// opens lock 3 for item 5 one second later.
	/// </summary>
	void ItemDuiga()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		LstLock[8].SetActive(false);
		LstLock[2].SetActive(false);
		LstItem[4].SetActive(true);
		LstEffect1[4].SetActive(true);
		StartCoroutine(Step1(LstIcon[4]));
		StartCoroutine(Step2(LstEffect2[4]));
		Invoke("ItemKhoaitay", 1);
	}
	void ItemKhoaitay()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		LstLock[3].SetActive(false);
		LstEffect1[4].SetActive(false);
		LstEffect2[4].SetActive(false);
		LstItem[5].SetActive(true);
		LstEffect1[5].SetActive(true);
		StartCoroutine(Step1(LstIcon[5]));
		StartCoroutine(Step2(LstEffect2[5]));
		Invoke("StopEffectFood2", 1);
	}
	void StopEffectFood2()
	{
		LstEffect1[5].SetActive(false);
		LstEffect2[5].SetActive(false);
	}

	/// <summary>
	/// Same single-stage pattern for food5, using lock 4 and index 6.
	/// </summary>
	public void OpenLectuce()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		LstLock[4].SetActive(false);
		LstItem[6].SetActive(true);
		LstEffect1[6].SetActive(true);
		StartCoroutine(Step1(LstIcon[6]));
		StartCoroutine(Step2(LstEffect2[6]));
		Invoke("StopEffectLectuce", 1);
	}
	void StopEffectLectuce()
	{
		LstEffect1[6].SetActive(false);
		LstEffect2[6].SetActive(false);
	}

	/// <summary>
	/// Same single-stage pattern for food6, using lock 5 and index 7.
	/// </summary>
	public void OpenKetchup()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
		LstLock[5].SetActive(false);
		LstItem[7].SetActive(true);
		LstEffect1[7].SetActive(true);
		StartCoroutine(Step1(LstIcon[7]));
		StartCoroutine(Step2(LstEffect2[7]));
		Invoke("StopEffectKetchup", 1);
	}
	void StopEffectKetchup()
	{
		LstEffect1[7].SetActive(false);
		LstEffect2[7].SetActive(false);
	}



}
