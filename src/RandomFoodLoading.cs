/*
 * Start chooses an index into rand from the restaurant id and the saved level read from "Levels_"
 * plus that id. Restaurant 1 widens the range of choices as the level rises. Restaurant 2 unlocks
 * larger ranges one step at a time through the saved keys key1, key2 and key3. A key is written
 * only at a fixed level while a MapController instance exists. Any other restaurant id leaves rand
 * unchanged. OnSetDataBurger maps a food id to a panel method, which activates one entry of
 * ListFoodRandom and copies sprites into that panel's image array.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomFoodLoading : MonoBehaviour
{


	public Image[] imgBox0;
	public Image[] imgBox1;
	public Image[] imgBox2;
	public Image[] imgBox3;
	public Image[] imgBox4;
	public GameObject[] ListFoodRandom;
	public Sprite[] ListIconFood;
	public Sprite[] spriteFoodBurger;
	public Sprite[] spriteFoodSeafood;
	public Sprite[] spriteFoodSteakHouse;
	public Image icon;
	private int rand;

	void Start()
	{
		switch (GameSetting.IDRestaurant)
		{
		case 1:
			if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) > 13)
			{
				// Integer Random.Range excludes the upper bound, so this yields 2 to 8.
				rand = Random.Range(2, 9);
			}
			else if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) > 11)
			{
				rand = Random.Range(2, 8);
			}
			else if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) > 5)
			{
				rand = Random.Range(2, 8);
				// Rerolls 4 and 5, so only 2, 3, 6 or 7 can come out.
				while (rand == 4 || rand == 5)
				{
					rand = Random.Range(2, 8);
				}
			}
			else if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) > 3)
			{
				rand = Random.Range(2, 8);
				// This rerolls to the same set as the branch above: 2, 3, 6 or 7.
				while (rand == 4 || rand == 5 )
				{
					rand = Random.Range(2, 8);
				}
			}
			else
			{
				// At level 3 or below, the result is always 2.
				rand = 2;
			}
			break;
		case 2:
			// The keys are checked newest first, so once key3 exists the range is 0 to 4 whatever
			// the level.
			if (PlayerPrefs.HasKey("key3"))
			{
				rand = Random.Range(0, 5);
				break;
			}
			if (PlayerPrefs.HasKey("key2"))
			{
				// This branch reads "Levels_" with the restaurant suffix, like the other
				// checks.
				if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) == 25 && MapController.instance)
				{
					// Reaching level 25 forces index 3 and saves key3, so later loads take the
					// branch above.
					rand = 3;
					UserDataUtils.SetInt("key3", 1);
				}
				else
				{
					rand = Random.Range(0, 3);
				}
				break;
			}
			if (PlayerPrefs.HasKey("key1"))
			{
				if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) == 18 && MapController.instance)
				{
					rand = 2;
					UserDataUtils.SetInt("key2", 1);
				}
				else
				{
					rand = Random.Range(0, 2);
				}
				break;
			}
			if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) == 4 && MapController.instance)
			{
				// Level 4 forces index 1 and saves key1, which starts the unlock chain.
				rand = 1;
				UserDataUtils.SetInt("key1", 1);
			}
			else
			{
				// An upper bound of 1 is exclusive, so this always gives 0.
				rand = Random.Range(0, 1);
			}
			break;
		}
	}

	private void OnSetData()
	{
	}

	private void OnSetDataBurger(int idFood)
	{
		switch (idFood)
		{
		case 0:
			// Id 0 uses burger sprites 0 to 2. Ids 1 to 3 all use sprites 3 to 5, but each fills a
			// different panel.
			OnSetDataPanel0(new Sprite[3]
			{
				spriteFoodBurger[0],
				spriteFoodBurger[1],
				spriteFoodBurger[2]
			});
			break;
		case 1:
			OnSetDataPanel0(new Sprite[3]
			{
				spriteFoodBurger[3],
				spriteFoodBurger[4],
				spriteFoodBurger[5]
			});
			break;
		case 2:
			OnSetDataPanel2(new Sprite[3]
			{
				spriteFoodBurger[3],
				spriteFoodBurger[4],
				spriteFoodBurger[5]
			});
			break;
		case 3:
			OnSetDataPanel3(new Sprite[3]
			{
				spriteFoodBurger[3],
				spriteFoodBurger[4],
				spriteFoodBurger[5]
			});
			break;
		}
	}

	private void OnSetDataPanel0(Sprite[] spriteFood)
	{
		ListFoodRandom[0].SetActive(true);
		// The loop runs over the panel's image count, so spriteFood needs at least that many
		// entries; every caller passes 3.
		for (int i = 0; i < imgBox0.Length; i++)
		{
			imgBox0[i].sprite = spriteFood[i];
		}
	}

	private void OnSetDataPanel1(Sprite[] spriteFood)
	{
		ListFoodRandom[1].SetActive(true);
		for (int i = 0; i < imgBox1.Length; i++)
		{
			imgBox1[i].sprite = spriteFood[i];
		}
	}

	private void OnSetDataPanel2(Sprite[] spriteFood)
	{
		ListFoodRandom[2].SetActive(true);
		for (int i = 0; i < imgBox2.Length; i++)
		{
			imgBox2[i].sprite = spriteFood[i];
		}
	}

	private void OnSetDataPanel3(Sprite[] spriteFood)
	{
		ListFoodRandom[3].SetActive(true);
		for (int i = 0; i < imgBox3.Length; i++)
		{
			imgBox3[i].sprite = spriteFood[i];
		}
	}

	private void OnSetDataPanel4(Sprite[] spriteFood)
	{
		ListFoodRandom[4].SetActive(true);
		for (int i = 0; i < imgBox4.Length; i++)
		{
			imgBox4[i].sprite = spriteFood[i];
		}
	}
}
