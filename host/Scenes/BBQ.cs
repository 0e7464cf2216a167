// Scene 4 BBQ (8 its iPad layout): what the editor would have set (see SceneData.cs).
using System.Linq;
using UnityEngine;

public partial class GameHost
{
	// The stations of GameManage.LstItemClick, in the order CharacterObject.CheckTargetActionBBQ indexes them.
	static readonly TypeMovePos[] BBQStations =
	{
		TypeMovePos.BAR1, TypeMovePos.BAR2, TypeMovePos.CHAIR1, TypeMovePos.CHAIR2, TypeMovePos.CHAIR3, TypeMovePos.CHAIR4,
		TypeMovePos.POINT1, TypeMovePos.POINT2, TypeMovePos.POINT3, TypeMovePos.POINT4, TypeMovePos.POINT5,
		TypeMovePos.POINT6, TypeMovePos.POINT7, TypeMovePos.POINT8, TypeMovePos.POINT9, TypeMovePos.COFFEE, TypeMovePos.TRAYCOFFEE,
		TypeMovePos.SOUP, TypeMovePos.TRAYSOUP, TypeMovePos.BANHKEM1, TypeMovePos.BARWAIT1, TypeMovePos.RECYCLE,
	};

	static void BBQ(Component[] roots)
	{
		GameManage manage = Root<GameManage>(roots);
		Stations(manage, BBQStations);
		// The meat pan (7) and the shrimp pan (12): two clocks each.
		Pan(manage.LstItemClick[7], ClockType.BBQMEAT);
		Pan(manage.LstItemClick[12], ClockType.BBQSHIRMP);
		Gameplay(manage, roots);
		Boosters(roots);
		BBQResources resources = Root<BBQResources>(roots);
		Tutorial(resources.tutorial);
		SetSerialized(resources, "objClockBeer", Clock(resources, ClockType.BBQBEER));
		// The stations and their dishes start hidden until their level opens them; then their effects and locks.
		SetSerialized(resources, "LstItem", Hidden(resources, "Station", 11));
		resources.LstFood = Elements<UIEffectItem>(resources, "Food", 9, (i, food) => food.gameObject.SetActive(false)).Select(food => food.gameObject).ToArray();
		resources.LstEffect1 = Hidden(resources, "Effect1", 9);
		resources.LstEffect2 = Hidden(resources, "Effect2", 9);
		resources.LstLock = Elements<Transform>(resources, "Lock", 8).Select(item => item.gameObject).ToArray();
		SetSerialized(resources, "LstItemIcon", Elements<UnityEngine.UI.Image>(resources, "Icon", 11));
		SetSerialized(resources, "LstUpgradeEffect", Elements<SelfDestroy>(resources, "UpgradeEffect", 12, (i, effect) => effect.gameObject.SetActive(false)));
	}

	// The in-level tutorial's panels, one a step up to the last the restaurant's code sets (61 for the burger and BBQ).
	static void Tutorial(TutorialHC tutorial, int steps = 62)
	{
		tutorial.Tutorial = Hidden(tutorial, "Step", steps);
	}

	static GameObject[] Hidden(Component owner, string name, int count)
	{
		return Elements<Transform>(owner, name, count, (i, item) => item.gameObject.SetActive(false)).Select(item => item.gameObject).ToArray();
	}

	static void Pan(ItemClick item, ClockType type)
	{
		Pan(item._controPan, type);
	}

	// A pan: two clocks, closed until the waiter puts food on.
	static void Pan(ControlPan pan, ClockType type)
	{
		pan.gameObject.SetActive(true);
		pan.LstClock = Elements<ClockManage>(pan, "Clock", 2, (i, clock) =>
		{
			clock.TypeFoodClock = type;
			clock.gameObject.SetActive(false);
		}).ToList();
	}

	// A drink machine or soup pot: three slots (the most its upgrades give), each a spine with its full cup as first child.
	static ClockManage Clock(Component owner, ClockType type)
	{
		ClockManage clock = EngineLoop.Blank<ClockManage>("Clock", owner, false);
		clock.TypeFoodClock = type;
		clock.LstCoffee = new System.Collections.Generic.List<int> { 0, 0, 0 };
		clock.FriedFood = Elements<ItemSpine>(clock, "Slot", 3, (i, slot) =>
		{
			slot.gameObject.AddComponent<Spine.Unity.SkeletonGraphic>();
			slot.gameObject.AddComponent<UnityEngine.UI.Image>();
			slot.gameObject.AddComponent<UIEffectItem>();
			EngineLoop.Blank<UnityEngine.UI.Image>("Cup", slot).transform.SetAsFirstSibling();
		}).Select(slot => slot.gameObject).ToArray();
		ItemSpine machine = EngineLoop.Blank<ItemSpine>("Machine", clock);
		machine.gameObject.AddComponent<Spine.Unity.SkeletonGraphic>();
		SetSerialized(clock, "_itemBeer", machine);
		return clock;
	}

