/*
 * Implements a WinForms button drawn as a rounded rectangle on a PictureBox, with separate colours
 * for the normal, hover, pressed and disabled states. Mouse and Enabled events only flip two flags
 * and call Invalidate; OnPaint reads those flags and picks the fill, border and text colours. Most
 * property setters store a value and call Invalidate so the change shows on the next paint. Radius
 * and the text offsets pass through GeometryHelper.ScaleIntToDpi before they are stored. When
 * AutoSize is on, the Text setter also resizes the width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Layout;
using Resources3;


namespace App.Controls
{
    /// <summary>
    /// Implements IButtonControl so a form can use it as a default or cancel button, but the
    /// painting and all state are its own.
    /// </summary>
    class RoundedButton : PictureBox, IButtonControl
    {
        /// <summary>
        /// Set and cleared by the mouse handlers and only read in OnPaint; isPressed changes the
        /// look only while isHover is also true.
        /// </summary>
        bool isHover = false;
        bool isPressed = false;

        /// <summary>
        /// Stays at its default value, DialogResult.None, until the setter accepts a defined value.
        /// </summary>
        private DialogResult dialogResult;
        private bool isDefaultButton;
        /// <summary>
        /// Separate from the base control's AutoSize, which the new AutoSize property hides; only
        /// the Text setter reads it.
        /// </summary>
        private bool autoSize;
        /// <summary>
        /// Holds the value already converted by ScaleIntToDpi, so the getter returns the converted
        /// number, not the one that was assigned.
        /// </summary>
        private int radius;

        private Color fillColor;

        private Color textColor;

        private Color borderColor;

        private Color hoverColor;

        private Color hoverBorderColor;

        private Color hoverTextColor;

        private Color pressedColor;

        private Color pressedBorderColor;


        /// <summary>
        /// Pen width in pixels, used as it is given, with no DPI scaling, unlike Radius.
        /// </summary>
        private int borderWidth;


        private Color disabledColor;

        private Color disabledTextColor;

        /// <summary>
        /// The constructor never sets this, so it starts false and no border is drawn until
        /// ShowBorder is turned on.
        /// </summary>
        private bool showBorder;


        public DialogResult DialogResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dialogResult;

            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Values that are not named members of the DialogResult enum are ignored, and the
                // previous value is kept.
                if (Enum.IsDefined(typeof(DialogResult), value))
                {
                    dialogResult = value;
                }
            }
        }
        #region IButtonControl 实现
        /// <summary>
        /// Called by the form when the button gains or loses default status; it only records the
        /// flag and does not repaint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyDefault(bool isDefault)
        {
            if (isDefaultButton != isDefault)
            {
                isDefaultButton = isDefault;
            }

        }

        #endregion
        /// <summary>
        /// Raises Click directly, without checking Enabled or changing the pressed state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }
        [Description("圆角值")]
        [Category("Setting")]
        public int Radius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return radius;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The input is converted by ScaleIntToDpi before it is stored, so reading Radius
                // and assigning it back applies the conversion a second time.
                radius = GeometryHelper.ScaleIntToDpi(value);
                Invalidate();
            }
        }
        [Category("Setting")]
        [Description("按钮字体")]
        public Font ButtonFont
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // No separate font is kept; this reads and writes the control's own Font, which
                // OnPaint also uses for the text.
                return base.Font;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Font = value;
                Invalidate();
            }
        }



        [Category("Setting")]
        [Description("按钮颜色")]
        public Color FillColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fillColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fillColor = value;
                Invalidate();
            }
        }



        [Description("不可用颜色")]
        [Category("Setting")]
        public Color TextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return textColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                textColor = value;
                Invalidate();
            }
        }


        [Category("Setting")]
        [Description("边框颜色")]
        public Color BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return borderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                borderColor = value;
                Invalidate();
            }
        }



        [Category("Setting")]
        [Description("Hover色")]
        public Color HoverColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hoverColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hoverColor = value;
                Invalidate();
            }
        }



        [Category("Setting")]
        [Description("边框hover颜色")]
        public Color HoverBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hoverBorderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hoverBorderColor = value;
                Invalidate();
            }
        }


        [Category("Setting")]
        [Description("文本hover颜色")]
        public Color HoverTextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return hoverTextColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                hoverTextColor = value;
                Invalidate();
            }
        }


        [Category("Setting")]
        [Description("按下颜色")]
        public Color PressedColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return pressedColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                pressedColor = value;
                Invalidate();
            }
        }


        [Description("边框Presesed颜色")]
        [Category("Setting")]
        public Color PressedBorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return pressedBorderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                pressedBorderColor = value;
                Invalidate();
            }
        }





        [Category("Setting")]
        [Description("边框线条宽度")]
        public int BorderWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return borderWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                borderWidth = value;
                Invalidate();
            }
        }


        [Category("Setting")]
        [Description("不可用颜色")]
        public Color DisabledColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return disabledColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                disabledColor = value;
                Invalidate();

            }
        }


        [Description("文本不可用颜色")]
        [Category("Setting")]
        public Color DisabledTextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return disabledTextColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                disabledTextColor = value;
                Invalidate();

            }
        }




        [Description("文本内容")]
        [Category("Setting")]
        public bool ShowBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showBorder;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                showBorder = value;
                Invalidate();
            }
        }




        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The base Text is stored before the width is measured, so Width is computed from
                // the new string.
                base.Text = value;
                if (autoSize)
                {
                    SizeF textSize = GeometryHelper.MeasureTextSize(value, Font);
                    // The measured width is truncated, then the horizontal padding is added. For
                    // example, 57.8 with 5 on each side gives 57 + 10 = 67. Height is never
                    // changed.
                    Width = (int)textSize.Width + Padding.Horizontal;

                }
                Invalidate();
            }
        }
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public new bool AutoSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return autoSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only the flag changes; the width is recomputed the next time Text is set, not
                // now.
                autoSize = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RoundedButton()
        {
            // The three-argument FromArgb calls give fully opaque colours. BorderWidth starts at
            // 1, and the offsets and showBorder keep their zero or false defaults.
            radius = 2;
            fillColor = Color.FromArgb(255, 58, 24);
            textColor = Color.White;
            borderColor = Color.FromArgb(255, 58, 24);
            hoverColor = Color.FromArgb(255, 99, 71);
            hoverBorderColor = Color.FromArgb(255, 99, 71);
            hoverTextColor = Color.White;
            pressedColor = Color.FromArgb(230, 70, 41);
            pressedBorderColor = Color.FromArgb(255, 99, 71);
            borderWidth = 1;
            disabledColor = Color.FromArgb(204, 204, 204);
            disabledTextColor = Color.Gray;
            // autoSize is still false at this point, so this assignment does not resize the
            // control.
            Text = StringTable.GetString2(254806);
            // Double buffering stops flicker on every Invalidate. Opaque is turned off so the area
            // outside the rounded corners is left to the background.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, false);
            // Each state change only updates a flag and invalidates; the actual look is decided
            // later in OnPaint.
            this.EnabledChanged += new EventHandler(HandleEnabledChanged);
            base.MouseEnter += new EventHandler(HandleMouseEnter);
            MouseLeave += new EventHandler(HandleMouseLeave);
            MouseDown += new MouseEventHandler(HandleMouseDown);
            MouseUp += new MouseEventHandler(HandleMouseUp);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleEnabledChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleMouseEnter(object sender, EventArgs e)
        {
            // Setting the flag alone has no visible effect; Invalidate queues a repaint that reads
            // it.
            this.isHover = true;
            Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleMouseLeave(object sender, EventArgs e)
        {
            this.isHover = false;
            Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleMouseDown(object sender, MouseEventArgs e)
        {
            // The flag is set on any mouse button, not just the left one.
            this.isPressed = true;
            Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void HandleMouseUp(object sender, MouseEventArgs e)
        {
            this.isPressed = false;
            Invalidate();
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {

            // Any exception thrown while drawing is caught and dropped, so the rest of that paint
            // pass is skipped instead of being raised.
            try
            {
                Graphics graph = e.Graphics;
                graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                graph.SmoothingMode = SmoothingMode.HighQuality;
                graph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                // The drawing area is 1 pixel inside each edge, then one pixel narrower. For
                // example, a 100x30 client area becomes (1,1) with size 97x28.
                Rectangle ClientRectangle = Rectangle.Inflate(this.ClientRectangle, -1, -1);
                ClientRectangle.Width -= 1;
                // These normal-state brush and pen are replaced below as needed; when disabled,
                // only the fill changes and the normal border colour stays.
                Brush brush = new SolidBrush(fillColor);
                Pen pen = new Pen(borderColor, borderWidth);
                // Priority is disabled, then pressed while hovering, then hovering, then normal.
                // If the pointer is dragged out while held down, MouseLeave clears isHover, so the
                // normal colours come back.
                if (!this.Enabled)
                {
                    brush = new SolidBrush(disabledColor);
                }
                else
                {
                    if (this.isHover)
                    {
                        brush = new SolidBrush(hoverColor);
                        pen = new Pen(hoverBorderColor, borderWidth);
                        if (this.isPressed)
                        {
                            brush = new SolidBrush(pressedColor);
                            pen = new Pen(pressedBorderColor);
                        }
                    }
                }
                // Radius is already DPI-scaled and is passed through unchanged.
                GeometryHelper.FillRoundedRectangle(graph, brush, ClientRectangle, this.Radius);

                if (showBorder)
                {
                    GeometryHelper.DrawRoundedRectangle(graph, pen, ClientRectangle, this.Radius);
                }
                
       
             
                // The text area grows 2 pixels on each side, then moves by the scaled offsets.
                // Starting from (1,1) at 97x28, it becomes (-1,-1) at 101x32 before the offset.
                ClientRectangle.Inflate(2, 2);
                ClientRectangle.Offset(textOffsetX, textOffsetY);

           

           
                

                // The text is centred both ways on a single line. NoClip lets it draw past the
                // area, and EllipsisWord trims at a word boundary if it does not fit.
                StringFormat strFormat = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    Trimming = StringTrimming.EllipsisWord,
                    FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip,
                };
                // Pressing has no text colour of its own: an enabled button uses the hover text
                // colour whenever the pointer is over it, pressed or not.
                SolidBrush stringBrush = new SolidBrush(this.Enabled ? (this.isHover ? hoverTextColor : textColor) : disabledTextColor);
                graph.DrawString(Text, base.Font, stringBrush, ClientRectangle, strFormat);
            }
            catch (Exception)
            {
            }
        }

        private int textOffsetX;
        [Description("文字水平偏移")]
        [Category("Setting")]
        [DefaultValue(0)]
        public int TextOffsetX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return textOffsetX;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with Radius, the stored offset is the DPI-scaled value, and OnPaint adds it
                // to the text area as is.
                textOffsetX = GeometryHelper.ScaleIntToDpi(value);
                Invalidate();
            }
        }
        private int textOffsetY;
        [Description("文字垂直偏移")]
        [Category("Setting")]
        [DefaultValue(0)]
        public int TextOffsetY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return textOffsetY;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                textOffsetY = GeometryHelper.ScaleIntToDpi(value);
                Invalidate();

            }
        }
    }
}
