namespace GameSupport
{
    /// <summary>
    /// What a level's stars are counted in: dishes served, coins earned or likes.
    /// </summary>
    public enum LEVEL_TYPE
    {
        DISH,
        COIN,
        LIKE
    }
}
