/*
 * A panel that replaces native auto-scrolling with a hidden inner panel and a custom vertical
 * scroll bar docked on the right. Children added through Controls go into the inner panel. Each
 * add, remove, move, resize or visibility change of a child reruns UpdateControl, which measures
 * the content height, shows or hides the bar, sets the bar's range to the overflow and sizes the
 * inner panel. Scrolling then moves the inner panel up by the bar value. A one-pixel non-client
 * border is reserved in WM_NCCALCSIZE and drawn on WM_NCPAINT and WM_NCACTIVATE.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyvoMex
{
    public class AnimVScrollPanel : Panel
    {
        /// <summary>
        /// Holds every user child; its Top is the negative scroll offset, so moving it scrolls all
        /// children together.
        /// </summary>
        Panel panelContainer;
        AnimVScrollBar myVScrollBar;

        int _ScrollbarWidth;
        bool _ShowBorder;
        Color _BorderColor;

        public AnimVScrollPanel()
        {
            _ScrollbarWidth = 7;
            _ShowBorder = true;
            _BorderColor = Color.FromArgb(241, 241, 241);
            // Marks the panel as selectable so it can take focus.
            SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
            InitializeComponent();
            // Forced off after setup so native scroll bars never compete with the custom bar.
            base.AutoScroll = false;
        }

        /// <summary>
        /// The inner panel starts at 1x1 and hidden, and the bar stays hidden until content
        /// overflows; both go into base.Controls because Controls is redirected to the inner panel.
        /// </summary>
        private void InitializeComponent()
        {
            panelContainer = new Panel();
            myVScrollBar = new AnimVScrollBar();

            panelContainer.Location = new System.Drawing.Point(0, 0);
            panelContainer.Size = new System.Drawing.Size(1, 1);
            panelContainer.Visible = false;
            myVScrollBar.Width = _ScrollbarWidth;
            myVScrollBar.Dock = DockStyle.Right;
            myVScrollBar.Visible = false;
            myVScrollBar.ValueChanged += new System.EventHandler(MyVScrollBar_ValueChanged);

            base.Controls.Add(panelContainer);
            base.Controls.Add(myVScrollBar);

            panelContainer.ControlAdded += new ControlEventHandler(PanelContainer_ControlAdded);
            panelContainer.ControlRemoved += new ControlEventHandler(PanelContainer_ControlRemoved);
            panelContainer.MouseWheel += new MouseEventHandler(panelContainer_MouseWheel);
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool AutoScroll
        {
            // Always reports false and the setter ignores its value, so callers cannot turn native
            // scrolling back on.
            get { return false; }
            set { base.AutoScroll = false; }
        }

        [DefaultValue(7)]
        [System.ComponentModel.Category("VScrollSetting")]
        [System.ComponentModel.Description("设置获取垂直滚动条宽度")]
        public int VScrollBarWidth
        {
            get { return _ScrollbarWidth; }
            set
            {
                // Only a real change is pushed to the bar.
                if (_ScrollbarWidth != value)
                {
                    _ScrollbarWidth = value;
                    myVScrollBar.Width = _ScrollbarWidth;
                }
            }
        }

        [System.ComponentModel.Category("VScrollSetting")]
        [System.ComponentModel.Description("边框宽度")]
        [DefaultValue(true)]
        public bool BorderVisible
        {
            get { return _ShowBorder; }
            set
            {
                if (_ShowBorder != value)
                {
                    _ShowBorder = value;
                    // Nudging the width by one pixel and back forces a resize, so Windows sends
                    // WM_NCCALCSIZE again and the border inset is recomputed from the new flag.
                    int w = this.Width;
                    this.Width = this.Width + 1;
                    this.Width = w;
                }
            }
        }

        [System.ComponentModel.Category("VScrollSetting")]
        [System.ComponentModel.Description("边框颜色")]
        [DefaultValue(typeof(Color), "241, 241, 241")]
        public System.Drawing.Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                if (_BorderColor != value)
                {
                    _BorderColor = value;
                    // WM_NCACTIVATE is caught in WndProc, which repaints the border in the new
                    // colour.
                    NativeAccessibility.NativeMethods.SendMessage(
                        Handle,
                        (int)WindowMessages.MessageId.WM_NCACTIVATE,
                        IntPtr.Zero.ToInt32(),
                        IntPtr.Zero.ToInt32());
                }
            }
        }

        //获取当前垂直滚动条的位置
        public int ScrollPosition
        {
            get
            {
                // Returns 0 whenever the bar is hidden, i.e. the content fits.
                return (this.myVScrollBar.Visible ? this.myVScrollBar.Value : 0);
            }
        }

        //获取当前垂直滚动最大值
        public int ScrollMax
        {
            // Equals the overflow height last set by UpdateControl.
            get { return this.myVScrollBar.Maximum; }
        }

        //将垂直滚动条移动至指定位置
        public void GeToScrollValue(int value)
        {
            this.myVScrollBar.GoToValue(value);
        }

        private void PanelContainer_ControlRemoved(object sender, ControlEventArgs e)
        {
            this.UpdateControl();
            // Unhooks the three handlers added in PanelContainer_ControlAdded; a new delegate
            // instance matches because delegate equality compares target and method.
            e.Control.SizeChanged -= new System.EventHandler(this.Control_SizeChanged);
            e.Control.LocationChanged -= new System.EventHandler(this.Control_SizeChanged);
            e.Control.VisibleChanged -= new System.EventHandler(this.Control_SizeChanged);
        }

        private void PanelContainer_ControlAdded(object sender, ControlEventArgs e)
        {
            this.UpdateControl();
            // Any size, position or visibility change of a child re-measures the content.
            e.Control.SizeChanged += new System.EventHandler(this.Control_SizeChanged);
            e.Control.LocationChanged += new System.EventHandler(this.Control_SizeChanged);
            e.Control.VisibleChanged += new System.EventHandler(this.Control_SizeChanged);
        }

        private void Control_SizeChanged(object sender, System.EventArgs e)
        {
            this.UpdateControl();
        }

        /// <summary>
        /// Hides the base collection so callers and the designer place children inside the inner
        /// panel.
        /// </summary>
        public new System.Windows.Forms.Control.ControlCollection Controls
        {
            get { return panelContainer.Controls; }
        }

        public new System.Drawing.Rectangle ClientRectangle
        {
            get
            {
                // Excludes the bar when shown, e.g. a 200-pixel client with a 7-pixel bar gives
                // 193.
                int srcw = base.ClientRectangle.Width - (this.myVScrollBar.Visible ? this.myVScrollBar.Width : 0);
                return new System.Drawing.Rectangle(0, 0, srcw, base.ClientRectangle.Height);
            }
        }

        private void UpdateControl()
        {
            if (this.panelContainer.Visible == false)
            {
                this.panelContainer.Visible = true;
            }
            // Content height is the lowest bottom edge among visible children, at least 1.
            // Children docked Fill, Left or Right stretch vertically, so they count as exactly the
            // client height.
            int maxHeight = 1;
            foreach (System.Windows.Forms.Control ctrl in this.panelContainer.Controls)
            {
                if (ctrl.Visible)
                {
                    int ctrlheight = ctrl.Location.Y + ctrl.Size.Height;
                    if (ctrl.Dock == DockStyle.Fill || ctrl.Dock == DockStyle.Left || ctrl.Dock == DockStyle.Right)
                    {
                        ctrlheight = base.ClientRectangle.Height;
                    }
                    maxHeight = ctrlheight > maxHeight ? ctrlheight : maxHeight;
                }
            }

            int height, maximum, interWidth;
            // With a client height of 300 and content reaching 450, height is 150: the bar shows
            // with Maximum 150 and the inner panel is 7 pixels narrower. With content reaching
            // 250, height is -50, the bar hides and the inner panel takes the full width.
            height = maxHeight - base.ClientRectangle.Height;
            interWidth = height <= 0 ? base.ClientRectangle.Width : base.ClientRectangle.Width - this.myVScrollBar.Width;
            maximum = interWidth;

            if (myVScrollBar.Visible != (height > 0))
            {
                myVScrollBar.Visible = (height > 0);
                // Bringing the bar to the front keeps it above the inner panel in z-order.
                if (myVScrollBar.Visible) myVScrollBar.BringToFront();
            }

            myVScrollBar.Minimum = 0;
            myVScrollBar.Maximum = height;

            // The inner panel is as tall as the content, so shifting its Top reveals any part of
            // it.
            panelContainer.Height = maxHeight;
            if (panelContainer.Height != maxHeight)
            {
                panelContainer.Height = maxHeight;
            }
            if (panelContainer.Width != maximum)
            {
                panelContainer.Width = maximum;
            }
            if (panelContainer.Left != 0)
            {
                panelContainer.Left = 0;
            }
            // Reapplies the offset, since the bar may just have been hidden (offset back to 0) or
            // its range may have changed.
            MyVScrollBar_ValueChanged();
        }

        private void MyVScrollBar_ValueChanged()
        {
            int top = 0;
            // A bar value of 40 gives Top -40, showing content from 40 pixels down.
            top = this.myVScrollBar.Visible ? -this.myVScrollBar.Value : 0;
            if (panelContainer.Top != top)
            {
                panelContainer.Top = top;
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the bar flush right at full height before layout is recomputed for the new
            // size.
            myVScrollBar.Top = 0;
            myVScrollBar.Left = this.Width - myVScrollBar.Width;
            myVScrollBar.Height = this.Height;
            UpdateControl();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The base handler runs first, so the border is painted over the default non-client
            // drawing.
            base.WndProc(ref m);
            if (m.Msg == (int)WindowMessages.MessageId.WM_NCPAINT || m.Msg == (int)WindowMessages.MessageId.WM_NCACTIVATE)
            {
                OnNcPaint(m.HWnd);
            }
            else if (m.Msg == (int)WindowMessages.MessageId.WM_NCCALCSIZE)
            {
                // Shrinks the client area by one pixel on each side when the border is shown,
                // leaving room to draw it.
                int value = this._ShowBorder ? 1 : 0;
                // A non-zero wParam means lParam points to NCCALCSIZE_PARAMS, whose first
                // rectangle becomes the client area; otherwise it points to a single RECT.
                if (m.WParam != IntPtr.Zero)
                {
                    NativeAccessibility.NativeMethods.NcCalcSizeParams r = (NativeAccessibility.NativeMethods.NcCalcSizeParams)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(NativeAccessibility.NativeMethods.NcCalcSizeParams));
                    r.rect0.Left = r.rect0.Left + value;
                    r.rect0.Top = r.rect0.Top + value;
                    r.rect0.Right = r.rect0.Right - value;
                    r.rect0.Bottom = r.rect0.Bottom - value;
                    // Writes the changed struct back to unmanaged memory so Windows sees the
                    // smaller client area.
                    System.Runtime.InteropServices.Marshal.StructureToPtr(r, m.LParam, false);
                }
                else
                {
                    NativeAccessibility.NativeMethods.NativeRect r = (NativeAccessibility.NativeMethods.NativeRect)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(NativeAccessibility.NativeMethods.NativeRect));
                    r.Left = r.Left + value;
                    r.Top = r.Top + value;
                    r.Right = r.Right - value;
                    r.Bottom = r.Bottom - value;
                    System.Runtime.InteropServices.Marshal.StructureToPtr(r, m.LParam, false);
                }
                m.Result = new System.IntPtr(1);
            }
        }

        /// <summary>
        /// Draws through the window DC, whose origin is the window's top-left corner. That lets the
        /// rectangle start at 0,0 and cover the non-client edge.
        /// </summary>
        private void OnNcPaint(IntPtr hnd)
        {
            if (this._ShowBorder)
            {
                IntPtr pdc = NativeAccessibility.NativeMethods.GetWindowDC(hnd);

                NativeAccessibility.NativeMethods.NativeRect rect;
                rect = new NativeAccessibility.NativeMethods.NativeRect();
                NativeAccessibility.NativeMethods.GetWindowRect(hnd, ref rect);

                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(pdc))
                {
                    // Width and height come from the window's screen rectangle.
                    System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, rect.Right - rect.Left, rect.Bottom - rect.Top);
                    System.Drawing.Color c = this._BorderColor;
                    System.Windows.Forms.ControlPaint.DrawBorder(
                        g, r,
                        c, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                        c, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                        c, 1, System.Windows.Forms.ButtonBorderStyle.Solid,
                        c, 1, System.Windows.Forms.ButtonBorderStyle.Solid);
                    // A DC from GetWindowDC has to be released with ReleaseDC.
                    NativeAccessibility.NativeMethods.ReleaseDC(hnd, pdc);
                }
            }
        }

        /// <summary>
        /// Adapts the bar's event to the parameterless overload that UpdateControl also calls.
        /// </summary>
        private void MyVScrollBar_ValueChanged(object sender, System.EventArgs e)
        {
            MyVScrollBar_ValueChanged();
        }

        /// <summary>
        /// 不支持背景图片设置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override System.Drawing.Image BackgroundImage { get { return base.BackgroundImage; } set { base.BackgroundImage = value; } }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            // Wheel input on the outer panel goes to the bar before normal event handling.
            myVScrollBar.DoMouseWheel(e);
            base.OnMouseWheel(e);
        }

        private void panelContainer_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel input on the inner panel is also forwarded, so scrolling works whichever panel
            // has focus.
            myVScrollBar.DoMouseWheel(e);
        }
    }
}
