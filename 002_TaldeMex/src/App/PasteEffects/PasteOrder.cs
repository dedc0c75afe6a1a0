namespace App.PasteEffects
{
    /// <summary>
    /// Order in which copied effects are pasted onto several shapes: shape after shape, or
    /// effect after effect.
    /// </summary>
    internal enum PasteOrder
    {
        ByShape,
        ByEffect
    }
}
