// Scene 6 steakhouse (10 its iPad layout): what the editor would have set (see SceneData.cs).
using System.Linq;
using UnityEngine;

public partial class GameHost
{
	// The stations of GameManage.LstItemClick, in the order the steakhouse code indexes them: the preparation points, the
	// bar (9, 10), the meat and chicken pans (11, 12), drinks, soup, the chairs (15-18) and the bin (19).
	static readonly TypeMovePos[] SteakhouseStations =
	{
		TypeMovePos.POINT1, TypeMovePos.POINT2, TypeMovePos.POINT3, TypeMovePos.POINT4, TypeMovePos.POINT5, TypeMovePos.POINT6,
		TypeMovePos.POINT7, TypeMovePos.POINT8, TypeMovePos.POINT9, TypeMovePos.BAR1, TypeMovePos.BAR2, TypeMovePos.PAN1,
		TypeMovePos.PAN3, TypeMovePos.COFFEE, TypeMovePos.SOUP, TypeMovePos.CHAIR1, TypeMovePos.CHAIR2, TypeMovePos.CHAIR3,
		TypeMovePos.CHAIR4, TypeMovePos.RECYCLE,
	};

	static void Steakhouse(Component[] roots)
	{
		GameManage manage = Root<GameManage>(roots);
		Stations(manage, SteakhouseStations);
		Pan(manage.LstItemClick[11], ClockType.PANBITTET);
		Pan(manage.LstItemClick[12], ClockType.PANDUIGA);
		Gameplay(manage, roots);
		ManageItem items = Root<ManageItem>(roots);
		// The steakhouse code's steps go up to 16 (food 8's popup).
		Tutorial(items.tutorial, 17);
		// The vodka machine pours from the start.
		manage.LstItemClick[13]._clock = Machine(items, ClockType.SHPANVOTKA, true);
		// The stations, their icons and effects start hidden until their level opens them; then the locks and backgrounds.
		SetSerialized(items, "LstItem", Hidden(items, "Station", 11));
		SetSerialized(items, "LstIcon", Elements<UIEffectItem>(items, "Icon", 8, (i, icon) => icon.gameObject.SetActive(false)).Select(icon => icon.gameObject).ToArray());
		SetSerialized(items, "LstEffect1", Hidden(items, "Effect1", 8));
		SetSerialized(items, "LstEffect2", Hidden(items, "Effect2", 8));
		SetSerialized(items, "LstLock", Elements<Transform>(items, "Lock", 11).Select(item => item.gameObject).ToArray());
		SetSerialized(items, "LstBg", Elements<UnityEngine.UI.Image>(items, "Bg", 2));
	}
}
