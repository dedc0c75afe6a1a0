namespace App.PasteEffects
{
    /// <summary>
    /// Which effects are copied. The default (0) copies every effect; FilterByEffectType copies
    /// only the effects whose type bit is set in the copy effect mask.
    /// </summary>
    internal enum CopyType
    {
        FilterByEffectType = 1
    }
}
