namespace PresentationXml
{
    /// <summary>
    /// What an element of the slide's shape tree is: a group holding more nodes, a shape, or a
    /// caption (a graphic frame).
    /// </summary>
    internal enum NodeKind
    {
        Group,
        Shape,
        Caption
    }
}
