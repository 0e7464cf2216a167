// Scene 6 steakhouse (10 its iPad layout): what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void Steakhouse(Component[] roots)
	{
	}
}
