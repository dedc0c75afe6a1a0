using System;
using System.Drawing;
using System.Windows.Forms;

namespace TaldeMex.PocketUIDlgs.PocketBaseForm
{
    /// <summary>
    /// 阴影窗口: a borderless, half-transparent form drawn a few pixels around a dialog. A timer keeps
    /// it on the dialog's bounds and visibility; BlinkWindow flashes it when a click lands outside a
    /// modal dialog.
    /// </summary>
    internal class SkinForm : Form
    {
        /// <summary>
        /// Width of the shadow on each side of a dialog that does not set its own, in pixels.
        /// </summary>
        private const int ShadowSize = 4;

        private const double NormalOpacity = 0.25;

        private const double BlinkOpacity = 0.6;

        private readonly Form mainForm;

        private readonly Timer followTimer;

        private readonly Timer blinkTimer;

        private int blinkSteps;

        public SkinForm(Form main)
        {
            mainForm = main;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            Opacity = NormalOpacity;
            FollowMain();

            followTimer = new Timer();
            followTimer.Interval = 50;
            followTimer.Tick += delegate { FollowMain(); };
            followTimer.Start();

            blinkTimer = new Timer();
            blinkTimer.Interval = 80;
            blinkTimer.Tick += BlinkTick;
        }

        /// <summary>
        /// The shadow is never activated, so clicks and focus stay on the dialog.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Stops following the dialog; called when the dialog really closes.
        /// </summary>
        public void StopTimer()
        {
            followTimer.Stop();
            blinkTimer.Stop();
        }

        /// <summary>
        /// Flashes the shadow three times.
        /// </summary>
        public void BlinkWindow()
        {
            blinkSteps = 6;
            blinkTimer.Start();
        }

        private void BlinkTick(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                blinkTimer.Stop();
                return;
            }
            blinkSteps--;
            Opacity = blinkSteps % 2 == 1 ? BlinkOpacity : NormalOpacity;
            if (blinkSteps <= 0)
            {
                blinkTimer.Stop();
                Opacity = NormalOpacity;
            }
        }

        private void FollowMain()
        {
            if (mainForm == null || mainForm.IsDisposed || IsDisposed)
            {
                return;
            }
            Rectangle bounds = mainForm.Bounds;
            App.Common.TitleBarForm titleBarForm = mainForm as App.Common.TitleBarForm;
            int size = titleBarForm != null ? titleBarForm.ChildBorderWidth : ShadowSize;
            bounds.Inflate(size, size);
            if (Bounds != bounds)
            {
                Bounds = bounds;
            }
            if (Visible != mainForm.Visible)
            {
                Visible = mainForm.Visible;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                followTimer.Dispose();
                blinkTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
