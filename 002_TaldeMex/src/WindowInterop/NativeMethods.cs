/*
 * Declares Win32 entry points from gdi32 and user32 for creating rounded regions, applying a
 * region to a window, deleting GDI objects, sending window messages and releasing mouse capture.
 */
using System.Runtime.InteropServices;

namespace WindowInterop
{
    internal class NativeMethods
    {
        /// <summary>
        /// Returns the new region handle as an int, the same form that SetWindowRgn and
        /// DeleteObject take.
        /// </summary>
        [
            DllImport(
                "gdi32.dll",
                EntryPoint = "CreateRoundRectRgn"
            )
        ]
        public static extern int CreateRoundRectRgn(
            int left,
            int top,
            int right,
            int bottom,
            int ellipseWidth,
            int ellipseHeight);

        [
            DllImport(
                "user32.dll",
                EntryPoint = "SetWindowRgn"
            )
        ]
        public static extern int SetWindowRgn(
            System.IntPtr hWnd,
            int hRgn,
            bool redraw);

        [
            DllImport(
                "gdi32.dll",
                CharSet = CharSet.Ansi,
                EntryPoint = "DeleteObject"
            )
        ]
        public static extern int DeleteObject(
            int hObject);

        /// <summary>
        /// Sends the message synchronously and returns the result produced by the target window
        /// procedure.
        /// </summary>
        [
            DllImport(
                "user32.dll",
                EntryPoint = "SendMessage"
            )
        ]
        public static extern int SendMessage(
            System.IntPtr hWnd,
            int msg,
            int wParam,
            int lParam);

        /// <summary>
        /// Returns false when the call fails.
        /// </summary>
        [
            DllImport(
                "user32.dll",
                EntryPoint = "ReleaseCapture"
            )
        ]
        public static extern bool ReleaseCapture();
    }
}
