// Scene 11 the data-sync choice: what the editor would have set (see SceneData.cs).
using System.Linq;
using UnityEngine;

public partial class GameHost
{
	// The two progress cards, cloud then local, each with its avatar's remote image.
	static void SyncData(Component[] roots)
	{
		SceneSyncDataController controller = Root<SceneSyncDataController>(roots);
		UserProgressInfo[] cards = roots.OfType<UserProgressInfo>().ToArray();
		controller.cloud = cards[0].gameObject;
		controller.local = cards[1].gameObject;
		cards[0].type = UserProgressInfo.ProgressType.CLOUD;
		foreach (UserProgressInfo card in cards)
		{
			card.avatar.gameObject.AddComponent<RemoteImage>();
		}
	}
}
