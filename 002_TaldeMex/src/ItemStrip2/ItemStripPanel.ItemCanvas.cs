/*
 * A Panel that paints itself during WM_PAINT with double buffering; the strip uses it as the
 * surface that shows its painted row bitmap.
 */
using System.Windows.Forms;

namespace ItemStrip2
{
    internal partial class ItemStripPanel
    {
        private class ItemCanvas : Panel
        {
            public ItemCanvas() {
                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);
            }
        }
    }
}
