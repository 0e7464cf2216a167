/// <summary>
/// The three pre-level boosters.
/// </summary>
public enum BOOST_TYPE
{
    NOFIRE,
    TIMER,
    PRICE,
}
