// Scene 11 the data-sync choice: what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void SyncData(Component[] roots)
	{
	}
}
