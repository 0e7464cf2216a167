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
		ClosedPan(manage.LstItemClick[11], ClockType.PANBITTET);
		ClosedPan(manage.LstItemClick[12], ClockType.PANDUIGA);
		Gameplay(manage, roots);
		CoinsOfCustomer(manage.CustomerPrefab);
		ManageItem items = Root<ManageItem>(roots);
		manage.LstItemClick[13]._clock = Machine(items, ClockType.SHPANVOTKA, true);
		// The stations, their icons and effects start hidden until their level opens them; then the locks and backgrounds.
		SetField(items, "LstItem", Hidden(items, "Station", 11));
		SetField(items, "LstIcon", Elements<UIEffectItem>(items, "Icon", 8, (i, icon) => icon.gameObject.SetActive(false)).Select(icon => icon.gameObject).ToArray());
		SetField(items, "LstEffect1", Hidden(items, "Effect1", 8));
		SetField(items, "LstEffect2", Hidden(items, "Effect2", 8));
		SetField(items, "LstLock", Elements<Transform>(items, "Lock", 11).Select(item => item.gameObject).ToArray());
		SetField(items, "LstBg", Elements<UnityEngine.UI.Image>(items, "Bg", 2));
	}
}
