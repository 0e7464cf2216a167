// Scene 3 burger (7 its iPad layout): what the editor would have set (see SceneData.cs).
using System.Linq;
using UnityEngine;

public partial class GameHost
{
	static void Burger(Component[] roots)
	{
		GamePlay play = Root<GamePlay>(roots);
		// The stations of GamePlay.ListProductObj as CharacterObject.ActionRes1 and ClockManage index them: 1 the soda
		// machine, 2 the bin, 6 the fryer, 7 and 8 the bar, 10 the burger pan, 15 the hotdog pan; the "-3" the bin shows.
		GameObject minus = EngineLoop.Blank<BonusController>("CoinsMinus", null).gameObject;
		play.ListProductObj = Elements<ProductObject>(play, "Product", 16, (i, product) =>
		{
			product.CoinsMinus = minus;
			product.TypePos = i == 1 ? TypePosChar.SODA : i == 2 ? TypePosChar.RECYCLEBIN : i == 7 || i == 8 ? TypePosChar.PAYMENT : i == 15 ? TypePosChar.PANHOTDOG : TypePosChar.PANBURGER;
			product.itemSpines = Elements<ItemSpine>(product, "Spine", 1);
			product.ObjCustomerCurrent = null;
		}).ToList();
		play.ListChairObj = Elements<ChairObject>(play, "Chair", 4, (i, chair) =>
		{
			chair.TypePos = TypePosChar.PAYMENT;
			chair.ObjCustomerCurrent = null;
		}).ToList();
		ClockManage soda = Clock(play.ListProductObj[1], ClockType.SODA);
		soda.gameObject.AddComponent<AudioSource>();
		play.ListProductObj[1]._clock = soda;
		play.ListProductObj[6]._clock = Clock(play.ListProductObj[6], ClockType.FIRES);
		foreach (int pan in new[] { 10, 15 })
		{
			ClockType type = pan == 10 ? ClockType.BURGER : ClockType.HOTDOG;
			play.ListProductObj[pan]._clock = Clock(play.ListProductObj[pan], type);
			Pan(play.ListProductObj[pan]._controPan, type);
		}
		TutorialHC tutorial = EngineLoop.Blank<TutorialHC>("Tutorial", play, false);
		Tutorial(tutorial);
		play.Tutorial = tutorial.gameObject;
		Gameplay(play, roots);
		Boosters(roots);
		ManageFood food = Root<ManageFood>(roots);
		SetSerialized(food, "ObjClockCola", soda);
		SetSerialized(food, "LstSprBG", new Sprite[2]);
		SetSerialized(food, "LstSprline", new Sprite[2]);
		food.LstFood = Hidden(food, "Food", 10);
		SetSerialized(food, "LstObjHotdog1", Elements<UIEffectItem>(food, "Hotdog", 27, (i, item) => item.gameObject.SetActive(false)).Select(item => item.gameObject).ToList());
		SetSerialized(food, "LockArray", Elements<Transform>(food, "Lock", 9).Select(item => item.gameObject).ToArray());
	}
}
