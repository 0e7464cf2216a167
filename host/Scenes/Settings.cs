// The popups of settings, ads, push, rate, feedback and more games, in every scene that holds them: what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void Settings(Component[] roots)
	{
	}
}
