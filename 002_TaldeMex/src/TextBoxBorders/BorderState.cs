namespace TextBoxBorders
{
    /// <summary>
    /// The border look of a text box: normal, under the mouse (Actived), focused, or disabled.
    /// </summary>
    internal enum BorderState
    {
        Normal,
        Actived,
        Focused,
        Disabled
    }
}
