namespace SyvoMex
{
    /// <summary>
    /// The look of a gallery's header and frame.
    /// </summary>
    public enum PocketGLControlStyles
    {
        Normal,
        XP,
        SuperFlat
    }
}
