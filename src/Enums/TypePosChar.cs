/// <summary>
/// Station a waiter walks to in the burger restaurant.
/// </summary>
public enum TypePosChar
{
    PANBURGER,
    PANHOTDOG,
    SODA,
    PAYMENT,
    RECYCLEBIN,
}
