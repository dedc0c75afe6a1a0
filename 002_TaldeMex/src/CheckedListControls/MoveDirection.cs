namespace CheckedListControls
{
    /// <summary>
    /// How a list item was moved: one step up or down, or wrapped round to the top or the bottom.
    /// </summary>
    internal enum MoveDirection
    {
        Up,
        Down,
        ToTop,
        ToBottom
    }
}
