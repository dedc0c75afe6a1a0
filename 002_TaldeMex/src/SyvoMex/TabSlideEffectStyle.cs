namespace SyvoMex
{
    /// <summary>
    /// How a tab page slides in when the selected tab changes: straight in, or with a bounce.
    /// </summary>
    public enum TabSlideEffectStyle
    {
        FLEW_INTO,
        FLEW_LOW_FLEW_HIGH_INTO
    }
}
