// Scene 5 seafood (9 its iPad layout): what the editor would have set (see SceneData.cs).
using System.Linq;
using UnityEngine;

public partial class GameHost
{
	// The stations of GameManage.LstItemClick, in the order CharacterObject.CheckTargetActionSeafood indexes them.
	static readonly TypeMovePos[] SeafoodStations =
	{
		TypeMovePos.TABLE1, TypeMovePos.POINT1, TypeMovePos.POINT2, TypeMovePos.POINT3, TypeMovePos.POINT4, TypeMovePos.POINT5,
		TypeMovePos.POINT6, TypeMovePos.POINT7, TypeMovePos.POINT8, TypeMovePos.SOUP, TypeMovePos.TRAYSOUP, TypeMovePos.COFFEE,
		TypeMovePos.COFFEE1, TypeMovePos.BANHKEM1, TypeMovePos.SNACK, TypeMovePos.RECYCLE, TypeMovePos.BAR1, TypeMovePos.BAR2,
		TypeMovePos.BARWAIT1, TypeMovePos.BARWAIT2, TypeMovePos.CHAIR1, TypeMovePos.CHAIR2, TypeMovePos.CHAIR3, TypeMovePos.CHAIR4,
		TypeMovePos.COFFEE3,
	};

	static void Seafood(Component[] roots)
	{
		GameManage manage = Root<GameManage>(roots);
		Stations(manage, SeafoodStations);
		// The fish pan (2) and the lobster pan (6): two slots each, opened when something is put on them.
		Pan(manage.LstItemClick[2], ClockType.PAN_FISH);
		Pan(manage.LstItemClick[6], ClockType.PAN_LOBSTER);
		Gameplay(manage, roots);
		LoadItemSeafood items = Root<LoadItemSeafood>(roots);
		// The seafood code's steps go up to 14 (the soup's popup).
		Tutorial(items.tutorial, 15);
		// The soda machine, pouring from the start, serves the four cup places; the soup pot its pot and tray.
		ClockManage soda = Machine(items, ClockType.SODA, true);
		foreach (int cups in new[] { 11, 12, 19, 24 })
		{
			manage.LstItemClick[cups]._clock = soda;
		}
		manage.LstItemClick[9]._clock = manage.LstItemClick[10]._clock = Machine(items, ClockType.PANSOUP, false);
		// The dishes and their effects start hidden until their level opens them; then the locks, soup pots, soda cups and backgrounds.
		items.LstFood = Hidden(items, "Food", 12);
		items.LstEffect1 = Hidden(items, "Effect1", 12);
		items.LstEffect2 = Hidden(items, "Effect2", 12);
		items.LstLock = Elements<Transform>(items, "Lock", 8).Select(item => item.gameObject).ToArray();
		items.LstCoke = Elements<RectTransform>(items, "Pot", 3);
		items.LstCoca = Elements<RectTransform>(items, "Soda", 3, (i, soda) => soda.gameObject.SetActive(false));
		SetSerialized(items, "LstBg", Elements<UnityEngine.UI.Image>(items, "Bg", 2));
		SetSerialized(items, "LstObjItem", Elements<UIEffectItem>(items, "Item", 12, (i, item) => item.gameObject.SetActive(false)).Select(item => item.gameObject).ToList());
	}

	// The stations and seats: each its place, no customer on it yet, and the "-3" its bin or hurried dish shows.
	static void Stations(GameManage manage, TypeMovePos[] places)
	{
		GameObject minus = EngineLoop.Blank<BonusController>("CoinsMinus", null).gameObject;
		manage.LstItemClick = Elements<ItemClick>(manage, "Item", places.Length, (i, item) =>
		{
			item.TypePos = places[i];
			item.ObjCustomerCurrent = null;
			item.CoinsMinus = minus;
		}).ToList();
	}

	// A drink machine or soup pot: three cups or bowls (the most its upgrades give), each an image.
	static ClockManage Machine(Component owner, ClockType type, bool on)
	{
		ClockManage clock = EngineLoop.Blank<ClockManage>(type.ToString(), owner, on);
		clock.TypeFoodClock = type;
		clock.LstCoffee = new System.Collections.Generic.List<int> { 0, 0, 0 };
		clock.FriedFood = Elements<UnityEngine.UI.Image>(clock, "Cup", 3, (i, cup) => cup.gameObject.SetActive(false)).Select(cup => cup.gameObject).ToArray();
		return clock;
	}
}
