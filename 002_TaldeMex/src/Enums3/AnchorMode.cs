namespace Enums3
{
    /// <summary>
    /// Corner or side an item is anchored to.
    /// </summary>
    public enum AnchorMode
    {
        None,
        Empty,
        TopLeft,
        Left,
        Name
    }
}
