namespace GameSupport
{
    /// <summary>
    /// Tab the shop opens on.
    /// </summary>
    public enum TAB_IAP
    {
        COIN,
        GEM,
        BOOST
    }
}
