/*
 * A PictureBox that paints one straight line through its middle, horizontally or vertically, in a
 * chosen width and color. Each property setter calls Invalidate so the next paint uses the new
 * value, and OnPaint clears the control to BackColor before drawing.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SeparatorControls
{
    partial class SeparatorLine : PictureBox
    {
        int lineWidth;
        LineDirection direction;

        [Description("分割线条宽度")]
        [Category("Setting")]
        public int LineWidth
        {
            get { return lineWidth; }
            set
            {
                lineWidth = value;
                // Invalidate only schedules a repaint.
                Invalidate();
            }
        }
        [Description("分割线方向")]
        [Category("Setting")]
        public LineDirection Direction
        {
            get { return direction; }
            set
            {
                direction = value;
                Invalidate();
            }
        }

        Color lineColor;

        [Description("线条颜色")]
        [Category("Setting")]
        public Color LineColor
        {
            get { return lineColor; }
            set
            {
                lineColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            Pen pen = new Pen(lineColor, lineWidth);
            // The constructor never sets direction, so it starts at the enum's zero value.
            if (direction == LineDirection.Horizontal)
                e.Graphics.DrawLine(pen,0, Height/2, Width,Height/2);
            else
                e.Graphics.DrawLine(pen, Width / 2, 0,Width/2, Height);
        }



        public SeparatorLine()
        {
            // These defaults give a one-pixel gray line.
            lineWidth = 1;
            lineColor = Color.Gray;
        }
    }
}
