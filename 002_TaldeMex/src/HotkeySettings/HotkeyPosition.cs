namespace HotkeySettings
{
    /// <summary>
    /// Where a shortcut entry stands. The value is kept in the settings file as a number; an entry
    /// without one reads as Unset.
    /// </summary>
    internal enum HotkeyPosition
    {
        Unset = -1,
        Default = 0
    }
}
