namespace GjuAkeaQxFN7DWFTac0
{
    /// <summary>
    /// The file a change monitor watches.
    /// </summary>
    internal class FileWatchTarget
    {
    }
}
