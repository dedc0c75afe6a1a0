using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyvoMex.QuickControl
{
    /// <summary>
    /// Flat radio button drawn by the control itself: a round mark filled with the accent colour
    /// when checked, then the text.
    /// </summary>
    public class AnimRadioButton : RadioButton
    {
        public AnimRadioButton()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.CheckedColor = Color.FromArgb(219, 92, 70);
        }

        /// <summary>Colour of the mark of a checked button.</summary>
        public Color CheckedColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color back = this.BackColor.A < 255 && this.Parent != null ? this.Parent.BackColor : this.BackColor;
            using (SolidBrush b = new SolidBrush(back))
            {
                g.FillRectangle(b, this.ClientRectangle);
            }
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int size = Math.Min(14, this.ClientSize.Height - 2);
            Rectangle mark = new Rectangle(1, (this.ClientSize.Height - size) / 2, size, size);
            Color border = !this.Enabled ? SystemColors.GrayText : (this.Checked ? this.CheckedColor : Color.FromArgb(160, 160, 160));
            using (SolidBrush b = new SolidBrush(this.Enabled ? SystemColors.Window : SystemColors.Control))
            using (Pen p = new Pen(border))
            {
                g.FillEllipse(b, mark);
                g.DrawEllipse(p, mark);
            }
            if (this.Checked)
            {
                Rectangle dot = Rectangle.Inflate(mark, -size / 4, -size / 4);
                using (SolidBrush b = new SolidBrush(this.Enabled ? this.CheckedColor : SystemColors.GrayText))
                {
                    g.FillEllipse(b, dot);
                }
            }
            Rectangle text = new Rectangle(mark.Right + 4, 0, Math.Max(0, this.ClientSize.Width - mark.Right - 4), this.ClientSize.Height);
            TextRenderer.DrawText(g, this.Text, this.Font, text, this.Enabled ? this.ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (this.Focused && this.ShowFocusCues)
            {
                ControlPaint.DrawFocusRectangle(g, text);
            }
        }
    }
}
