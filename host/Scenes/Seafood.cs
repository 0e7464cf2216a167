// Scene 5 seafood (9 its iPad layout): what the editor would have set (see SceneData.cs).
using System.Linq;
using UnityEngine;

public partial class GameHost
{
	static void Seafood(Component[] roots)
	{
		// The stations in the order the code indexes them; the fish and lobster pans hold two cooking slots each.
		Restaurant(roots, new[] { TypeMovePos.TABLE1, TypeMovePos.POINT1, TypeMovePos.POINT2, TypeMovePos.POINT3, TypeMovePos.POINT4,
			TypeMovePos.POINT5, TypeMovePos.POINT6, TypeMovePos.POINT7, TypeMovePos.POINT8, TypeMovePos.SOUP, TypeMovePos.TRAYSOUP,
			TypeMovePos.COFFEE, TypeMovePos.COFFEE1, TypeMovePos.BANHKEM1, TypeMovePos.SNACK, TypeMovePos.RECYCLE, TypeMovePos.BAR1,
			TypeMovePos.BAR2, TypeMovePos.BARWAIT1, TypeMovePos.BARWAIT2, TypeMovePos.CHAIR1, TypeMovePos.CHAIR2, TypeMovePos.CHAIR3,
			TypeMovePos.CHAIR4, TypeMovePos.COFFEE3 });
		Pan(Root<GameManage>(roots).LstItemClick[2], ClockType.PAN_FISH);
		Pan(Root<GameManage>(roots).LstItemClick[6], ClockType.PAN_LOBSTER);
		LoadItemSeafood items = Root<LoadItemSeafood>(roots);
		items.LstFood = Objects(items, "Food", 12);
		items.LstEffect1 = Objects(items, "Effect1", 12);
		items.LstEffect2 = Objects(items, "Effect2", 12);
		items.LstLock = Objects(items, "Lock", 8);
		items.LstCoke = Elements<RectTransform>(items, "Coke", 3);
		SetField(items, "LstBg", Elements<UnityEngine.UI.Image>(items, "Bg", 2));
		SetField(items, "LstObjItem", Elements<UIEffectItem>(items, "Item", 12).Select(item => item.gameObject).ToList());
	}

	// What the restaurant scenes of GameManage hold: stations and seats, the customer prefab, the waiter's hands.
	static void Restaurant(Component[] roots, TypeMovePos[] stations)
	{
		GameManage manage = Root<GameManage>(roots);
		manage.LstItemClick = Elements<ItemClick>(manage, "Station", stations.Length, (i, item) => item.TypePos = stations[i]).ToList();
		manage.LstYummy = Elements<PlayYummy>(manage, "Yummy", 6);
		manage.LstCustomer = EngineLoop.Blank<RectTransform>("LstCustomer", manage).gameObject;
		CustomerObject customer = manage.CustomerPrefab = EngineLoop.Blank<CustomerObject>("Customer", null);
		customer._audioClip = new AudioClip[7];
		customer.StatusObj = EngineLoop.Blank<StatusObject>("Status", customer);
		customer.StatusObj.anim = Elements<Animator>(customer.StatusObj, "anim", 2);
		customer.StatusObj.LstImgProduct2 = Elements<UnityEngine.UI.Image>(customer.StatusObj, "ImgProduct", 2);
		customer.StatusObj._disk1 = Disk(customer.StatusObj, "disk1");
		customer.StatusObj._disk2 = Disk(customer.StatusObj, "disk2");
		customer.ObjCoinsTIP = EngineLoop.Blank<ClickCoin>("CoinsTIP", customer).GetComponent<RectTransform>();
		customer.BubblePayment.AddComponent<ClickCoin>();
		CharacterObject waiter = Root<CharacterObject>(roots);
		waiter.LstSkeletonAsset = new[] { new Spine.Unity.SkeletonDataAsset(), new Spine.Unity.SkeletonDataAsset() };
		waiter._handFood.HandLeft.AddComponent<Canvas>();
		waiter._handFood.HandRight.AddComponent<Canvas>();
		waiter.SpeedEffect.AddComponent<ParticleSystemRenderer>();
	}

	// A pan with two cooking slots, each shown when something is put on it.
	static void Pan(ItemClick item, ClockType type)
	{
		item._controPan = EngineLoop.Blank<ControlPan>("Pan", item);
		item._controPan.LstClock = Elements<ClockManage>(item._controPan, "Slot", 2, (i, slot) =>
		{
			slot.TypeFoodClock = type;
			slot.gameObject.SetActive(false);
		}).ToList();
	}

	// A dish plate of the order bubble: an image that plays the serving effect.
	static Transform Disk(Component owner, string name)
	{
		UnityEngine.UI.Image disk = EngineLoop.Blank<UnityEngine.UI.Image>(name, owner);
		disk.gameObject.AddComponent<HandEffect>();
		return disk.transform;
	}

	static GameObject[] Objects(Component owner, string name, int count)
	{
		return Elements<Transform>(owner, name, count).Select(element => element.gameObject).ToArray();
	}
}
