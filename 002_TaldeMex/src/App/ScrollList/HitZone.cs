namespace App.ScrollList
{
    /// <summary>
    /// The part of a list item under the mouse: none, or one of the move up, move down and move to
    /// top buttons drawn at the right of the item.
    /// </summary>
    internal enum HitZone
    {
        None,
        MoveUp,
        MoveDown,
        MoveTop
    }
}
