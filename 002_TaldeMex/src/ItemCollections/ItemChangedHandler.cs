namespace ItemCollections
{
    /// <summary>
    /// Raised when a gallery item or the item collection changes.
    /// </summary>
    internal delegate void ItemChangedHandler(object sender, ItemChangedEventArgs e);
}
