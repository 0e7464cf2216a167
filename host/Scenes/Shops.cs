// The popups of the shops, boosters, upgrades, outfits and achievements, in every scene that holds them: what the editor would have set (see SceneData.cs).
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
	static void Shops(Component[] roots)
	{
		// The shop: a root of the map scenes, a field of the level's UI.
		foreach (ShopController shop in roots.OfType<ShopController>().Concat(roots.OfType<UIGamePlayHandle>().Select(ui => ui.shopController)))
		{
			// The coin and gem tabs: 11 rows (6 packs, the first combo, the "more" button, 3 more combos), a buy button each.
			shop.tabCoins = PackTab<IAPCoins>(shop, "tabCoins", "arrayCoinsText", IAPType.IAP_2500_COINS).gameObject;
			shop.tabGems = PackTab<IAPGems>(shop, "tabGems", "arrayGemtext", IAPType.IAP_10_GEMS).gameObject;
			// The booster tab: 8 packs, each a price button and an icon with its lock and open children.
			BuyBosster boost = EngineLoop.Blank<BuyBosster>("tabBoost", shop, false);
			foreach (string name in new[] { "txtPrice", "txtNumBosst", "txtLvUnlock" })
				ShopSet(boost, name, Elements<Text>(boost, name, 8));
			ShopSet(boost, "LstNumBoost", Elements<Transform>(boost, "NumBoost", 8).Select(t => t.gameObject).ToArray());
			ShopSet(boost, "LstBtnPrice", Elements<Image>(boost, "btnPrice", 8, (i, image) => image.gameObject.AddComponent<Button>()));
			ShopSet(boost, "LstIconBoost", Elements<Image>(boost, "iconBoost", 8, (i, image) =>
			{
				EngineLoop.Blank<Transform>("lock", image);
				EngineLoop.Blank<Transform>("open", image);
			}));
			ShopSet(boost, "Spr_Lock", Enumerable.Range(0, 8).Select(i => new Sprite()).ToArray());
			ShopSet(boost, "listIcon", Enumerable.Range(0, 8).Select(i => new Sprite()).ToArray());
			WarningManage warning = (WarningManage)ShopGet(boost, "_warning");
			warning._buyBosster = boost;
			warning._shop = shop;
			shop.tabBoost = boost.gameObject;
		}
		// The shop's free-video offer, shown by the map's top bar.
		foreach (TopBarMap bar in roots.OfType<TopBarMap>())
		{
			bar.popupVideoFree = EngineLoop.Blank<WarningAds>("popupVideoFree", bar, false).gameObject;
		}
		// The upgrade popups: one item a kitchen item or ingredient (ids from 1), the item panel beside them.
		foreach (UIMapHandle map in roots.OfType<UIMapHandle>())
		{
			map.upgradeBBQ.LstItemHandle = Upgrade<ItemBBQHandle>(map.upgradeBBQ, 13);
			map.upgradeBurger.LstItemHandle = Upgrade<ItemHandle>(map.upgradeBurger, 13);
			((Text)ShopGet(map.upgradeBurger, "txtCoins")).text = ((Text)ShopGet(map.upgradeBurger, "txtGems")).text = "0";
			map.upgradeSeafood.LstItemHandle = Upgrade<ItemSeafoodHandle>(map.upgradeSeafood, 12);
			map.upgradeSteakhouse.LstItemHandle = Upgrade<ItemSteakHouse>(map.upgradeSteakhouse, 13);
		}
		foreach (UIGamePlayHandle ui in roots.OfType<UIGamePlayHandle>())
		{
			ui.upgradeBBQ.LstItemHandle = Upgrade<ItemBBQHandle>(ui.upgradeBBQ, 13);
			ui.upgradeBurger.LstItemHandle = Upgrade<ItemHandle>(ui.upgradeBurger, 13);
			// The burger popup counts its balances up from what its labels show: 0 as the scene has them.
			((Text)ShopGet(ui.upgradeBurger, "txtCoins")).text = ((Text)ShopGet(ui.upgradeBurger, "txtGems")).text = "0";
			ui.upgradeSeafood.LstItemHandle = Upgrade<ItemSeafoodHandle>(ui.upgradeSeafood, 12);
			ui.upgradeSteakhouse.LstItemHandle = Upgrade<ItemSteakHouse>(ui.upgradeSteakhouse, 13);
			// The waiter's outfits 13-18, a row each with its model's images, labels and spine; the wear button.
			ui.fashion.listCharacterBurger = Elements<CharacterBurger>(ui.fashion, "Outfit", 6, (i, row) =>
			{
				ModelCharacter model = row.modelCharacter;
				model.id = 13 + i;
				model.imgUse = EngineLoop.Blank<Image>("imgUse", row);
				model.imgItem = EngineLoop.Blank<Image>("imgItem", row);
				model.imgLight = EngineLoop.Blank<Transform>("imgLight", row).gameObject;
				model.imgCoin = EngineLoop.Blank<Transform>("imgCoin", row).gameObject;
				model.imgGem = EngineLoop.Blank<Transform>("imgGem", row).gameObject;
				model.txtCoin = EngineLoop.Blank<Text>("txtCoin", row);
				model.txtGem = EngineLoop.Blank<Text>("txtGem", row);
				model.txtDescription = EngineLoop.Blank<Text>("txtDescription", row);
				model.txtLock = EngineLoop.Blank<Text>("txtLock", row);
				model.animationCharacter = EngineLoop.Blank<Spine.Unity.SkeletonGraphic>("animationCharacter", row);
			}).ToList();
			ui.fashion.btnSelect.onClick.AddListener(ui.fashion.OnClickUseButton);
		}
		// The achievements popup and the prefab of its rows.
		foreach (AchievementData achievements in roots.OfType<AchievementData>())
		{
			AchievementControl control = (AchievementControl)ShopGet(achievements, "achievementControl");
			control.gridView.SetActive(true);
			ShopSet(achievements, "achievementPopup", control.gameObject);
			Prefab<AchievementItem>("Prefab/AchievementItem");
		}
	}

	static T[] Upgrade<T>(Component popup, int count) where T : Component
	{
		ShopSet(EngineLoop.Blank<InfoUpgrade>("InfoUpgrade", popup), "LstSprType", new[] { new Sprite(), new Sprite(), new Sprite() });
		return Elements<T>(popup, "Item", count, (i, item) =>
		{
			ShopSet(item, "id", i + 1);
			((GameObject)ShopGet(item, "ObjLockItem")).AddComponent<Spine.Unity.SkeletonGraphic>();
		});
	}

	static T PackTab<T>(ShopController shop, string name, string amounts, IAPType first) where T : Component
	{
		T tab = EngineLoop.Blank<T>(name, shop, false);
		IAPType[] combos = { IAPType.IAP_BONUS, IAPType.IAP_CHEF_COMBO_PACK, IAPType.IAP_Sous_Chef_Pack, IAPType.IAP_Apprentice_Pack };
		ShopSet(tab, "LstItem", Elements<Transform>(tab, "Item", 11, (i, row) =>
		{
			if (i != 7)
				row.gameObject.AddComponent<IAPItem>().iapType = i < 6 ? first + i : combos[i < 7 ? 0 : i - 7];
		}).Select(t => t.gameObject).ToArray());
		ShopSet(tab, "Lstanimator", Elements<StartAnimator>(tab, "Anim", 8));
		ShopSet(tab, "arrayPriceText", Elements<Text>(tab, "Price", 10));
		ShopSet(tab, amounts, Elements<Text>(tab, "Amount", 14));
		ShopSet(tab, "txtMore", Elements<Text>(tab, "More", 5));
		ShopSet(tab, "LstGems", Elements<Transform>(tab, "Gems", 4).Select(t => t.gameObject).ToArray());
		ShopSet(tab, "LstCoins", Elements<Transform>(tab, "Coins", 4).Select(t => t.gameObject).ToArray());
		return tab;
	}

	// A field the editor sets that the class keeps private ([SerializeField]).
	static void ShopSet(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}

	static object ShopGet(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
	}
}
