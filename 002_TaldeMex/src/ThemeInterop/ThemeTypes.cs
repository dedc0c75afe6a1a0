using System.Runtime.InteropServices;

namespace ThemeInterop
{
    /// <summary>
    /// Structures passed to the UxTheme.dll calls.
    /// </summary>
    internal sealed class ThemeTypes
    {
        /// <summary>
        /// The Win32 RECT: left, top, right and bottom edges, in this order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
