namespace GameSupport
{
    /// <summary>
    /// Which side of a character an animation shows.
    /// </summary>
    public enum CHARACTER_ANIMATION
    {
        FRONT,
        BACK
    }
}
