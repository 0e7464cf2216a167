// Scene 2 level map: what the editor would have set (see SceneData.cs).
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
	}
}
