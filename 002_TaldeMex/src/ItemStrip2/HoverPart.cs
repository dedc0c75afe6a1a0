namespace ItemStrip2
{
    /// <summary>
    /// Which tool button of a strip item the mouse is over: none, move up, move down or move to the
    /// top.
    /// </summary>
    internal enum HoverPart
    {
        None,
        Up,
        Down,
        Top
    }
}
