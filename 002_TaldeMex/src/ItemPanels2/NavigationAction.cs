namespace ItemPanels2
{
    /// <summary>
    /// Reordering and selection moves of the item list. The first four are the move codes 0 to 3
    /// that the rows' move menu reports.
    /// </summary>
    internal enum NavigationAction
    {
        Top,
        Bottom,
        MoveUp,
        MoveDown,
        First,
        Last,
        Previous,
        Next
    }
}
