// Scene 1 menu: what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	// The no-internet notice that the update popup puts under the menu's Canvas.
	static void Menu(Component[] roots)
	{
		Prefab<UINoInternetHandle>("Prefabs/UI/UINoInternetWarning").gameObject.SetActive(false);
	}
}
