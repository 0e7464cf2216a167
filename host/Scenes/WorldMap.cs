// Scene 12 world map: what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void WorldMap(Component[] roots)
	{
	}
}
