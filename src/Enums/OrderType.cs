/// <summary>
/// Kind of order a customer places (CustomerObject.TypeOrder). Compared by value with
/// TypeOrder and CustumerOrderColor: 0 is a customer who sits down to order.
/// </summary>
public enum OrderType
{
    SITTIING = 0,
}
