/*
 * Static GDI+ helpers for WinForms painting: integer/float conversions for rectangles and points,
 * a center-point calculation, outlined or filled rounded rectangles, and two- or three-color
 * linear gradient fills. Each method draws onto the Graphics it is given and keeps no state, so
 * calls can come in any order; the rounded-rectangle methods fall back to ToRectangle and a plain
 * rectangle when the radius is zero or less.
 */
using System;
using System.Drawing;
using System.Windows.Forms;





namespace DrawingHelpers
{
    class DrawingHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Rectangle ToRectangle(RectangleF a)
        {
            Rectangle b = new Rectangle();
            // Each cast truncates toward zero rather than rounding, so {2.7, -1.5, 10.9, 4.2}
            // becomes {2, -1, 10, 4}; size is truncated apart from the origin, so the right and
            // bottom edges can shift by up to a pixel.
            b.X = (int)a.X;

            b.Y = (int)a.Y;
            b.Width = (int)a.Width;
            b.Height = (int)a.Height;
            return b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static RectangleF ToRectangleF(Rectangle a)
        {
            RectangleF b = new RectangleF();
            b.X = (float)a.X;
            b.Y = (float)a.Y;
            b.Width = (float)a.Width;
            b.Height = (float)a.Height;
            return b;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Point ToPoint(PointF a)
        {
            // Same truncation as ToRectangle: (3.9, -0.6) becomes (3, 0).
            return new Point((int)a.X, (int)a.Y);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PointF GetCenter(RectangleF a)
        {
            // Offsets the top-left corner by half the size: {10, 20, 100, 50} gives (60, 45).
            PointF b = a.Location;
            b.X += a.Width / 2;
            b.Y += a.Height / 2;
            return b;
        }
        //画边框
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawRoundedRectangle(Graphics gr, RectangleF region, float r, Color color)
        {
            Pen p = new Pen(color);
            // A radius of zero or less draws a plain rectangle through ToRectangle, so fractional
            // coordinates are truncated on this path only.
            if (r <= 0)
            {
                gr.DrawRectangle(p, DrawingHelper.ToRectangle(region));
                return;
            }
            // Caps r at two less than the floored width and then height: a 10.5 by 30 region with
            // r = 20 gives min(20, 8) = 8, then min(8, 28) = 8.
            r = (float)Math.Min(r, Math.Floor(region.Width) - 2);
            r = (float)Math.Min(r, Math.Floor(region.Height) - 2);
            System.Drawing.Drawing2D.GraphicsPath q = new System.Drawing.Drawing2D.GraphicsPath();
           
            // r is the side of each arc's bounding square, so it acts as the corner diameter; the
            // arcs run clockwise from top-left through top-right, bottom-right and bottom-left,
            // the path joins each to the next with a straight side, and CloseAllFigures adds the
            // last side.
            q.AddArc(region.X, region.Y, r, r, 180, 90);
            q.AddArc(region.Right - r, region.Y, r, r, 270, 90);
            q.AddArc(region.Right - r, region.Bottom - r, r, r, 0, 90);
            q.AddArc(region.X, region.Bottom - r, r, r, 90, 90);
            q.CloseAllFigures();
            gr.DrawPath(p, q);
        }
        //填充背景
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FillRoundedRectangle(Graphics gr, RectangleF region, float r, Color color)
        {
            // Same outline as DrawRoundedRectangle, filled: a radius of zero or less fills a plain
            // rectangle, and r is capped the same way.
            SolidBrush b = new SolidBrush(color);
            if (r <= 0)
            {
                gr.FillRectangle(b, DrawingHelper.ToRectangle(region));
                b.Dispose();
                return;
            }
            r = (float)Math.Min(r, Math.Floor(region.Width) - 2);
            r = (float)Math.Min(r, Math.Floor(region.Height) - 2);
            System.Drawing.Drawing2D.GraphicsPath q = new System.Drawing.Drawing2D.GraphicsPath();
            q.AddArc(region.X, region.Y, r, r, 180, 90);
            q.AddArc(region.Right - r, region.Y, r, r, 270, 90);
            q.AddArc(region.Right - r, region.Bottom - r, r, r, 0, 90);
            q.AddArc(region.X, region.Bottom - r, r, r, 90, 90);
            q.CloseAllFigures();
            gr.FillPath(b, q);
            b.Dispose();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FillGradient(Graphics gr, RectangleF region, Orientation ori, Color color1, Color color2)
        {
            RectangleF rect = region;
            // An angle of 270 runs the gradient upward, putting color1 at the bottom edge and
            // color2 at the top; 0 runs it left to right.
            float mode = 0.0f;
            if (ori == Orientation.Vertical)
            {
                mode = 270f;
            }
            if (ori == Orientation.Horizontal)
            {
                mode = 0.0f;
            }
            // Skips regions with no area, which LinearGradientBrush rejects when built from a
            // rectangle.
            if (rect.Height > 0 && rect.Width > 0)
            {
                System.Drawing.Drawing2D.LinearGradientBrush b1 = new System.Drawing.Drawing2D.LinearGradientBrush(rect, color1, color2, mode, false);
                gr.FillRectangle(b1, rect);
                b1.Dispose();
            }
        }
        //分割背景板显示.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FillThreeColorGradient(Graphics gr, RectangleF region, System.Windows.Forms.Orientation ori, Color color1, Color color2, Color color3)
        {
            // Both start as copies of region and are cut into halves: rect1 shades color2 to
            // color3 and rect2 shades color1 to color2, so the three colors span the whole region.
            System.Drawing.RectangleF rect1 = region;
            System.Drawing.RectangleF rect2 = region;
            float mode = 0.0f;

            if (ori == Orientation.Vertical)
            {
                mode = 270f;
                // rect1 becomes the top half and rect2 the rest below it: height 101 at Y = 0
                // gives 0..50.5 and 50.5..101, so with the upward gradient color1 is at the
                // bottom, color2 at the seam and color3 at the top.
                rect1.Height = (rect1.Height / 2);
                rect2.Height = region.Height - rect1.Height;
                rect2.Y = rect2.Y + rect1.Height;
            }
            if (ori == Orientation.Horizontal)
            {
                mode = 0.0f;
                // rect2 keeps the left half and rect1 moves to start at rect2's right edge: X = 0,
                // width 100 gives 0..50 and 50..100, so colors run color1, color2, color3 left to
                // right.
                rect1.Width = (rect1.Width / 2f);
                rect2.Width = region.Width - rect1.Width;
                rect1.X = rect2.Right;
            }
            // Only rect1 is checked; an empty half skips both fills, but the edge lines below are
            // still drawn.
            if (rect1.Height > 0 && rect1.Width > 0)
            {
                System.Drawing.Drawing2D.LinearGradientBrush linearGradientBrush1 = new System.Drawing.Drawing2D.LinearGradientBrush(rect2, color1, color2, mode, false);
                System.Drawing.Drawing2D.LinearGradientBrush linearGradientBrush2 = new System.Drawing.Drawing2D.LinearGradientBrush(rect1, color2, color3, mode, false);
                gr.FillRectangle(linearGradientBrush2, rect1);
                gr.FillRectangle(linearGradientBrush1, rect2);
                linearGradientBrush2.Dispose();
                linearGradientBrush1.Dispose();
            }
            // Marks the top edge in color3 and the seam in color2 with one-pixel lines along each
            // half's top.
            if (ori == Orientation.Vertical)
            {
                Pen p1 = new Pen(color2, 1.0f);
                Pen p2 = new Pen(color3, 1.0f);
                gr.DrawLine(p2, rect1.Left, rect1.Top, rect1.Right - 1.0f, rect1.Top);
                gr.DrawLine(p1, rect2.Left, rect2.Top, rect2.Right - 1.0f, rect2.Top);
                p1.Dispose();
                p2.Dispose();
            }
            if (ori == Orientation.Horizontal)
            {
                // Marks the left edge in color1, the seam in color2 and the right edge in color3,
                // each line stopping one pixel above the bottom.
                Pen p1 = new Pen(color1, 1.0f);
                Pen p2 = new Pen(color2, 1.0f);
                Pen p3 = new Pen(color3, 1.0f);
                gr.DrawLine(p1, rect2.Left, rect2.Top, rect2.Left, rect2.Bottom - 1.0f);
                gr.DrawLine(p2, rect2.Right, rect2.Top, rect2.Right, rect2.Bottom - 1.0f);
                gr.DrawLine(p3, rect1.Right, rect1.Top, rect1.Right, rect1.Bottom - 1.0f);
                p1.Dispose();
                p2.Dispose();
                p3.Dispose();
            }
        }
    }
}
