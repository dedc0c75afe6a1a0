using System.Runtime.Remoting.Messaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace PaintedControls
{
    [ToolboxItem(false)]
    class PaintedControl : Control
    {
        public PaintedControl()
        {
            // The control paints itself with double buffering and allows a transparent back
            // colour; UpdateStyles applies these flags straight away.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
              ControlStyles.AllPaintingInWmPaint | ControlStyles.CacheText | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }
    }
}
