using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DropdownControls;

namespace ColorPickerHost
{
    /// <summary>
    /// Colour field: a swatch of Value, optionally its hex text and a drop-down arrow. A click
    /// opens the shared colour palette below the field; a colour picked there becomes Value and
    /// raises ValueChanged. The look is set through the border, hover and text switches.
    /// </summary>
    internal class ColorPicker : DropdownHostControl
    {
        public delegate void ColorChangedHandler(Color color);
        public delegate void ValueChangedHandler(object sender, EventArgs e);

        private static DropdownControls.ColorPicker palette;
        private static DropDownHost<Color> paletteHost;

        private Color value = Color.White;
        private bool hover;
        private event ValueChangedHandler valueChangedPlain;

        /// <summary>Raised with the new colour whenever Value changes.</summary>
        public event ColorChangedHandler ValueChanged;

        public ColorPicker()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BorderColor = Color.FromArgb(216, 216, 216);
            this.TextBorderColor = Color.FromArgb(224, 224, 224);
            this.HoverColor = Color.FromArgb(242, 242, 242);
            this.ShowBorder = true;
            this.ShowTextBox = true;
            this.ShowDropDownArrow = true;
            this.Cursor = Cursors.Hand;
            this.Size = new Size(120, 26);
        }

        [Category("ColorControl")]
        public Color Value
        {
            get { return this.value; }
            set
            {
                if (this.value.ToArgb() == value.ToArgb() && this.value.IsEmpty == value.IsEmpty)
                {
                    this.value = value;
                    return;
                }
                this.value = value;
                this.Invalidate();
                this.ValueChanged?.Invoke(value);
                this.valueChangedPlain?.Invoke(this, EventArgs.Empty);
            }
        }

        public Color BorderColor { get; set; }
        public bool ShowBorder { get; set; }
        public bool DrawBorder { get { return this.ShowBorder; } set { this.ShowBorder = value; this.Invalidate(); } }
        public Color TextBorderColor { get; set; }
        public bool ShowTextBorder { get; set; }
        public bool ShowTextBox { get; set; }
        public bool ShowText { get { return this.ShowTextBox; } set { this.ShowTextBox = value; this.Invalidate(); } }
        public bool ShowColorText { get { return this.ShowTextBox; } set { this.ShowTextBox = value; this.Invalidate(); } }
        public bool ShowHexText { get { return this.ShowTextBox; } set { this.ShowTextBox = value; this.Invalidate(); } }
        public bool ShowValue { get { return this.ShowTextBox; } set { this.ShowTextBox = value; this.Invalidate(); } }
        public bool ShowColorName { get; set; }
        public bool ShowColorBox { get; set; } = true;
        public bool ShowDropDownArrow { get; set; }
        public bool ShowDropArrow { get { return this.ShowDropDownArrow; } set { this.ShowDropDownArrow = value; this.Invalidate(); } }
        public bool ShowDropDownButton { get { return this.ShowDropDownArrow; } set { this.ShowDropDownArrow = value; this.Invalidate(); } }
        /// <summary>When false, a click does not open the palette.</summary>
        public bool ShowDropDown { get; set; } = true;
        public Color HoverColor { get; set; }
        public Color HoverBackColor { get { return this.HoverColor; } set { this.HoverColor = value; } }
        public Color HotColor { get { return this.HoverColor; } set { this.HoverColor = value; } }
        public Color HoverBorderColor { get; set; } = Color.FromArgb(226, 88, 60);
        public Color HotBorderColor { get { return this.HoverBorderColor; } set { this.HoverBorderColor = value; } }
        public Color FocusBorderColor { get { return this.HoverBorderColor; } set { this.HoverBorderColor = value; } }
        public Color ButtonBackColor { get; set; } = Color.Empty;
        public Color SwatchBorderColor { get; set; } = Color.FromArgb(200, 200, 200);
        public int SwatchWidth { get; set; } = -1;
        /// <summary>Draws the swatch as a circle instead of a square.</summary>
        public bool Circle { get; set; }
        public Color CircleColor { get; set; } = Color.FromArgb(224, 224, 224);
        public bool BevelBorderFlag { get; set; }
        public Color BevelBorderColor { get; set; } = Color.FromArgb(216, 216, 216);
        /// <summary>Colour an empty Value is shown as.</summary>
        public Color DefaultColor { get; set; } = Color.Empty;
        /// <summary>Shows and edits the alpha part in the hex text.</summary>
        public bool AllowAlpha { get; set; }
        public bool EditAlpha { get { return this.AllowAlpha; } set { this.AllowAlpha = value; this.Invalidate(); } }
        public Color EditColor { get; set; }
        public Color ColorAlpha { get; set; }
        public bool AllowTransparent { get; set; } = true;
        public bool UsePowerPointColors { get; set; }
        public bool Range { get; set; }
        public bool PenStyle { get; set; }
        public bool Reverse { get; set; }
        public bool NeedThinkColorPicker { get; set; }
        public bool DropDownWidth { get; set; }
        public Color FocusOutlineColor { get; set; }
        /// <summary>Whether the hover look (ColorFondSurvol) is used.</summary>
        public bool UseEffectSurvol { get; set; } = true;
        public bool ColorFondHover { get { return this.UseEffectSurvol; } set { this.UseEffectSurvol = value; } }
        public Color ColorFondSurvol { get { return this.HoverColor; } set { this.HoverColor = value; } }
        public Color ColorFondBouton { get { return this.ButtonBackColor; } set { this.ButtonBackColor = value; this.Invalidate(); } }
        public int ColorBoxWidth { get { return this.SwatchWidth; } set { this.SwatchWidth = value; this.Invalidate(); } }
        public bool UseCompatibleTextRendering { get; set; }
        public bool Linked { get; set; }
        public bool AllowCustomColor { get; set; } = true;
        public bool ShowRecentColors { get; set; }

