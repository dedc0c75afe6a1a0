namespace SyvoMex
{
    /// <summary>
    /// The control a gallery column embeds into its cells.
    /// </summary>
    public enum PocketGLActivatedEmbeddedTypes
    {
        None
    }
}
