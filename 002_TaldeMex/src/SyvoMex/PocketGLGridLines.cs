namespace SyvoMex
{
    /// <summary>
    /// Which grid lines a gallery draws.
    /// </summary>
    public enum PocketGLGridLines
    {
        gridBoth
    }
}
