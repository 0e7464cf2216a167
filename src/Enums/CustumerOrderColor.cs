/// <summary>
/// Order kind as the other restaurants' seats see it, by bubble colour; same values as OrderType.
/// </summary>
public enum CustumerOrderColor
{
    WHITE = 0,
}
