/*
 * Static drawing and window helpers for custom-skinned borderless forms. One group works through
 * Win32 interop: clipping a form to a rounded region, starting a drag, and splitting packed
 * coordinates. The other draws with GDI+: a nine-slice frame image around the client area, text
 * with a soft halo rendered into a new bitmap, rounded-rectangle paths, clamped colour offsets and
 * a vertical white gradient. The methods share no state and work only on the form, Graphics or
 * values passed in. DrawGlowFrame hands DrawNineSlice a destination grown by the shadow size on
 * every side.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using WindowEffects;

namespace WindowEffects
{
    internal class WindowPainter
    {
        // 为窗体设置圆角区域
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void ApplyRoundedRegion(System.Windows.Forms.Form F, int Radius)
        {
            int iHandle = 0;
            // The region excludes its right and bottom edges, so width and height are padded by
            // one to cover the whole form. Radius is passed as both the width and the height of
            // the corner ellipse.
            iHandle = WindowInterop.NativeMethods.CreateRoundRectRgn(0, 0, F.Width + 1, F.Height + 1, Radius, Radius);
            WindowInterop.NativeMethods.SetWindowRgn(F.Handle, iHandle, true);
            WindowInterop.NativeMethods.DeleteObject(iHandle);
        }

        // 开始拖动窗体
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void StartWindowDrag(System.Windows.Forms.Form frm)
        {
            // Mouse capture is released before the message is sent. SendMessage returns only after
            // the window has handled the message.
            WindowInterop.NativeMethods.ReleaseCapture();
            WindowInterop.NativeMethods.SendMessage(frm.Handle, 161, 2, 0);
        }

        // 取 lParam 的 x 坐标（低16位）
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public int LowWord(int xy)
        {
            // The mask yields 0..65535, so a negative x packed into the low word comes back as a
            // large positive value. For example, 0x00C80064 gives 100 here and 200 from HighWord.
            return xy & 0x0000FFFF;
        }

        //取 lParam 的 y 坐标（高16位）
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public int HighWord(int xy)
        {
            // The arithmetic shift keeps the sign, so a packed value of −1 gives −1 here but 65535
            // from LowWord.
            return xy >> 16;
        }

        // 用九宫格图片绘制窗体外框
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void DrawGlowFrame(System.Windows.Forms.Form frm, Graphics g,
                                    Image bmp, int shadowSize)
        {
            // The destination starts shadowSize pixels above and left of the client origin and is
            // 2·shadowSize wider and taller, so the frame edges fall outside the client area. The
            // source is the whole bitmap.
            DrawNineSlice(g, bmp,
                                         new System.Drawing.Rectangle(-shadowSize,
                                                                      -shadowSize,
                                                                      frm.ClientSize.Width
                                                                         + 2 * shadowSize,
                                                                      frm.ClientSize.Height
                                                                         + 2 * shadowSize),
                                         new System.Drawing.Rectangle(0, 0,
                                                                      bmp.Width,
                                                                      bmp.Height));
        }

        // 使用 GDI+ 绘制图片
        // 图片原始大小 srcRct
        // 将要在客户区绘制图片的大小 dstRct
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void DrawNineSlice(Graphics g, Image bmp,
                                         System.Drawing.Rectangle dstRct,
                                         System.Drawing.Rectangle srcRct)
        {
            // BitmapSize means Centric Pixs Size.
            int BitmapSize = 5;
            // The 10×10 patch at the bitmap centre is the stretchable middle; everything around it
            // forms fixed-size corners and stretched edges. vsrc is taken from bmp rather than
            // srcRct, so srcRct is expected to cover the whole bitmap. For a 40×40 image, vsrc is
            // (15,15,10,10) and each corner is 15×15.
            System.Drawing.Rectangle vsrc = new System.Drawing.Rectangle(bmp.Width / 2 - BitmapSize,
                                                                         bmp.Height / 2 - BitmapSize,
                                                                         2 * BitmapSize,
                                                                         2 * BitmapSize);
            int dstOx, dstOy, dstPx, dstPy;
            int srcOx, srcOy, srcPx, srcPy;

            int vWidth = dstRct.Width;

            // 左上角
            dstOx = dstRct.Left;
            dstOy = dstRct.Top;
            // Corners are copied at 1:1 scale, so the destination size equals the source size.
            dstPx = vsrc.Left - srcRct.Left;
            dstPy = vsrc.Top - srcRct.Top;
            srcOx = srcRct.Left;
            srcOy = srcRct.Top;
            srcPx = dstPx;
            srcPy = dstPy;
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, srcPx, srcPy, GraphicsUnit.Pixel);

            // 中上
            dstOx = dstRct.Left + vsrc.Left - srcRct.Left;
            // The top edge stretches across whatever the two corners leave. A 300-pixel
            // destination with 15-pixel corners gives 300 − 15 − 15 = 270. dstOy and dstPy carry
            // over from the top-left step.
            dstPx = vWidth - dstPx - (srcRct.Right - vsrc.Right);
            srcOx = vsrc.Left;
            srcPx = vsrc.Right - vsrc.Left;
            srcPy = vsrc.Top - srcRct.Top;
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, srcPx, srcPy, GraphicsUnit.Pixel);

            // 右上角
            dstOx = dstRct.Right - (srcRct.Right - vsrc.Right);
            dstPx = srcRct.Right - vsrc.Right;
            srcOx = vsrc.Right;
            // Destination sizes double as source sizes here because corners are not scaled.
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, dstPx, dstPy, GraphicsUnit.Pixel);

            // 左中
            dstOx = dstRct.Left;
            dstOy = dstRct.Top + vsrc.Top - srcRct.Top;
            dstPx = vsrc.Left - srcRct.Left;
            // The left edge stretches vertically over the height left between the top and bottom
            // corners.
            dstPy = dstRct.Bottom - dstOy - (srcRct.Bottom - vsrc.Bottom);
            srcOx = srcRct.Left;
            srcOy = vsrc.Top;
            srcPx = vsrc.Left - srcRct.Left;
            srcPy = vsrc.Bottom - vsrc.Top;
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, srcPx, srcPy, GraphicsUnit.Pixel);

            // 中
            dstOx = dstRct.Left + vsrc.Left - srcRct.Left;
            // dstPx still holds the left-corner width from the left-middle step, so this subtracts
            // both corner widths, as the top row does.
            dstPx = vWidth - dstPx - (srcRct.Right - vsrc.Right);
            srcOx = vsrc.Left;
            srcPx = vsrc.Right - vsrc.Left;
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, srcPx, srcPy, GraphicsUnit.Pixel);

            // 右中
            dstOx = dstRct.Right - (srcRct.Right - vsrc.Right);
            dstPx = srcRct.Right - vsrc.Right;
            srcOx = vsrc.Right;
            srcPx = srcRct.Right - vsrc.Right;
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, srcPx, srcPy, GraphicsUnit.Pixel);

            // 左下
            dstOx = dstRct.Left;
            // The bottom row is anchored to the destination's bottom edge and uses the bitmap's
            // bottom margin for its height.
            dstOy = dstRct.Bottom - (srcRct.Bottom - vsrc.Bottom);
            dstPx = vsrc.Left - srcRct.Left;
            dstPy = srcRct.Bottom - vsrc.Bottom;
            srcOx = srcRct.Left;
            srcOy = vsrc.Bottom;
            srcPx = dstPx;
            srcPy = dstPy;
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, srcPx, srcPy, GraphicsUnit.Pixel);

            // 中下
            dstOx = dstRct.Left + vsrc.Left - srcRct.Left;
            dstPx = vWidth - dstPx - (srcRct.Right - vsrc.Right);
            srcOx = vsrc.Left;
            srcPx = vsrc.Right - vsrc.Left;
            srcPy = srcRct.Bottom - vsrc.Bottom;
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, srcPx, srcPy, GraphicsUnit.Pixel);

            // 右下
            dstOx = dstRct.Right - (srcRct.Right - vsrc.Right);
            dstPx = srcRct.Right - vsrc.Right;
            srcOx = vsrc.Right;
            g.DrawImage(bmp, new System.Drawing.Rectangle(dstOx, dstOy, dstPx, dstPy),
                        srcOx, srcOy, dstPx, dstPy, GraphicsUnit.Pixel);
        }

        // 文字渲染
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image CreateTextImage(string s1, Font fntNow, Color Colr, Color ColrBack, int PixS)
        {
            // 得到文本的渲染区域
            //确定当前绘图表面
            Bitmap img = null;
            // Text is measured on a Graphics created for the screen, and the bitmap size truncates
            // the measured float size to whole pixels.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) { SizeF size = g.MeasureString(s1, fntNow);

                // 根据文本渲染的大小新建一个位图对象
                using (Bitmap bt = new Bitmap((int)(size.Width), (int)(size.Height)))
                {
                    using (Graphics g2 = Graphics.FromImage(bt))
                    {
                        // The halo brush takes the background colour's RGB at alpha 16, so a
                        // single pass is faint.
                        using (SolidBrush Brush1 = new SolidBrush(Color.FromArgb(16, ColrBack.R, ColrBack.G, ColrBack.B)))
                        {
                            using (SolidBrush Brush2 = new SolidBrush(Colr))
                            {

                                g2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                g2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                                g2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                                g2.DrawString(s1, fntNow, Brush1, 0, 0);

                                // The result is PixS pixels larger each way. The faint text bitmap
                                // is stamped at every offset 0..PixS on both axes, (PixS+1)²
                                // times; with PixS 2 that is 9 overlapping copies, so the alpha
                                // builds up into a soft outline.
                                img = new Bitmap(bt.Width + PixS, bt.Height + PixS);
                                using (Graphics g3 = Graphics.FromImage(img))
                                {
                                    g3.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                    g3.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                                    g3.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                                    for (int intA = 0; intA <= PixS; intA++)
                                    {
                                        for (int intB = 0; intB <= PixS; intB++)
                                        {
                                            g3.DrawImageUnscaled(bt, intA, intB);
                                        }
                                    }
                                    // The solid text is drawn at PixS/2 so it sits near the middle
                                    // of the halo.
                                    g3.DrawString(s1, fntNow, Brush2, PixS / 2, PixS / 2);
                                }
                            }
                        }
                    }
                }
            }
            // Only img survives the using blocks, and the caller owns it and must dispose it. The
            // intermediate bitmap and all brushes are disposed here.
            return img;
        }

        // 构建从矩形经圆角矩形
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public GraphicsPath CreateRoundedRectPath(Rectangle r, Int32 d)
        {
            // Unlike CreateRoundedPath, d here is the full arc box size (diameter). pen shifts the
            // right and bottom arcs one pixel inward from r.Right and r.Bottom. AddArc links
            // consecutive arcs with straight lines inside the same figure.
            GraphicsPath gp = new GraphicsPath();
            int pen = 1;
            gp.AddArc(r.X, r.Y, d, d, 180, 90);
            gp.AddArc(r.Right - d - pen, r.Y, d, d, 270, 90);
            gp.AddArc(r.Right - d - pen, r.Bottom - d - pen, d, d, 0, 90);
            gp.AddArc(r.X, r.Bottom - d - pen, d, d, 90, 90);
            gp.CloseFigure();
            return gp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.Color AdjustColor(System.Drawing.Color startColor, Int32 a, Int32 r, Int32 g, Int32 b)
        {
            // Each channel gets a signed offset and is clamped to 0..255. White with r = −300
            // gives 255 − 300 = −45, which becomes 0, and alpha 255 with a = 10 stays 255.
            Int32 o_a = startColor.A;
            Int32 o_r = startColor.R;
            Int32 o_g = startColor.G;
            Int32 o_b = startColor.B;
            if ((a + o_a) > 255)
                a = 255;
            else
                a = Math.Max((a + o_a), 0);
            if ((r + o_r) > 255)
                r = 255;
            else
                r = Math.Max((r + o_r), 0);
            if ((g + o_g) > 255)
                g = 255;
            else
                g = Math.Max((g + o_g), 0);
            if ((b + o_b) > 255)
                b = 255;
            else
                b = Math.Max((b + o_b), 0);
            return Color.FromArgb(a, r, g, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void DrawGlassGradient(System.Windows.Forms.Form frm, Graphics g)
        {
            System.Drawing.Drawing2D.LinearGradientBrush brush;
            // Alpha ramps from 5 at the top and bottom edges to about 150 across the middle,
            // reaching full strength between 10% and 90% of the height. For a 400-pixel form, that
            // band runs from 40 to 360.
            Color[] sColors = { Color.FromArgb(5, Color.White), Color.FromArgb(30, Color.White),
                                Color.FromArgb(145, Color.White), Color.FromArgb(150, Color.White),
                                Color.FromArgb(30, Color.White), Color.FromArgb(5, Color.White) 
                              };
            float[] sPos = { 0f, 0.04f, 0.1f, 0.9f, 0.97f, 1f }; 
            // The Colors and Positions arrays must be the same length, start at 0 and end at 1.
            // Once assigned, they replace the brush's two-colour start and end.
            System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend(6);
            blend.Colors = sColors;
            blend.Positions = sPos;
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, frm.Width, frm.Height);
            brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                                                    rect, sColors[0], sColors[5],
                                                    System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            // The brush is disposed in finally, so it is released even if FillRectangle throws.
            try
            {
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, rect);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
            }
        }
    }
}
