using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SyvoMex.PocketControls
{
    /// <summary>
    /// Flat button with a glassy highlight over its back colour, an optional image left of the
    /// caption, a caption colour of its own (FontColor) and a tooltip text.
    /// </summary>
    internal class PocketGlassButton : Button, ISupportInitialize
    {
        private Color fontColor = Color.Black;
        private string toolTipText;
        private ToolTip toolTip;
        private bool initializing;
        private bool hovered;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PocketGlassButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        /// <summary>Colour of the caption.</summary>
        public Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; Invalidate(); }
        }

        /// <summary>Text shown as the tooltip; null or empty shows none.</summary>
        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                if (string.IsNullOrEmpty(value))
                {
                    if (toolTip != null)
                    {
                        toolTip.SetToolTip(this, null);
                    }
                    return;
                }
                if (toolTip == null)
                {
                    toolTip = new ToolTip();
                }
                toolTip.SetToolTip(this, value);
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Invalidate();
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            hovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            hovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (initializing)
            {
                return;
            }
            Graphics g = e.Graphics;
            Rectangle bounds = ClientRectangle;
            Color back = Enabled ? BackColor : Color.FromArgb(200, 200, 200);
            if (hovered && Enabled)
            {
                back = ControlPaint.Light(back, 0.2f);
            }
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, bounds);
            }
            // The upper half carries a white gloss fading downwards.
            Rectangle gloss = new Rectangle(bounds.X, bounds.Y, bounds.Width, System.Math.Max(1, bounds.Height / 2));
            using (LinearGradientBrush glossBrush = new LinearGradientBrush(gloss, Color.FromArgb(90, Color.White), Color.FromArgb(20, Color.White), LinearGradientMode.Vertical))
            {
                g.FillRectangle(glossBrush, gloss);
            }
            int textLeft = bounds.X;
            if (Image != null)
            {
                int size = System.Math.Min(Image.Height, bounds.Height - 4);
                int imageTop = bounds.Y + (bounds.Height - size) / 2;
                g.DrawImage(Image, new Rectangle(bounds.X + 4, imageTop, size, size));
                textLeft = bounds.X + 4 + size;
            }
            Rectangle textBounds = new Rectangle(textLeft, bounds.Y, bounds.Right - textLeft, bounds.Height);
            TextRenderer.DrawText(g, Text, Font, textBounds, Enabled ? fontColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }
            base.Dispose(disposing);
        }
    }
}
