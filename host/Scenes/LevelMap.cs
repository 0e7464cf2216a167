// Scene 2 level map: what the editor would have set (see SceneData.cs).
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
	static void LevelMap(Component[] roots)
	{
		ManageLevel manage = Root<ManageLevel>(roots);
		// 40 level nodes: a button each, its label the first child of its image.
		manage.Drag_Level = Elements<DragSelectLevel>(manage, "Level", 40, (i, node) =>
		{
			node.idLevel = i + 1;
			// The track climbs the map: each node 100 above the one before (the avatar is placed by these positions).
			node.transform.localPosition = new Vector3(0, 100 * i, 0);
			node.gameObject.AddComponent<UnityEngine.UI.Button>();
			EngineLoop.Blank<UnityEngine.UI.Text>("txtLevel", node.imageButton);
		});
		// The gem markers of levels 10, 15, ..., 40; the code shows all but the first.
		SetSerialized(manage, "LstPlusGems", MapObjects(manage, "PlusGems", 7, i => i == 0));
		// The popup of a restaurant done, loaded inactive so that its OnEnable runs once its restaurant is set.
		Prefab<UICongratulationHandle>("Prefab/Congratulation").gameObject.SetActive(false);
		Root<MapController>(roots).levelScreen = Root<LevelScreen>(roots).gameObject;
		// The starter-pack popup, as the world map's.
		Root<MapController>(roots).starterpark = EngineLoop.Blank<IAPManagerStarterPack>("starterpark", Root<MapController>(roots), false).gameObject;
		LevelScreen level = Root<LevelScreen>(roots);
		level.LstStar = MapObjects(level, "Star", 3);
		level.LstBoostSelect = MapObjects(level, "BoostSelect", 3);
		level.txtNumBoost = Elements<Text>(level, "txtNumBoost", 3);
		// The cupcake button's popup of cupcakes received.
		Root<UICupcakeBtnHandle>(roots).cupcakePopup = EngineLoop.Blank<UICupcakePopupEffectHandle>("cupcakePopup", Root<UICupcakeBtnHandle>(roots), false).gameObject;
		// The map tutorial's 18 steps.
		Root<TutorialMap>(roots).ObjTutorial = Elements<RectTransform>(Root<TutorialMap>(roots), "Step", 18, (i, step) => step.gameObject.SetActive(false));
		// The spin wheel: its audio, its 8 prizes, its spin button.
		SpinWheel spin = Root<SpinWheel>(roots);
		spin.gameObject.AddComponent<AudioSource>();
		SetSerialized(spin, "LstObjReward", MapObjects(spin, "Reward", 8, i => false));
		spin.lstTxtReward = Elements<Text>(spin, "txtReward", 8);
		Serialized<Button>(spin, "btnSpin").onClick.AddListener(spin.DoSpin);
		// The customer ads: its boosters' sprites (1-9) and its two buttons.
		CustomerAds ads = Root<CustomerAds>(roots);
		SetSerialized(ads, "img_Boost", Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray());
		Serialized<Button>(ads, "ButtonAds").onClick.AddListener(ads.showVideo);
		Serialized<Button>(ads, "ButtonClaim").onClick.AddListener(ads.ClaimBtnClick);
		MapPopups(roots);
	}

	// An editor-set field that the code keeps private ([SerializeField]).
	static void SetSerialized(object owner, string name, object value)
	{
		owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
	}

	// An editor-set field that the code keeps private.
	static T Serialized<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	// count blank GameObjects under owner, each active where active(i) says.
	static GameObject[] MapObjects(Component owner, string name, int count, System.Func<int, bool> active = null)
	{
		return Elements<Transform>(owner, name, count, (i, t) => t.gameObject.SetActive(active == null || active(i))).Select(t => t.gameObject).ToArray();
	}
}
