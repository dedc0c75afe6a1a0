/*
 * Turns a borderless, topmost form into a drop-down popup that hosts a single content control and
 * reports back to an owning control through DropDownControls2.IDropDownControl. ShowDropDown picks
 * up the host, marks it as having dropped, shows the form and switches on a KeyboardHook;
 * HideDropDown and DismissDropDown reverse this and tell the host to close. While the hook is on,
 * its key presses go to Handle_RegistKeyCmd, where Enter closes the popup. Losing activation also
 * closes it unless the host has AutoClose turned off. Painting fills the client area and draws a
 * border inset by the host's ChildBordWidth.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.KeyHook;
using DrawingHelpers;
using ImageResources;
using NativeWindows;

namespace App.Dropdown
{
    internal sealed class DropDownPanel<TContent> : Form
    {
        #region protected fields
        /// <summary>
        /// Adds the extended style commented below, so the popup window does not take activation
        /// from the window that opened it.
        /// </summary>
        protected override CreateParams CreateParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x08000000; // WS_EX_NOACTIVATE
                return createParams;
            }
        }
        #endregion

        #region private fields

        /// <summary>
        /// Layout margins read only by GetContentBounds; headerHeight and borderPadding start at 0
        /// and footerHeight at 24.
        /// </summary>
        int headerHeight;
        int footerHeight = 24;
        int borderPadding = 0;

        /// <summary>
        /// Zero-sized button added beside the content with the lower tab index, so it comes before
        /// the content in tab order.
        /// </summary>
        readonly Button focusButton;
        DropDownControls2.IDropDownControl dropDownHost;
        readonly KeyboardHook keyboardHook = new KeyboardHook();

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DropDownPanel(Control control)
        {  this.SetStyle(ControlStyles.Selectable, false);
            AutoScaleMode = AutoScaleMode.None;

            // Stays null when the control does not implement the host interface; the close paths
            // check for null, but painting reads the host's border settings directly.
            dropDownHost = control as DropDownControls2.IDropDownControl;

            NativeMethods.SetWindowPos(Handle, IntPtr.Zero, 0, 0, 0, 0,0x0010);

            FormBorderStyle = FormBorderStyle.None;

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            TopMost = true;

            SetTopLevel(true);

            ShowInTaskbar = false;

            Hide();

            GetClientBounds();

            focusButton = new Button
            {
                Size = new Size(0, 0),
                Location = new Point(0, 0),
                TabIndex = 1,
            };


            // The hook raises KeyPressed only while ShowDropDown has enabled it.
            keyboardHook.KeyPressed += Handle_RegistKeyCmd;

            Paint += (sender, e) =>
            {
                var rect = GetClientBounds();
                DrawingHelper.FillRoundedRectangle(e.Graphics, rect, 0f, Color.LightGray);

                var cr = GetClientBounds();
                var rect1 = new Rectangle(cr.Location, GetClientBounds().Size);
                // Offset then Inflate both use ChildBordWidth: with a 200x100 client and width 2,
                // Offset moves the rectangle to (2,2), and Inflate(-4,-4) moves it to (6,6) at
                // 192x92.
                rect1.Offset(dropDownHost.ChildBordWidth, dropDownHost.ChildBordWidth);
                rect1.Inflate(-dropDownHost.ChildBordWidth * 2, -dropDownHost.ChildBordWidth * 2);

                using (var p = new Pen(dropDownHost.ChildBordColor, dropDownHost.ChildBordWidth))
                {
                    e.Graphics.DrawRectangle(p, rect1);
                }
            };

            this.Icon = ImageResources2.LoadIconResource();
            

        }
        #endregion

        #region property



        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetClientBounds()       //虚拟显示框 
        {
            return ClientRectangle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetContentBounds()     //子控件容器
        {
            // Removes the padding and header from the top and the footer from the bottom: a
            // 300x200 client with the default fields gives (0,0,300,176).
            var rect = GetClientBounds();
            rect.Y += borderPadding + headerHeight;
            rect.Height = rect.Height - ((borderPadding * 2) + headerHeight + footerHeight);
            rect.X += borderPadding;
            rect.Width -= (borderPadding * 2);
            return rect;
        }
        #endregion

        #region method
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetContent(Control control)
        {
            // Clears earlier content before sizing the form around the new control.
            Controls.Clear();

            Rectangle rect = GetContentBounds();

            Width = control.Width + Padding.Top + Padding.Bottom;
            Height = control.Height + Padding.Left + Padding.Right;

            // Read after Width and Height are set, so the location comes from the resized client
            // area.
            control.Location = GetContentBounds().Location;

            Controls.Add(control);
            Controls.Add(focusButton);

            focusButton.TabIndex = 1;
            control.TabIndex = 2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideDropDown()
        {
            // Turns off the hook first, so key presses stop reaching Handle_RegistKeyCmd once the
            // popup is hidden.
            keyboardHook.SetEnabled(false);
            Hide();
            if (dropDownHost != null)
            {
                // Closes the host's drop-down and, if the host auto-hides, also hides its
                // drop-down button; DismissDropDown below runs the same steps.
                dropDownHost.CloseDropdown(true);
                if (dropDownHost.AutoHideDropDown)
                {
                    dropDownHost.SetDropDownButtonVisible(false);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DismissDropDown()
        {
            keyboardHook.SetEnabled(false);
            Hide();
            if (dropDownHost != null)
            {
                dropDownHost.CloseDropdown(true);
                if (dropDownHost.AutoHideDropDown)
                {
                    dropDownHost.SetDropDownButtonVisible(false);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowDropDown(Control control)
        {
            // A null argument keeps the current host; a control that lacks the interface sets the
            // host to null.
            if (control != null)
            {
                dropDownHost = control as DropDownControls2.IDropDownControl;

            }
            if (dropDownHost != null)
                dropDownHost.HadDroped = true;

            Show();

            // Turned on after Show, so key handling starts only once the popup is visible.
            keyboardHook.SetEnabled(true);


        }

        #endregion

        #region 重写方法


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);

            // With no host the popup always hides; with a host it hides only when AutoClose is
            // set.
            if (dropDownHost != null)
            {
                if (dropDownHost.AutoClose)
                {
                    HideDropDown();
                }
            }
            else
            {
                HideDropDown();
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            var rect = GetClientBounds();
            DrawingHelper.FillRoundedRectangle(e.Graphics, rect, 0f, Color.LightGray);

            var cr = GetClientBounds();
            var rect1 = new Rectangle(cr.Location, GetClientBounds().Size);
            // Same inset as the Paint handler in the constructor: the border sits ChildBordWidth
            // inside the client edge and shrinks by twice that on each axis.
            rect1.Offset(dropDownHost.ChildBordWidth, dropDownHost.ChildBordWidth);
            rect1.Inflate(-dropDownHost.ChildBordWidth * 2, -dropDownHost.ChildBordWidth * 2);

            using (var p = new Pen(dropDownHost.ChildBordColor, dropDownHost.ChildBordWidth))
            {
                e.Graphics.DrawRectangle(p, rect1);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }
        #endregion

        #region event

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Handle_RegistKeyCmd(KeyEventArgs e)
        {
            // Passes the key through OnKeyDown first, so KeyDown subscribers can handle it and
            // stop the default Escape and Enter handling below.
            OnKeyDown(e);
            if (e.Handled) return;

            if (e.KeyCode == Keys.Escape)
            {
                // Escape is marked handled without closing the popup; only Enter dismisses it.
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Enter)
            {
                DismissDropDown();
                e.Handled = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleConfirm(object sender, EventArgs e)
        {
            // Confirm goes through DismissDropDown and cancel through HideDropDown; both run the
            // same steps.
            DismissDropDown();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleCancel(object sender, EventArgs e)
        {
            this.HideDropDown();
        }
        #endregion
    }
}
