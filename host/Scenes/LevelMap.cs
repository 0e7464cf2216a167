// Scene 2 level map: what the editor would have set (see SceneData.cs).
using System.Linq;
using System.Reflection;
using UnityEngine;

public partial class GameHost
{
	static void LevelMap(Component[] roots)
	{
		ManageLevel manage = Root<ManageLevel>(roots);
		// 40 level nodes: a button each, its label the first child of its image.
		manage.Drag_Level = Elements<DragSelectLevel>(manage, "Level", 40, (i, node) =>
		{
			node.idLevel = i + 1;
			node.gameObject.AddComponent<UnityEngine.UI.Button>();
			EngineLoop.Blank<UnityEngine.UI.Text>("txtLevel", node.imageButton);
		});
		// The gem markers of levels 10, 15, ..., 40; the code shows all but the first.
		SetField(manage, "LstPlusGems", Elements<Transform>(manage, "PlusGems", 7, (i, mark) => mark.gameObject.SetActive(i == 0)).Select(mark => mark.gameObject).ToArray());
		Root<MapController>(roots).levelScreen = Root<LevelScreen>(roots).gameObject;
		LevelScreen level = Root<LevelScreen>(roots);
		level.LstStar = Elements<Transform>(level, "Star", 3).Select(star => star.gameObject).ToArray();
		level.LstBoostSelect = Elements<Transform>(level, "BoostSelect", 3).Select(mark => mark.gameObject).ToArray();
		level.txtNumBoost = Elements<UnityEngine.UI.Text>(level, "txtNumBoost", 3);
	}

	// An editor-set field that the code keeps private ([SerializeField]).
	static void SetField(object owner, string name, object value)
	{
		owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
	}
}
