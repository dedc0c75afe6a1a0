namespace PocketSplitButton
{
    /// <summary>
    /// Side of the split button on which the drop-down arrow sits: beside the main control
    /// (Horizontal) or below it (Vertical).
    /// </summary>
    internal enum SplitDirection
    {
        Horizontal,
        Vertical
    }
}
