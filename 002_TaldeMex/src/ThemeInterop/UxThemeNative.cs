using System;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;
namespace ThemeInterop
{
    /// <summary>
    /// Every member is a static extern call into UxTheme.dll, and any handle from OpenThemeData
    /// must be released with CloseThemeData.
    /// </summary>
    internal sealed class UxThemeNative
    { 
        
        /// <summary>
        /// Returns nonzero when visual styles are on; callers should fall back to classic drawing
        /// when it is zero.
        /// </summary>
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern int IsThemeActive();
        //Opens the theme data for a window and its associated class.
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenThemeData(IntPtr hWnd, [MarshalAs(UnmanagedType.LPTStr)] string classes);

        // Closes the theme data handle.
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern void CloseThemeData(IntPtr theme);

       // Draws the background image defined by the visual style for the specified control part and state.
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern void DrawThemeBackground(IntPtr theme, IntPtr hdc, int part, int state,
          ref ThemeTypes.Rect rect, ref ThemeTypes.Rect clip);

        //Draws an edge of a rectangle using the edge type and edge border specified by the visual style.
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern void DrawThemeEdge(IntPtr theme, IntPtr hdc, int part, int state,
          ref ThemeTypes.Rect rect, uint edge, uint flags,
          ref ThemeTypes.Rect clip);

        //Draws an image from an image list using the effect defined in the visual style for the specified control part and state.
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern void DrawThemeIcon(IntPtr theme, IntPtr hdc, int part, int state,
          ref ThemeTypes.Rect rect, IntPtr iml, int imageIndex);

        //  Draws text using the color and font defined by the visual style.
        // The font and color are defined by the current visual style.

        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern void DrawThemeText(IntPtr theme, IntPtr hdc, int part, int state,
            [MarshalAs(UnmanagedType.LPTStr)] string text, int charCount, uint flags, uint flags2, 
            ref ThemeTypes.Rect rect);

        /// <summary>
        /// DrawThemeParentBackground has a parent window handle as its first argument, but here it
        /// is declared as theme; pass the child window handle when calling it.
        /// </summary>
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern void DrawThemeParentBackground(IntPtr theme, IntPtr hdc,
            ref ThemeTypes.Rect boundingRect);

        /// <summary>
        /// A null or empty idList here can switch the window's theme; both strings are marshalled
        /// as Unicode.
        /// </summary>
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public static extern void SetWindowTheme(IntPtr hWnd, string appName, string idList);
        /// <summary>
        /// NoInlining keeps this constructor as its own call, so the EnsureInitialized call is not
        /// folded into a caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UxThemeNative()
        {
            Bootstrap.StartupHelper.EnsureInitialized();
        }
    }
}
