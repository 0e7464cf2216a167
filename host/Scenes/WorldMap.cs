// Scene 12 world map: what the editor would have set (see SceneData.cs).
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
	static void WorldMap(Component[] roots)
	{
		// The restaurant card: its served-customers icon per restaurant, total and 1-3 star counts, total and six boosters used, three rings.
		UnlockController card = Root<UnlockController>(roots);
		SetField(card, "sprServerd", new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() });
		card.txtstar = Elements<Text>(card, "txtstar", 4);
		card.txtboot = Elements<Text>(card, "txtboot", 7);
		card.progesRadi = Elements<Image>(card, "progesRadi", 3);
	}
}
