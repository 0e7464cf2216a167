// The popups of the shops, boosters, upgrades, outfits and achievements, in every scene that holds them: what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void Shops(Component[] roots)
	{
	}
}
