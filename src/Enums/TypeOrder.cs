/// <summary>
/// Order kind as the burger chairs see it; same values as OrderType.
/// </summary>
public enum TypeOrder
{
    SITTIING = 0,
}
