using System;

namespace HotKeyModifiers
{
    /// <summary>
    /// Modifier flags of a global hotkey. The values are the MOD_* flags that RegisterHotKey takes
    /// and that WM_HOTKEY reports in the low word of its lParam, so a value is passed on with a
    /// plain cast.
    /// </summary>
    [Flags]
    internal enum ModifierKeys2
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8
    }
}
