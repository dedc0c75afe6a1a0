namespace Vpo7vrTitXUNEa7bO5s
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
