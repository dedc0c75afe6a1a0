namespace FileWatching
{
    /// <summary>
    /// The file a change monitor watches.
    /// </summary>
    internal class FileWatchTarget
    {
    }
}
