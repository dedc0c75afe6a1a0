/*
 * Covers the window whose handle AnimationStore.CurrentAnimation.AppHandle gives with one
 * borderless black semi-transparent form, and hosts an AnimationBoxForm owned by it. Instance
 * creates the form on first use. Whenever the form becomes visible it re-reads that window's
 * screen rectangle, moves and resizes itself to match, and centres the box. A 100 ms one-shot
 * timer then shows the box on top. Moves and resizes of the overlay are copied onto the box, and
 * CloseOverlay closes the box before the form itself.
 */
using AnimationBox;
using App.Animation.Shared;
using ImageResources;
using NativeAccessibility;
using PowerPointTools2;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Overlay
{
    internal class OverlayForm : Form
    {
        private AnimationBoxForm animationBox;

        /// <summary>
        /// Screen top-left of the covered window as last read, reapplied whenever visibility
        /// changes.
        /// </summary>
        private Point anchorLocation;
        private static OverlayForm instance;
        private int documentWindowHandle;
        private Timer showTimer;
        private System.ComponentModel.IContainer components;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OverlayForm Instance()
        {
            // Created lazily on the first call; later calls return the same form without
            // re-reading the window rectangle.
            if (instance == null)
            {
                instance = new OverlayForm();
            }

            return instance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private OverlayForm()
        {
            anchorLocation = Point.Empty;
            showTimer = new Timer();

            Icon = ImageResources2.LoadIconResource();
            // Built before InitializeComponent so the event handlers wired there can already reach
            // it.
            animationBox = new AnimationBoxForm(this);

            InitializeComponent();

            // Runs after InitializeComponent, so it overrides the 0.35 set there; the final
            // opacity is 0.65.
            Opacity = 0.65;

            NativeMethods.NativeRect windowRect = default(NativeMethods.NativeRect);
            NativeMethods.GetWindowRect(AnimationStore.CurrentAnimation.AppHandle, ref windowRect);
            var width = windowRect.Right - windowRect.Left;
            var height = windowRect.Bottom - windowRect.Top;
            // Handlers are already wired here, so these two assignments copy the overlay's
            // position onto the box; the centring below must come after them or it would be
            // overwritten.
            Size = new Size(width, height);
            anchorLocation = new Point(windowRect.Left, windowRect.Top);
            Location = anchorLocation;

            documentWindowHandle = PowerPointHelpers.GetActiveDocumentWindow().HWND;
            // Centres the box and lifts it 24 pixels; for a 1000x600 overlay at (0,0) and a
            // 400x200 box this gives (300, 176).
            animationBox.Location = new Point(this.Location.X + this.Width / 2 - animationBox.Width / 2,
                                             this.Location.Y + this.Height / 2 - animationBox.Height / 2 - 24);
            animationBox.Size = this.Size;
            showTimer.Interval = 100;
            showTimer.Tick += HandleShowTimerTick;
        }


        protected override CreateParams CreateParams
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                var createParams = base.CreateParams;
                // Adds the Win32 CS_DROPSHADOW class style to the window class.
                createParams.ClassStyle |= 0x20000;
                return createParams;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleShowTimerTick(object sender, EventArgs e)
        {
            // Shows the box only once with this form as owner, then stops the timer so the tick
            // never repeats.
            if (!animationBox.Visible)
            {
                animationBox.Show(this);
            }

            animationBox.TopLevel = true;
            animationBox.BringToFront();
            showTimer.Stop();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleLocationChanged(object sender, EventArgs e)
        {
            // Keeps the box on the overlay's top-left, not centred, after any move.
            animationBox.Location = Location;
            animationBox.Size = Size;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleResize(object sender, EventArgs e)
        {
            animationBox.Location = Location;
            animationBox.Size = Size;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            // Restores the previous anchor first, whether the form is being shown or hidden.
            Location = anchorLocation;
            if (Visible)
            {
                // Re-reads the covered window on every show, so the overlay follows that window if
                // it moved or resized while hidden.
                NativeMethods.NativeRect windowRect = default(NativeMethods.NativeRect);
                NativeMethods.GetWindowRect(AnimationStore.CurrentAnimation.AppHandle, ref windowRect);
                var width = windowRect.Right - windowRect.Left;
                var height = windowRect.Bottom - windowRect.Top;
                Size = new Size(width, height);
                anchorLocation = new Point(windowRect.Left, windowRect.Top);
                Location = anchorLocation;

                animationBox.Location = new Point(this.Location.X + this.Width / 2 - animationBox.Width / 2,
                                                 this.Location.Y + this.Height / 2 - animationBox.Height / 2 - 24);
                animationBox.Size = Size;

                if (!animationBox.Visible)
                {
                    // Showing is deferred to the timer rather than done inside this handler.
                    showTimer.Start();
                }
            }
            else
            {
                animationBox.Hide();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseOverlay()
        {
            // The box is closed before the overlay, and the float box is disabled before the form
            // closes.
            if (animationBox != null)
            {
                animationBox.Close();
            }

            PowerPointHelpers.GetInstance().SetFloatBoxEnabled(false);
            this.Close();
            PowerPointHelpers.MarkPocketInstalled();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowOverlay()
        {
            // Does not change visibility; it only forwards to the box.
            animationBox.ReloadLicenseState();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RefreshOverlay()
        {
            animationBox.AlignToAnchor();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only when one exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            ClientSize = new Size(1077, 589);
            this.DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Name = Resources3.StringTable.GetString2(421930);
            Opacity = 0.35;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = Resources3.StringTable.GetString2(421974);
            this.LocationChanged += HandleLocationChanged;
            this.VisibleChanged += HandleVisibleChanged;
            this.Resize += HandleResize;
            ResumeLayout(false);
        }
    }
}
