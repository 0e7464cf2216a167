// The popups of the cloud save, Facebook and the newsletter, in every scene that holds them: what the editor would have set (see SceneData.cs).
using UnityEngine;

public partial class GameHost
{
	static void Account(Component[] roots)
	{
	}
}
