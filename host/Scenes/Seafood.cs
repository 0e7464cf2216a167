// Scene 5 seafood (9 its iPad layout): what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void Seafood(Component[] roots)
	{
	}
}
