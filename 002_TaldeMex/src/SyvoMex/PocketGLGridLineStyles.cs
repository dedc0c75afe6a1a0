namespace SyvoMex
{
    /// <summary>
    /// How a gallery's grid lines are drawn.
    /// </summary>
    public enum PocketGLGridLineStyles
    {
        gridSolid,
        gridDashed
    }
}
