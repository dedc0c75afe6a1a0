using System.Drawing;
using System.Windows.Forms;
using App.Common;
using ArtPicker;
using ControlRegistry;

namespace Hosting
{
    /// <summary>
    /// The art picker in a window of its own: a hosted ArtPickerPanel under the title bar. The
    /// window registers itself in the control cache under ArtPickerHost when it is created, and
    /// closing it only hides it, so the cached window can be shown again.
    /// </summary>
    internal class HostForm : TitleBarForm
    {
        private readonly ArtPickerPanel artPicker;

        public HostForm()
        {
            CanClose = false;
            artPicker = new ArtPickerPanel(true);
            int top = TitleHeight + 1;
            ClientSize = new Size(artPicker.Width + 2, artPicker.Height + top + 1);
            artPicker.Location = new Point(1, top);
            artPicker.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(artPicker);
            ControlCache.GetInstance().RegisterControl(this, ControlCache.ControlKey2.ArtPickerHost);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ControlCache.GetInstance().UnregisterControl(ControlCache.ControlKey2.ArtPickerHost);
            }
            base.Dispose(disposing);
        }
    }
}
