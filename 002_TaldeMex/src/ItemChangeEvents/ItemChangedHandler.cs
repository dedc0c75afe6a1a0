using StackEvents;

namespace ItemChangeEvents
{
    /// <summary>
    /// Raised by a CollapsiblePanel when its expand state changed.
    /// </summary>
    internal delegate void ItemChangedHandler(object sender, ItemEventArgs e);
}
