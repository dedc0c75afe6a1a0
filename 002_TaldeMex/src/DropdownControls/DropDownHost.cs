using System;
using System.Drawing;
using System.Windows.Forms;

namespace DropdownControls
{
    /// <summary>
    /// Borderless topmost popup that shows one content control below the control that opened it.
    /// It closes when the content reports a pick (a ColorPicker's ColorChanged) or when it loses
    /// activation; the opening DropdownHostControl is then told through CloseDropdown whether the
    /// value picked in the content is to be taken (true) or dropped (false). TValue is the kind of
    /// value the content picks. A ColorPickerBox opener is told through CommitPickerColor.
    /// </summary>
    internal class DropDownHost<TValue> : Form
    {
        private Control owner;
        private Control content;
        private bool closing;

        public DropDownHost(Control owner)
        {
            this.owner = owner;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ControlBox = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.Padding = new Padding(1);
            this.BackColor = Color.FromArgb(200, 200, 200);
        }

        protected override bool ShowWithoutActivation
        {
            get { return false; }
        }

        /// <summary>Puts the control into the popup and sizes the popup around it.</summary>
        public void SetContent(Control control)
        {
            if (this.content != null)
            {
                this.Controls.Remove(this.content);
                if (this.content is ColorPicker oldPicker)
                {
                    oldPicker.ColorChanged -= this.OnContentPicked;
                }
            }
            this.content = control;
            if (control == null)
            {
                return;
            }
            control.Location = new Point(this.Padding.Left, this.Padding.Top);
            this.ClientSize = new Size(control.Width + this.Padding.Horizontal, control.Height + this.Padding.Vertical);
            this.Controls.Add(control);
            if (control is ColorPicker picker)
            {
                picker.ColorChanged += this.OnContentPicked;
            }
        }

        public void SetControl(Control control)
        {
            this.SetContent(control);
        }

        public void SetDropdownControl(Control control)
        {
            this.SetContent(control);
        }

        /// <summary>Shows the popup at Location for the given opener (null keeps the previous one).</summary>
        public void ShowDropdown(Control opener)
        {
            if (opener != null)
            {
                this.owner = opener;
            }
            this.closing = false;
            Rectangle area = Screen.FromPoint(this.Location).WorkingArea;
            Point p = this.Location;
            p.X = Math.Max(area.Left, Math.Min(p.X, area.Right - this.Width));
            p.Y = Math.Max(area.Top, Math.Min(p.Y, area.Bottom - this.Height));
            this.Location = p;
            this.Show();
            this.Activate();
            if (this.content != null)
            {
                this.content.Focus();
            }
        }

        /// <summary>Closes the popup and has the opener take the picked value.</summary>
        public void CloseDropdown()
        {
            this.Dismiss(true);
        }

        private void Dismiss(bool accept)
        {
            if (this.closing || !this.Visible)
            {
                return;
            }
            this.closing = true;
            this.Hide();
            if (this.owner is DropdownHostControl host)
            {
                host.CloseDropdown(accept);
            }
            else if (this.owner is ColorInput.ColorPickerBox box)
            {
                box.CommitPickerColor(accept);
            }
        }

        private void OnContentPicked(object sender, EventArgs e)
        {
            this.CloseDropdown();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.Dismiss(false);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Dismiss(false);
                return true;
            }
            if (keyData == Keys.Enter)
            {
                this.Dismiss(true);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The popup is shared and shown again later: a user close only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Dismiss(false);
            }
            base.OnFormClosing(e);
        }
    }
}
