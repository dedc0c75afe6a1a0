namespace PocketSplitButton
{
    /// <summary>
    /// Where the drop-down panel opens: below the control, or beside it.
    /// </summary>
    internal enum DropDownPosition
    {
        Down,
        Left
    }
}
