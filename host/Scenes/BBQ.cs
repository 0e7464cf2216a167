// Scene 4 BBQ (8 its iPad layout): what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void BBQ(Component[] roots)
	{
	}
}
