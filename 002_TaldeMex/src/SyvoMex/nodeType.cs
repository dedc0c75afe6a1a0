namespace SyvoMex
{
    /// <summary>
    /// The kinds of slide timing node, named as the nodeType attribute of the presentation's
    /// timing XML spells them, so a value is read back with Enum.Parse.
    /// </summary>
    internal enum nodeType
    {
        clickEffect,
        withEffect,
        afterEffect,
        mainSeq,
        interactiveSeq,
        clickPar,
        withGroup,
        afterGroup,
        tmRoot
    }
}
