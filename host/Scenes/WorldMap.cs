// Scene 12 world map: what the editor would have set (see SceneData.cs).
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
	static void WorldMap(Component[] roots)
	{
		// The restaurant card: its served-customers icon per restaurant, total and 1-3 star counts, total and six boosters used, three rings.
		UnlockController card = Root<UnlockController>(roots);
		SetSerialized(card, "sprServerd", new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() });
		card.txtstar = Elements<Text>(card, "txtstar", 4);
		card.txtboot = Elements<Text>(card, "txtboot", 7);
		card.progesRadi = Elements<Image>(card, "progesRadi", 3);
		// The buy popup: a picture per restaurant, then the locked and unlocked buy button; the buy button's handlers.
		OpenMap buy = Root<OpenMap>(roots);
		buy.Food_image = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		buy.btnBuy.gameObject.AddComponent<UIButtonHandle>();
		buy.btnBuy.gameObject.AddComponent<AnimationButtonScale>();
		buy.btnBuy.onClick.AddListener(buy.BtnBuy);
		Prefab<UINoInternetHandle>("Prefabs/UI/UINoInternetWarning").gameObject.SetActive(false);
		MapPopups(roots);
	}

	// The map scenes' shared parts: the popups' parent (found by name), the ad's loading overlay, the daily bonus's 7 days, the hearts popup and its buttons.
	static void MapPopups(Component[] roots)
	{
		new GameObject("Canvas");
		Prefab<LoadAds>("Prefab/LoadAds");
		DailyBonus daily = Root<DailyBonus>(roots);
		daily.txtCoins = Elements<Text>(daily, "txtCoins", 7);
		daily.txtGems = Elements<Text>(daily, "txtGems", 7);
		daily.LstDayDone = MapObjects(daily, "DayDone", 7, i => false);
		daily.LstDayCurrent = MapObjects(daily, "DayCurrent", 7, i => false);
		daily.btnClaim.onClick.AddListener(daily.OnClickClaim);
		TopBarMap bar = Root<TopBarMap>(roots);
		PopupHeart heart = Root<PopupHeart>(roots);
		bar.PopupHeart = heart.gameObject;
		bar.btnWatchHeart = heart.btnWatch;
		bar.btnBuy.transform.SetParent(heart.transform, false);
		bar.btnBuy.onClick.AddListener(bar.BuyHeartForGems);
		heart.btnWatch.gameObject.AddComponent<Image>();
		heart.btnWatch.onClick.AddListener(heart.WatchAdsHeart);
		heart.txtTime.gameObject.AddComponent<Shadow>();
		heart.txtTime.gameObject.AddComponent<Outline>();
	}
}
