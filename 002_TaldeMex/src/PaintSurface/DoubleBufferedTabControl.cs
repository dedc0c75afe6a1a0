/*
 * A styled tab control that paints itself, redraws fully on resize and double-buffers its drawing,
 * while its window is created with one extended style bit cleared.
 */
using StyledTabControls;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PaintSurface
{
    internal class DoubleBufferedTabControl : StyledTabControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleBufferedTabControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        protected override CreateParams CreateParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CreateParams createParams = base.CreateParams;
                // The mask is the complement of 0x02000000, so this AND clears only that bit and
                // keeps every other extended style the base requested.
                createParams.ExStyle &= -33554433;
                return createParams;
            }
        }
    }
}