        public void AddColorChangedHandler(ColorChangedHandler handler)
        {
            this.ValueChanged += handler;
        }

        public void AddValueChangedHandler(ColorChangedHandler handler)
        {
            this.ValueChanged += handler;
        }

        public void AddValueChangedHandler(ValueChangedHandler handler)
        {
            this.valueChangedPlain += handler;
        }

        public void AddValueChanged(ValueChangedHandler handler)
        {
            this.valueChangedPlain += handler;
        }

        private Color ShownColor
        {
            get { return this.value.IsEmpty ? this.DefaultColor : this.value; }
        }

        private string HexText
        {
            get
            {
                Color c = this.ShownColor;
                if (c.IsEmpty)
                {
                    return "";
                }
                if (this.ShowColorName && c.IsNamedColor)
                {
                    return c.Name;
                }
                return this.AllowAlpha ? string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", c.A, c.R, c.G, c.B) : string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle client = this.ClientRectangle;
            Color back = this.hover && this.UseEffectSurvol && !this.HoverColor.IsEmpty ? this.HoverColor : (this.ButtonBackColor.IsEmpty ? this.BackColor : this.ButtonBackColor);
            using (SolidBrush b = new SolidBrush(back))
            {
                g.FillRectangle(b, client);
            }
            int arrowWidth = this.ShowDropDownArrow ? 14 : 0;
            int pad = 4;
            int swatchSize = client.Height - pad * 2;
            int swatchWidth = this.SwatchWidth > 0 ? this.SwatchWidth : (this.ShowTextBox ? swatchSize : client.Width - pad * 2 - arrowWidth);
            Rectangle swatch = new Rectangle(pad, pad, Math.Max(4, swatchWidth), Math.Max(4, swatchSize));
            if (this.ShowColorBox)
            {
                Color c = this.ShownColor;
                if (c.A < 255)
                {
                    using (HatchBrush checker = new HatchBrush(HatchStyle.SmallCheckerBoard, Color.LightGray, Color.White))
                    {
                        FillSwatch(g, checker, swatch);
                    }
                }
                using (SolidBrush b = new SolidBrush(c.IsEmpty ? Color.Transparent : c))
                {
                    FillSwatch(g, b, swatch);
                }
                using (Pen p = new Pen(this.Circle ? this.CircleColor : this.SwatchBorderColor))
                {
                    if (this.Circle)
                    {
                        g.DrawEllipse(p, swatch);
                    }
                    else
                    {
                        g.DrawRectangle(p, swatch);
                    }
                }
            }
            if (this.ShowTextBox)
            {
                Rectangle text = new Rectangle(swatch.Right + pad, pad, client.Width - swatch.Right - pad * 2 - arrowWidth, swatchSize);
                if (this.ShowTextBorder)
                {
                    using (Pen p = new Pen(this.TextBorderColor))
                    {
                        g.DrawRectangle(p, text);
                    }
                }
                TextRenderer.DrawText(g, this.HexText, this.Font, text, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            if (this.ShowDropDownArrow)
            {
                int cx = client.Right - arrowWidth / 2 - 2;
                int cy = client.Height / 2;
                Point[] arrow = { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) };
                using (SolidBrush b = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
                {
                    g.FillPolygon(b, arrow);
                }
            }
            if (this.ShowBorder)
            {
                Color border = this.hover ? this.HoverBorderColor : (this.BevelBorderFlag ? this.BevelBorderColor : this.BorderColor);
                using (Pen p = new Pen(border))
                {
                    g.DrawRectangle(p, 0, 0, client.Width - 1, client.Height - 1);
                }
            }
        }

        private void FillSwatch(Graphics g, Brush brush, Rectangle r)
        {
            if (this.Circle)
            {
                g.FillEllipse(brush, r);
            }
            else
            {
                g.FillRectangle(brush, r);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.hover = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.hover = false;
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && this.ShowDropDown && this.Enabled)
            {
                Point below = this.PointToScreen(new Point(0, this.Height));
                this.ShowPopup(below);
            }
        }

        /// <summary>Opens the palette at a screen point, preset to Value.</summary>
        public void ShowPopup(Point screenLocation)
        {
            if (palette == null || palette.IsDisposed)
            {
                palette = new DropdownControls.ColorPicker();
                paletteHost = new DropDownHost<Color>(this);
                paletteHost.SetContent(palette);
                paletteHost.TopMost = true;
            }
            palette.SetColor(this.value);
            paletteHost.Location = screenLocation;
            paletteHost.ShowDropdown(this);
        }

        public override void CloseDropdown(bool accept)
        {
            if (!accept)
            {
                return;
            }
            Color picked = palette.GetColor();
            if (picked == Color.Transparent && !this.AllowTransparent)
            {
                return;
            }
            this.Value = picked;
        }
    }
}
