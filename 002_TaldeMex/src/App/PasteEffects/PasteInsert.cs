namespace App.PasteEffects
{
    /// <summary>
    /// Where pasted effects go in the slide's timeline: before the existing ones or after them.
    /// </summary>
    internal enum PasteInsert
    {
        AtBeginning,
        AtEnd
    }
}
