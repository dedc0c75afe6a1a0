/*
 * Covers the window given by the current animation's AppHandle with a borderless, semi-transparent
 * black form, and keeps a popup form centred over it. The constructor copies the covered window's
 * screen rectangle into the overlay's size and location. The resize and move handlers recompute
 * the popup's position with the same formula. Showing the overlay shows and activates the popup as
 * an owned window. A click outside the popup closes both forms through CloseOverlay, and so does
 * losing activation while the mouse is outside a popup that is neither focused nor suppressed.
 */
using ImageResources;
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Security.Principal;
using KS3;
using PowerPointTools2;
using App.Animation.Shared;
using SlidePopup;


namespace Overlay
{
    class OverlayForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Closed together with the overlay by CloseOverlay; its screen rectangle decides whether a
        /// click or a deactivation counts as inside the popup.
        /// </summary>
        private SlidePopup.PopupForm popupForm;
        /// <summary>
        /// Top-left screen corner of the covered window, captured once in the constructor and
        /// reapplied whenever the overlay's visibility changes.
        /// </summary>
        private System.Drawing.Point overlayLocation;
        private System.ComponentModel.IContainer components;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OverlayForm(PowerPointTools2.PowerPointHelpers.DownloadTask task)
        {
            overlayLocation = System.Drawing.Point.Empty;
            // Created before the size and location assignments below, because those assignments
            // raise Resize and LocationChanged, and both handlers read this field.
            popupForm = new SlidePopup.PopupForm(this, task);
            base.Icon = ImageResources.ImageResources2.LoadIconResource();
            InitializeComponent();
            // Replaces the 0.5 opacity set in InitializeComponent, so the overlay ends up 70
            // percent opaque.
            base.Opacity = 0.7;
            NativeAccessibility.NativeMethods.NativeRect rect;
            rect = default(NativeAccessibility.NativeMethods.NativeRect);
            // Reads the covered window's left, top, right and bottom edges, and the size is taken
            // from their differences: edges at 100 and 900 horizontally and 50 and 650 vertically
            // give an 800 by 600 overlay at (100, 50).
            NativeAccessibility.NativeMethods.GetWindowRect(App.Animation.Shared.AnimationStore.CurrentAnimation.AppHandle, ref rect);
            base.Size = new System.Drawing.Size(rect.Right - rect.Left, rect.Bottom - rect.Top);
            this.overlayLocation = new System.Drawing.Point(rect.Left, rect.Top);
            base.Location = this.overlayLocation;
            // Centres the popup and lifts it 24 pixels: with that 800 by 600 overlay and a 300 by
            // 200 popup, X is 100 + 400 - 150 = 350 and Y is 50 + 300 - 100 - 24 = 226.
            this.popupForm.Location = new System.Drawing.Point(base.Location.X + this.Width / 2 - this.popupForm.Width / 2, base.Location.Y + this.Height / 2 - this.popupForm.Height / 2 - 24);
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                System.Windows.Forms.CreateParams createParams = base.CreateParams;
                // ORs in class style 0x20000, the Win32 drop-shadow style, on top of the styles
                // the base form already requests.
                createParams.ClassStyle |= 131072;
                return createParams;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OverlayForm_LocationChanged(object sender, System.EventArgs e)
        {
            // Repeats the constructor's centring formula, so the popup follows the overlay
            // whenever it moves or is resized.
            this.popupForm.Location = new System.Drawing.Point(base.Location.X + this.Width / 2 - this.popupForm.Width / 2, base.Location.Y + this.Height / 2 - this.popupForm.Height / 2 - 24);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OverlayForm_Resize(object sender, System.EventArgs e)
        {
            this.popupForm.Location = new System.Drawing.Point(base.Location.X + this.Width / 2 - this.popupForm.Width / 2, base.Location.Y + this.Height / 2 - this.popupForm.Height / 2 - 24);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OverlayForm_VisibleChanged(object sender, System.EventArgs e)
        {
            // Snaps the overlay back to the captured corner on both show and hide, which undoes
            // any move made while it was visible.
            base.Location = this.overlayLocation;
            if (base.Visible)
            {
                // Showing the popup with the overlay as its owner keeps the popup above the
                // overlay, and activating it moves focus from the overlay to the popup.
                this.popupForm.Show(this);
                this.popupForm.Activate();
                this.popupForm.TopLevel = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OverlayForm_Deactivate(object sender, System.EventArgs e)
        {
            // Any exception during the check is swallowed, and the overlay then stays open.
            try
            {
                // The cursor position is in screen coordinates, which matches the rectangle that
                // IsInsidePopup tests; focus moving into the popup also keeps the overlay open.
                System.Drawing.Point mousePosition = System.Windows.Forms.Control.MousePosition;
                if (!IsInsidePopup(mousePosition) && !this.popupForm.Focused && !this.popupForm.IsSuppressed())
                {
                    CloseOverlay();
                }
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // The click arrives in overlay client coordinates and is converted to screen
                // coordinates before the test; the base handler still runs after a close.
                if (!IsInsidePopup(base.PointToScreen(e.Location)))
                {
                    CloseOverlay();
                }
                base.OnMouseDown(e);
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsInsidePopup(System.Drawing.Point point)
        {
            try
            {
                NativeAccessibility.NativeMethods.NativeRect rect;
                rect = default(NativeAccessibility.NativeMethods.NativeRect);
                // The popup's window bounds are in screen coordinates; if this fails, the catch
                // makes the point count as outside.
                NativeAccessibility.NativeMethods.GetWindowRect(this.popupForm.Handle, ref rect);
                return rect.ToRectangle().Contains(point);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseOverlay()
        {
            if (this.popupForm != null)
            {
                // The popup is closed first, then the overlay itself.
                this.popupForm.Close();
            }
            base.Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The event handlers are attached only after the size and opacity are set, so these
        /// initial values do not trigger the popup-positioning handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.BackColor = System.Drawing.Color.Black;
            base.ClientSize = new System.Drawing.Size(1077, 589);
            base.DoubleBuffered = true;
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Name = Resources3.StringTable.GetString2(358552);
            base.Opacity = 0.5;
            base.ShowInTaskbar = false;
            base.Text = Resources3.StringTable.GetString2(358594);
            base.Deactivate += new System.EventHandler(this.OverlayForm_Deactivate);
            base.LocationChanged += new System.EventHandler(this.OverlayForm_LocationChanged);
            base.VisibleChanged += new System.EventHandler(this.OverlayForm_VisibleChanged);
            base.Resize += new System.EventHandler(this.OverlayForm_Resize);
            base.ResumeLayout(false);
        }
    }
}
