namespace LibraryUi
{
    /// <summary>
    /// Group of a library whose design pane is shown.
    /// </summary>
    public enum LibraryGroupId
    {
        None,
        NONE,
        Null,
        AnimationEffects,
        GroupAnimationEffects,
        SetAnimationEffects,
        TextAnimationEffects,
        PathEffect,
        SoluEffect,
        LINK_SHAPE_LIB,
        DOC_LIB
    }
}
