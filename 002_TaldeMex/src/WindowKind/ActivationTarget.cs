namespace WindowKind
{
    /// <summary>
    /// Which pane or window of the add-in is to be shown or activated for a presentation, and
    /// which click is being tracked when a pane is opened.
    /// </summary>
    public enum ActivationTarget
    {
        Presentation,
        Library,
        SmartLayout,
        PersonalSmartLayout,
        easSmartLayout,
        Pocket_Member,
        TaldeMex,
        CLICK_SHOW_PANE
    }
}
