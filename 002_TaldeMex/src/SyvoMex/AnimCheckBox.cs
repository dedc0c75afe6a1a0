using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyvoMex
{
    /// <summary>
    /// Flat check box: the box is drawn by the control itself, square (BRectangle) or rounded,
    /// filled with the accent colour when checked. It can carry the object it edits (BindData).
    /// </summary>
    public class AnimCheckBox : CheckBox
    {
        private bool bRectangle;

        public AnimCheckBox()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.CheckedColor = Color.FromArgb(219, 92, 70);
        }

        /// <summary>Draws the box with square corners instead of rounded ones.</summary>
        [DefaultValue(false)]
        public bool BRectangle
        {
            get { return this.bRectangle; }
            set
            {
                this.bRectangle = value;
                this.Invalidate();
            }
        }

        /// <summary>Fill colour of a checked box.</summary>
        public Color CheckedColor { get; set; }

        /// <summary>The object this box edits.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object BindData { get; set; }

        public object GetTag()
        {
            return this.BindData;
        }

        public object GetTagValue()
        {
            return this.BindData;
        }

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
            Rectangle box = new Rectangle(1, (this.ClientSize.Height - size) / 2, size, size);
            if (this.CheckAlign == ContentAlignment.MiddleRight || this.CheckAlign == ContentAlignment.TopRight || this.CheckAlign == ContentAlignment.BottomRight)
            {
                box.X = this.ClientSize.Width - size - 1;
            }
            bool on = this.CheckState != CheckState.Unchecked;
            Color fill = !this.Enabled ? SystemColors.Control : (on ? this.CheckedColor : SystemColors.Window);
            Color border = !this.Enabled ? SystemColors.GrayText : (on ? this.CheckedColor : Color.FromArgb(160, 160, 160));
            using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
            {
                if (this.bRectangle)
                {
                    path.AddRectangle(box);
                }
                else
                {
                    int d = 5;
                    path.AddArc(box.X, box.Y, d, d, 180, 90);
                    path.AddArc(box.Right - d, box.Y, d, d, 270, 90);
                    path.AddArc(box.Right - d, box.Bottom - d, d, d, 0, 90);
                    path.AddArc(box.X, box.Bottom - d, d, d, 90, 90);
                    path.CloseFigure();
                }
                using (SolidBrush b = new SolidBrush(fill))
                using (Pen p = new Pen(border))
                {
                    g.FillPath(b, path);
                    g.DrawPath(p, path);
                }
            }
            if (this.CheckState == CheckState.Checked)
            {
                using (Pen tick = new Pen(Color.White, 2f))
                {
                    g.DrawLines(tick, new Point[]
                    {
                        new Point(box.X + 3, box.Y + size / 2),
                        new Point(box.X + size / 2 - 1, box.Bottom - 4),
                        new Point(box.Right - 3, box.Y + 3)
                    });
                }
            }
            else if (this.CheckState == CheckState.Indeterminate)
            {
                using (SolidBrush b = new SolidBrush(Color.White))
                {
                    g.FillRectangle(b, box.X + 3, box.Y + size / 2 - 1, size - 6, 2);
                }
            }
            Rectangle text = box.X <= 1
                ? new Rectangle(box.Right + 4, 0, Math.Max(0, this.ClientSize.Width - box.Right - 4), this.ClientSize.Height)
                : new Rectangle(0, 0, Math.Max(0, box.X - 4), this.ClientSize.Height);
            TextRenderer.DrawText(g, this.Text, this.Font, text, this.Enabled ? this.ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (this.Focused && this.ShowFocusCues)
            {
                ControlPaint.DrawFocusRectangle(g, text);
            }
        }
    }
}
