namespace HitTesting
{
    /// <summary>
    /// What a point over an ItemSelectPanel hits: nothing, an item, or the part of an item that
    /// highlights it when hovered (a subclass's inner area, such as a thumbnail's text).
    /// </summary>
    internal enum HitArea
    {
        None,
        Item,
        Expand
    }
}
