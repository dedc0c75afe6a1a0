using System.Runtime.InteropServices;

namespace TaldeMex.PocketFloats
{
    /// <summary>
    /// Sequential layout keeps the four ints in Win32 RECT order, so the struct marshals directly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WindowRect
    {
        public int Left;      // x position of upper-left corner
        public int Top;         // y position of upper-left corner
        public int Right;       // x position of lower-right corner
        public int Bottom;    // y position of lower-right corner
    }
}