	// What the restaurants' directors share: the waiter, the customer prefab, the six yummy effects, the combo bar, the heart offer.
	static void Gameplay<T>(GameDirector<T> director, Component[] roots) where T : MonoBehaviour
	{
		CharacterObject waiter = EngineLoop.Blank<CharacterObject>("Character", director);
		waiter.LstSkeletonAsset = new[] { ScriptableObject.CreateInstance<Spine.Unity.SkeletonDataAsset>() };
		waiter._handFood.HandLeft.AddComponent<Canvas>();
		waiter._handFood.HandRight.AddComponent<Canvas>();
		waiter.SpeedEffect.AddComponent<ParticleSystemRenderer>();
		director.CustomerPrefab = Customer();
		director.LstCustomer.SetActive(true);
		director.LstYummy = Elements<PlayYummy>(director, "Yummy", 6);
		Root<ManageLike>(roots).LstLike = Hidden(director, "Like", 6);
		Prefab<Transform>("Prefab/Dishes");
		// The five lights of the combo bar.
		TopBar topBar = Root<TopBar>(roots);
		SetSerialized(topBar, "LstItemCombo", Hidden(topBar, "Combo", 5).ToList());
		// The lost level's heart offer: a popup of the scene's canvas, not inside the lost panel that hides itself before showing it.
		Root<UIGamePlayHandle>(roots).gameLost.popupLost.transform.SetParent(Root<Canvas>(roots).transform, false);
	}

	// The three in-level boosters (speed, patience, fast cook): their check marks, plus signs and buttons (the fast cook's
	// art is the button's first child); the popup that sells one when none is left.
	static void Boosters(Component[] roots)
	{
		BoostGameplay boosts = Root<BoostGameplay>(roots);
		SetSerialized(boosts, "LstCheck", Elements<UnityEngine.UI.Image>(boosts, "Check", 3, (i, check) => check.gameObject.SetActive(false)));
		SetSerialized(boosts, "LstPlus", Elements<UnityEngine.UI.Image>(boosts, "Plus", 3));
		SetSerialized(boosts, "LstItemBoost", Elements<UnityEngine.UI.Image>(boosts, "Boost", 3, (i, boost) => EngineLoop.Blank<UnityEngine.UI.Image>("Art", boost)));
		boosts.popupInfoBoost = EngineLoop.Blank<UIBoostInfo>("UIBoostInfo", boosts, false).gameObject;
	}

	// The customer prefab: its order bubble with the patience bar, two dish slots, the tip and payment coins.
	static CustomerObject Customer()
	{
		CustomerObject customer = EngineLoop.Blank<CustomerObject>("Customer", null);
		StatusObject status = EngineLoop.Blank<StatusObject>("Status", customer.StatusPopup.transform);
		customer.StatusObj = status;
		status.ObjCustomer = customer;
		status.TimeLest = EngineLoop.Blank<HeartTimeLest>("TimeLest", status);
		status.TimeLest._CusScript = customer;
		// The cupcake finds the customers and their patience bars by tag, the bar's fill by name.
		customer.gameObject.tag = "Customer";
		status.TimeLest.gameObject.tag = "Timebar";
		status.TimeLest.TimeBar = EngineLoop.Blank<UnityEngine.UI.Image>("TimeFull", status.TimeLest);
		status.LstImgProduct2 = Elements<UnityEngine.UI.Image>(status, "Product", 2);
		status.anim = Elements<Animator>(status, "Anim", 2);
		SetSerialized(status, "lstAnim", Elements<Spine.Unity.SkeletonGraphic>(status, "Done", 2));
		status._disk1 = EngineLoop.Blank<HandEffect>("Disk1", status).transform;
		status._disk2 = EngineLoop.Blank<HandEffect>("Disk2", status).transform;
		status._disk1.gameObject.AddComponent<UnityEngine.UI.Image>();
		status._disk2.gameObject.AddComponent<UnityEngine.UI.Image>();
		customer._audioClip = new AudioClip[7];
		ClickCoin tip = EngineLoop.Blank<ClickCoin>("CoinsTIP", customer, false);
		ClickCoin payment = EngineLoop.Blank<ClickCoin>("BubblePayment", customer, false);
		tip.ObjCustomer = payment.ObjCustomer = customer;
		tip.gameObject.AddComponent<UnityEngine.UI.Image>();
		customer.ObjCoinsTIP = (RectTransform)tip.transform;
		customer.BubblePayment = payment.gameObject;
		return customer;
	}
}
