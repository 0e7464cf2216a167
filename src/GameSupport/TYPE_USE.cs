namespace GameSupport
{
    /// <summary>
    /// Bonus a waiter outfit gives; the names are the keys its amount is saved under
    /// (TYPE_USE_BURGER holds the active one).
    /// </summary>
    public enum TYPE_USE
    {
        DELTA_SPEED_CHARACTER_BURGER,
        DELTA_CUSTOMER_PATIENCE_BURGER,
        DELTA_TIPS_BURGER
    }
}
