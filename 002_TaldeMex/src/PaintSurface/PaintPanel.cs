using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PaintSurface
{
    /// <summary>
    /// Panel that paints itself with double buffering and repaints fully on resize, so the
    /// controls drawn on it do not flicker.
    /// </summary>
    internal class PaintPanel : Panel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaintPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }
    }
}
