using System;

namespace WebBrowserHost3
{
    /// <summary>
    /// State flags the native browser returns from QueryStatusWB (OLECMDF); the add-in reads no flag of it by name.
    /// </summary>
    [Flags]
    internal enum CommandState
    {
    }
}
