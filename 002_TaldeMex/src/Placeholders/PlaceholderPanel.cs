/*
 * A Panel that enables double buffering and user painting for flicker-free custom drawing.
 */
using System.Windows.Forms;

namespace Placeholders
{
    internal class PlaceholderPanel : Panel
    {
        public PlaceholderPanel()
        {
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
    }
}
