/*
 * A UserControl base with a virtual CloseDropdown hook, empty here, for subclasses to override.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DropdownControls
{
    internal class DropdownHostControl : UserControl
    {
        public virtual void CloseDropdown(bool accept)
        {
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = Resources3.StringTable.GetString2(152404);
            this.Size = new Size(182, 104);
            this.ResumeLayout(false);
        }

        public DropdownHostControl()
        {
        }
    }
}
