/*
 * Paints a Label's text itself with high-quality smoothing and ClearType grid-fit hinting, using
 * the label's ForeColor and Font.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using System.Drawing.Imaging;

namespace LabelControls
{
    class SmoothTextLabel : Label
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            string text = this.Text;
            Font font = this.Font;
            SolidBrush brush = new SolidBrush(this.ForeColor);
            SizeF size = g.MeasureString(base.Text, this.Font);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            // With no StringFormat passed, the text starts at the top-left of the client area and
            // wraps within it.
            g.DrawString(text, font, brush, this.ClientRectangle);
        }
    }
}
