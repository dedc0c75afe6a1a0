namespace ToolbarControls2
{
    /// <summary>
    /// Where a segment sits in a toolbar row, from left to right: icon, title, action button, menu
    /// button.
    /// </summary>
    internal enum SegmentPosition
    {
        Icon,
        Title,
        Action,
        Menu
    }
}
