namespace SyvoMex
{
    /// <summary>
    /// Where a gallery draws grid lines: over the whole area, or only where items exist.
    /// </summary>
    public enum PocketGLGridTypes
    {
        gridNormal,
        gridOnExists
    }
}
