namespace SyvoMex
{
    /// <summary>
    /// What changed in a gallery.
    /// </summary>
    public enum ChangedTypes
    {
        ItemCollectionChanged
    }
}
