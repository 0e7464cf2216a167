// Scene 3 burger (7 its iPad layout): what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void Burger(Component[] roots)
	{
	}
}
