using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SyvoMex
{
    /// <summary>
    /// A flat toggle button that heads a collapsible settings section: a click flips Pushed
    /// before Click is raised. It draws its text, a separator line to the right of it and a
    /// triangle that points down while pushed and right while released; the Select colours are
    /// used while pushed or under the mouse.
    /// </summary>
    public class PaSettingButton : Button
    {
        private bool pushed;
        private bool hover;

        public PaSettingButton()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.TextColor = Color.FromArgb(66, 66, 66);
            this.LineColor = Color.FromArgb(230, 230, 230);
            this.SelectTextColor = Color.FromArgb(210, 71, 38);
            this.SelectLineColor = Color.FromArgb(253, 235, 229);
            this.SelectPicColor = Color.FromArgb(240, 98, 62);
            this.SelectColor = Color.FromArgb(252, 228, 220);
            this.SelectBorderColor = Color.FromArgb(245, 186, 157);
            this.TriSep = new Size(-6, -6);
        }

        [DefaultValue(false)]
        public bool Pushed
        {
            get { return this.pushed; }
            set
            {
                this.pushed = value;
                this.Invalidate();
            }
        }

        public Color TextColor { get; set; }

        public Color LineColor { get; set; }

        public Color SelectTextColor { get; set; }

        public Color SelectLineColor { get; set; }

        /// <summary>
        /// The triangle's colour while pushed or under the mouse.
        /// </summary>
        public Color SelectPicColor { get; set; }

        /// <summary>
        /// The background while pushed or under the mouse.
        /// </summary>
        public Color SelectColor { get; set; }

        public Color SelectBorderColor { get; set; }

        /// <summary>
        /// The triangle's size; negative values are taken as offsets from the button's height.
        /// </summary>
        public Size TriSep { get; set; }

        protected override void OnClick(EventArgs e)
        {
            this.pushed = !this.pushed;
            this.Invalidate();
            base.OnClick(e);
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

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool lit = this.pushed || this.hover;
            Rectangle bounds = this.ClientRectangle;
            Color back = this.Parent != null ? this.Parent.BackColor : this.BackColor;
            using (SolidBrush brush = new SolidBrush(lit ? this.SelectColor : back))
            {
                g.FillRectangle(brush, bounds);
            }
            if (lit)
            {
                using (Pen pen = new Pen(this.SelectBorderColor))
                {
                    g.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
                }
            }

            int side = Math.Max(4, this.TriSep.Height < 0 ? bounds.Height + this.TriSep.Height : this.TriSep.Height);
            int triWidth = Math.Max(4, this.TriSep.Width < 0 ? bounds.Height + this.TriSep.Width : this.TriSep.Width);
            Rectangle tri = new Rectangle(4, (bounds.Height - side) / 2, triWidth, side);
            Point[] points = this.pushed
                ? new[] { new Point(tri.Left, tri.Top + side / 4), new Point(tri.Right, tri.Top + side / 4), new Point(tri.Left + triWidth / 2, tri.Bottom - side / 4) }
                : new[] { new Point(tri.Left + triWidth / 4, tri.Top), new Point(tri.Right - triWidth / 4, tri.Top + side / 2), new Point(tri.Left + triWidth / 4, tri.Bottom) };
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(lit ? this.SelectPicColor : this.TextColor))
            {
                g.FillPolygon(brush, points);
            }
            g.SmoothingMode = SmoothingMode.None;

            Rectangle textArea = Rectangle.FromLTRB(tri.Right + 4, 0, bounds.Right, bounds.Bottom);
            Size textSize = TextRenderer.MeasureText(g, this.Text, this.Font, textArea.Size, TextFormatFlags.SingleLine);
            TextRenderer.DrawText(g, this.Text, this.Font, textArea, lit ? this.SelectTextColor : this.TextColor, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            int lineStart = textArea.Left + textSize.Width + 4;
            if (lineStart < bounds.Right - 4)
            {
                using (Pen pen = new Pen(lit ? this.SelectLineColor : this.LineColor))
                {
                    g.DrawLine(pen, lineStart, bounds.Height / 2, bounds.Right - 4, bounds.Height / 2);
                }
            }
            if (this.Focused && this.ShowFocusCues)
            {
                ControlPaint.DrawFocusRectangle(g, bounds);
            }
        }
    }
}
