namespace Icons
{
    /// <summary>
    /// Positions of the icons in the 12x12 icon strip; a value is used directly as the image
    /// index, so values follow the strip order.
    /// </summary>
    internal enum IconKind
    {
    }
}
