/*
 * A WinForms text box that draws its own border according to a mouse-and-focus state, and shows
 * hint text while it is empty. The mouse, focus and enabled overrides only update the shared state
 * field. After the native control paints, or when it becomes visible, PaintState draws over it on
 * a Graphics taken from the window handle: first one of four border styles, then the hint. When
 * AllowNewLine is false, OnKeyPress swallows Enter and runs the handlers added through
 * AddEnterPressedHandler instead. Most property setters call Invalidate so the next paint shows
 * the new value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ColorTheme;
using TextBoxBorders;

namespace App.TextInput
{
    // 自定义编辑框类
    internal class PlaceholderTextBox : TextBox
    {
        // 当前状态
        BorderState state;

        /// <summary>
        /// The control owns this font: it is created in the constructor and released in Dispose.
        /// </summary>
        Font defaultFont;
        string placeholderText;
        Color placeholderColor;
        bool showBorder;
        bool allowNewLine;
        bool centerVertically;

        // 自定义编辑框类构造方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlaceholderTextBox()
        {
            // The font is built from a string-table family name at 9 points. It is kept in a field
            // so Dispose can release it.
            defaultFont = new Font(Resources3.StringTable.GetString2(65752), 9.0f);
            placeholderColor = Color.DarkGray;
            showBorder = true;
            allowNewLine = true;
            centerVertically = true;
            // These starting values match the DefaultValue attributes on BorderColor and
            // BackFillColor, so the designer treats them as unchanged.
            borderColor = Color.FromArgb(241, 241, 241);
            backFillColor = Color.FromArgb(246, 246, 246);

            ApplyStyles();
            Font = defaultFont;
            // The rectangles drawn by PaintState use ClientRectangle, so they lie inside this
            // native single-line border.
            BorderStyle = BorderStyle.FixedSingle;
        }

        [Description("当Text属性为空时编辑框内出现的提示文本")]
        public string PlaceholderText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return placeholderText; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the same string again does nothing, which avoids a needless repaint.
                if (placeholderText != value)
                {
                    placeholderText = value;
                    Invalidate();
                }
            }
        }

        [Description("获取或设置EmptyTextTip的颜色")]
        public Color PlaceholderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return placeholderColor; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (placeholderColor != value)
                {
                    placeholderColor = value;
                    Invalidate();
                }
            }
        }

        [Description("是否显示边框")]
        public bool ShowBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return showBorder; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (showBorder != value)
                {
                    showBorder = value;
                    Invalidate();
                }
            }
        }

        [Description("是否支持换行")]
        public bool AllowNewLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allowNewLine; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                allowNewLine = value;
                if (!allowNewLine)
                {
                    AcceptsReturn = true;
                }
            }
        }

        [Description("是否上线居中")]
        public bool CenterVertically
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return centerVertically; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the earlier setters, this one invalidates even when the value is
                // unchanged. PaintState reads the value when it builds the hint's format flags.
                centerVertically = value;
                Invalidate();
            }
        }
        // 是否按下回车键的事件
        EventHandler enterPressed;

        // 添加回车键事件处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddEnterPressedHandler(EventHandler value)
        {
            // Adds the handler without a lock: it reads the current delegate, builds the combined
            // one, and swaps it in with CompareExchange. If another thread changed the field in
            // between, the returned value differs from the one read, and the loop retries from
            // that newer value.
            EventHandler handler2;
            EventHandler handler = enterPressed;
            do
            {
                handler2 = handler;
                EventHandler value2 = (EventHandler)Delegate.Combine(handler2, value);
                handler = Interlocked.CompareExchange(ref enterPressed, value2, handler2);
            }
            while (handler != handler2);
        }

        // 移除回车键事件处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveEnterPressedHandler(EventHandler value)
        {
            // Uses the same retry loop with Delegate.Remove. Removing a handler that is not in the
            // list leaves the list as it was, and removing the last handler leaves the field null.
            EventHandler handler2;
            EventHandler handler = enterPressed;
            do
            {
                handler2 = handler;
                EventHandler value2 = (EventHandler)Delegate.Remove(handler2, value);
                handler = Interlocked.CompareExchange(ref enterPressed, value2, handler2);
            }
            while (handler != handler2);
        }

        /// <summary>
        /// Of the four border styles, only the disabled drawing uses these two fields. The other
        /// states use fixed pen colors.
        /// </summary>
        Color borderColor;    // 预览框颜色
        Color backFillColor;    // 预览框背景颜色

        // 预览框周边颜色
        [Category("BorderSetting")]
        [DefaultValue(typeof(Color), "241, 241, 241")]
        public Color BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return borderColor; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                borderColor = value;
                Invalidate();
            }
        }
        // 预览框背景颜色
        [Category("BackColorSetting")]
        [DefaultValue(typeof(Color), "246, 246, 246")]
        public Color BackFillColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return backFillColor; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                backFillColor = value;
                Invalidate();
            }
        }
        // 重写OnMouseEnter方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseEnter(EventArgs e)
        {
            // Hovering marks the box Actived whether or not it has focus.
            state = BorderState.Actived;
            base.OnMouseEnter(e);
        }
        
        // 重写OnMouseLeave方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            // A box that is Actived and focused becomes Focused, and a Focused box stays Focused.
            // Every other case, including Actived without focus and Disabled, falls back to
            // Normal. PaintState then forces Disabled again while the control is not Enabled.
            if (state == BorderState.Actived && Focused)
            {
                state = BorderState.Focused;
            }
            else if (state == BorderState.Focused)
            {
                state = BorderState.Focused;
            }
            else
            {
                state = BorderState.Normal;
            }
            base.OnMouseLeave(e);
        }
        // 重写OnMouseDown方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button changes the state; other buttons keep the current one.
            if (e.Button == MouseButtons.Left)
            {
                state = BorderState.Actived;
            }
            base.OnMouseDown(e);
        }
        // 重写OnMouseUp方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing inside the client area keeps Actived. Releasing after dragging outside
                // shows the focused border instead.
                if (ClientRectangle.Contains(e.Location))
                {
                    state = BorderState.Actived;
                }
                else
                {
                    state = BorderState.Focused;
                }
            }
            base.OnMouseUp(e);
        }

        // 重写OnLostFocus方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLostFocus(EventArgs e)
        {
            // Losing focus resets the state to Normal even if the pointer is still over the box. A
            // later MouseEnter brings back Actived.
            state = BorderState.Normal;
            base.OnLostFocus(e);
        }
        // 重写OnEnabledChanged方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Re-enabling always starts from Normal, whatever the state was before it was
            // disabled.
            if (Enabled)
            {
                state = BorderState.Normal;
            }
            else
            {
                state = BorderState.Disabled;
            }
            base.OnEnabledChanged(e);
        }

        // 重写WndProc方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // The base call paints first, so the custom border and hint are drawn on top of the
            // native output. In the reverse order, the native paint would cover them.
            base.WndProc(ref m);
            if (m.Msg == 0x000F || m.Msg == 0x133)   //WM_PAINT || WM_CTLCOLOREDIT
            {
                PaintState();
            }
        }
        // 释放控件
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The font is disposed only on explicit disposal, but the field is cleared in both
            // cases.
            if (disposing && defaultFont != null)
            {
                defaultFont.Dispose();
            }
            defaultFont = null;
            base.Dispose(disposing);
        }
        // 设置该控件的可见性
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Each visibility change moves the caret back to the start of the text.
            SelectionStart = 0;

            if (Visible)
            {
                // Paints at once on becoming visible, without waiting for the next WM_PAINT.
                PaintState();
            }

        }

        // 重写OnKeyPress方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Enter arrives as '\r'. Setting Handled and skipping base.OnKeyPress keeps the
            // character out of the text, and KeyPress subscribers never see Enter.
            if (e.KeyChar == '\r' && allowNewLine == false)
            {
                e.Handled = true;
                if (enterPressed != null)
                {
                    enterPressed(this, EventArgs.Empty);
                }
            }
            else
            {
                base.OnKeyPress(e);
            }
        }

        // 控件图像自绘的特殊方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApplyStyles()
        {
            // Turns on paint-only-in-WM_PAINT, double buffering, a redraw on every resize, and
            // transparent back color support. UpdateStyles applies these to the existing window.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        // 根据状态画图像
        [MethodImpl(MethodImplOptions.NoInlining)]
        void PaintState()
        {
            // Drawing goes straight onto the window's client area, over whatever the native edit
            // control rendered. The Graphics is disposed at the end of this method.
            Graphics graphics = Graphics.FromHwnd(Handle);
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Disabled overrides any state, so mouse and focus events on a disabled box cannot
            // show another border.
            if (!Enabled)
            {
                state = BorderState.Disabled;
            }

            // With ShowBorder false the border is skipped, but the hint is still drawn.
            if (showBorder)
            {
                switch (state)
                {
                    case BorderState.Normal:
                        DrawNormal(graphics);
                        break;
                    case BorderState.Actived:
                        DrawActive(graphics);
                        break;
                    case BorderState.Focused:
                        DrawFocused(graphics);
                        break;
                    case BorderState.Disabled:
                        DrawDisabled(graphics);
                        break;
                    default:
                        break;
                }
            }
            // The hint appears only when Text is empty and PlaceholderText is not empty. For
            // example, a single-line, left-aligned, left-to-right box with CenterVertically on
            // gets WordBreak, SingleLine and VerticalCenter.
            if (Text.Length == 0 && !string.IsNullOrEmpty(PlaceholderText))
            {
                TextRenderer.DrawText(graphics, PlaceholderText, Font, ClientRectangle,
                    PlaceholderColor, GetTextFormatFlags(TextAlign, (RightToLeft == RightToLeft.Yes), centerVertically, Multiline));
            }
            graphics.Dispose();
        }

        // 画正常状态的图形
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawNormal(Graphics graphics)
        {
            using (Pen pen = new Pen(Color.LightGray))
            {
                // The outline of DrawRectangle spans width+1 pixels, hence the -1. With a 100×20
                // client area the rectangle is (0,0,99,19), which reaches pixel columns 0 through
                // 99 and rows 0 through 19 and stays visible.
                graphics.DrawRectangle(pen, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
            }
        }
        // 画捕获状态图形
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawActive(Graphics graphics)
        {
            using (Pen pen = new Pen(ThemeColors.LightGrayColor))
            {
                var rect = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                graphics.DrawRectangle(pen, rect);

                // Inflate(-1,-1) shrinks the rectangle by one pixel on every side. This gives a
                // two-pixel frame: the outer line in LightGrayColor and the inner one in
                // LightGrayBorderColor, drawn with the same pen after recoloring it.
                rect.Inflate(-1, -1);
                pen.Color = ThemeColors.LightGrayBorderColor;
                graphics.DrawRectangle(pen, rect);
            }
        }
        // 画聚焦状态图像
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawFocused(Graphics graphics)
        {
            using (Pen pen = new Pen(ThemeColors.LightGrayBorderColor))
            {
                graphics.DrawRectangle(pen, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
            }
        }

        // 画禁用状态图像
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawDisabled(Graphics graphics)
        {
            StringFormat tfor = new StringFormat();
            tfor.LineAlignment = StringAlignment.Center;
            tfor.Alignment = StringAlignment.Center;
            // Clearing fills the whole client area with backFillColor, erasing the native disabled
            // rendering. The text is then redrawn in ForeColor at (-1,1), and the border is drawn
            // in borderColor.
            graphics.Clear(backFillColor);

            if (!string.IsNullOrEmpty(Text))
            {
                System.Drawing.Brush brush = new SolidBrush(ForeColor);
                graphics.DrawString(Text, Font, brush, -1, 1);
            }
            using (System.Drawing.Pen pen = new System.Drawing.Pen(borderColor))
            {
                graphics.DrawRectangle(pen, new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1));
            }
        }
        // 显示文字提示的方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        static TextFormatFlags GetTextFormatFlags(HorizontalAlignment halign, bool rtl, bool vcenter, bool multiline)
        {
            // WordBreak is always set. A single-line box adds SingleLine, and a multiline box adds
            // NoClipping instead.
            TextFormatFlags flags = TextFormatFlags.WordBreak;
            if (multiline == false)
            {
                flags = flags | TextFormatFlags.SingleLine;
            }
            else
            {
                flags = flags | TextFormatFlags.NoClipping;
            }

            if (rtl)
            {
                // Right-to-left adds Right and RightToLeft before the alignment switch. So a
                // Left-aligned box still ends up right-aligned, and a Center-aligned one carries
                // Right, RightToLeft and HorizontalCenter together.
                flags = flags | TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }

            switch (halign)
            {
                case HorizontalAlignment.Center:
                    flags = flags | TextFormatFlags.HorizontalCenter;
                    break;
                case HorizontalAlignment.Left:
                    flags = flags;
                    break;
                default:
                    // Any alignment other than Center or Left, which means Right, adds the Right
                    // flag.
                    flags = flags | TextFormatFlags.Right;
                    break;
            }
            if (vcenter)
            {
                // CenterVertically maps straight to VerticalCenter. Without it, TextRenderer
                // places the hint at the top of ClientRectangle.
                flags = flags | TextFormatFlags.VerticalCenter;
            }
            return flags;
        }
    }
}
