/// <summary>
/// Which cooker a ClockManage times.
/// </summary>
public enum ClockType
{
    FIRES,
    BURGER,
    HOTDOG,
    SODA,
    PAN_FISH,
    PAN_LOBSTER,
    PANSOUP,
    PANBITTET,
    PANDUIGA,
    SHPANVOTKA,
    SHPANSOUP,
    BBQMEAT,
    BBQSHIRMP,
    BBQSOUP,
    BBQBEER,
}
