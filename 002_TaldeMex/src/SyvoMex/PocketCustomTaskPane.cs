using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyvoMex
{
    /// <summary>
    /// A task pane of the add-in: the control it shows and whether it is visible. When Office has
    /// given a custom task pane (CustomTaskPane from the task-pane factory) the pane is that one;
    /// otherwise the control is shown in a tool window at the right edge of the host window.
    /// </summary>
    public class PocketCustomTaskPane
    {
        private readonly object officePane;
        private readonly Control control;
        private readonly IntPtr ownerHandle;
        private readonly string title;
        private Form toolWindow;

        public PocketCustomTaskPane(Control control, string title, IntPtr ownerHandle, object officePane)
        {
            this.control = control;
            this.title = title ?? "";
            this.ownerHandle = ownerHandle;
            this.officePane = officePane;
        }

        /// <summary>The control shown in the pane.</summary>
        public Control Control
        {
            get { return this.control; }
        }

        /// <summary>Title of the pane.</summary>
        public string Title
        {
            get { return this.title; }
        }

        /// <summary>Window the pane belongs to.</summary>
        public IntPtr OwnerHandle
        {
            get { return this.ownerHandle; }
        }

        public bool Visible
        {
            get
            {
                if (this.officePane != null)
                {
                    return (bool)((dynamic)this.officePane).Visible;
                }
                return this.toolWindow != null && !this.toolWindow.IsDisposed && this.toolWindow.Visible;
            }
            set
            {
                if (this.officePane != null)
                {
                    ((dynamic)this.officePane).Visible = value;
                    return;
                }
                if (value)
                {
                    this.EnsureToolWindow();
                    if (!this.toolWindow.Visible)
                    {
                        if (this.ownerHandle != IntPtr.Zero)
                        {
                            this.toolWindow.Show(new OwnerWindow(this.ownerHandle));
                        }
                        else
                        {
                            this.toolWindow.Show();
                        }
                    }
                    this.toolWindow.Activate();
                }
                else if (this.toolWindow != null && !this.toolWindow.IsDisposed)
                {
                    this.toolWindow.Hide();
                }
            }
        }

        private void EnsureToolWindow()
        {
            if (this.toolWindow != null && !this.toolWindow.IsDisposed)
            {
                return;
            }
            this.toolWindow = new Form
            {
                Text = this.title,
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                MinimizeBox = false,
                MaximizeBox = false
            };
            Size size = this.control.Size;
            this.toolWindow.ClientSize = new Size(Math.Max(300, size.Width), Math.Max(400, size.Height));
            Rectangle area = this.ownerHandle != IntPtr.Zero ? Screen.FromHandle(this.ownerHandle).WorkingArea : Screen.PrimaryScreen.WorkingArea;
            this.toolWindow.Location = new Point(area.Right - this.toolWindow.Width, area.Top);
            this.toolWindow.Height = area.Height;
            this.control.Dock = DockStyle.Fill;
            this.toolWindow.Controls.Add(this.control);
            // Closing the window hides the pane; the control is kept for the next time.
            this.toolWindow.FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.toolWindow.Hide();
                }
            };
        }

        /// <summary>Closes the pane and releases its window.</summary>
        public void Delete()
        {
            if (this.officePane != null)
            {
                try
                {
                    ((dynamic)this.officePane).Delete();
                }
                catch
                {
                }
            }
            if (this.toolWindow != null && !this.toolWindow.IsDisposed)
            {
                this.toolWindow.Controls.Remove(this.control);
                this.toolWindow.Dispose();
            }
            this.toolWindow = null;
        }

        private sealed class OwnerWindow : IWin32Window
        {
            private readonly IntPtr handle;

            public OwnerWindow(IntPtr handle)
            {
                this.handle = handle;
            }

            public IntPtr Handle
            {
                get { return this.handle; }
            }
        }
    }
}
