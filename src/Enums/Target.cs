/// <summary>
/// Where a waiter or customer is walking to.
/// </summary>
public enum Target
{
    NON,
    START,
    TAKEACHAIR,
    GOTOBAR,
    PAYMENT,
    DONTSERVE,
    SWEEPFORWARD,
}
