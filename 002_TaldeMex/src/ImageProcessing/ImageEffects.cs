using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointClipboard;

namespace ImageProcessing
{
    /// <summary>
    /// Bitmap filters (blurs, ripple, twirl, tint, alpha) and the picture helpers built on them.
    /// Every filter works on 32-bit ARGB pixels.
    /// </summary>
    internal static class ImageEffects
    {
        private static int[] ReadPixels(Bitmap bitmap)
        {
            Rectangle bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int[] pixels = new int[bitmap.Width * bitmap.Height];
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * bitmap.Width, bitmap.Width);
                }
                return pixels;
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        private static Bitmap WritePixels(int[] pixels, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(pixels, y * width, data.Scan0 + y * data.Stride, width);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        private static int Clamp(int value)
        {
            return value < 0 ? 0 : (value > 255 ? 255 : value);
        }

        private static int Pack(int a, int r, int g, int b)
        {
            return (Clamp(a) << 24) | (Clamp(r) << 16) | (Clamp(g) << 8) | Clamp(b);
        }

        /// <summary>
        /// Gaussian-like blur of the given area (three box passes of the radius), in place. The
        /// area is clipped to the bitmap. With blurAlpha off the pixels keep their transparency.
        /// </summary>
        public static void ApplyBlurEffect(ref Bitmap bitmap, ref Rectangle area, float radius, bool blurAlpha)
        {
            area.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            int r = (int)Math.Round(radius / 3f);
            if (area.Width <= 0 || area.Height <= 0 || r < 1)
            {
                return;
            }
            int width = bitmap.Width;
            int[] pixels = ReadPixels(bitmap);
            int[] region = new int[area.Width * area.Height];
            for (int y = 0; y < area.Height; y++)
            {
                Array.Copy(pixels, (area.Y + y) * width + area.X, region, y * area.Width, area.Width);
            }
            int[] blurred = region;
            for (int pass = 0; pass < 3; pass++)
            {
                blurred = BoxBlur(blurred, area.Width, area.Height, r, true);
                blurred = BoxBlur(blurred, area.Width, area.Height, r, false);
            }
            for (int i = 0; i < blurred.Length; i++)
            {
                if (!blurAlpha)
                {
                    blurred[i] = (blurred[i] & 0x00FFFFFF) | (int)((uint)region[i] & 0xFF000000);
                }
            }
            for (int y = 0; y < area.Height; y++)
            {
                Array.Copy(blurred, y * area.Width, pixels, (area.Y + y) * width + area.X, area.Width);
            }
            Bitmap result = WritePixels(pixels, width, bitmap.Height);
            bitmap.Dispose();
            bitmap = result;
        }

        private static int[] BoxBlur(int[] source, int width, int height, int radius, bool horizontal)
        {
            int[] target = new int[source.Length];
            int lines = horizontal ? height : width;
            int length = horizontal ? width : height;
            Parallel.For(0, lines, line =>
            {
                long sa = 0, sr = 0, sg = 0, sb = 0;
                int count = 0;
                Func<int, int> index = k => horizontal ? line * width + k : k * width + line;
                for (int k = -radius; k <= radius; k++)
                {
                    if (k >= 0 && k < length)
                    {
                        int p = source[index(k)];
                        sa += (p >> 24) & 255; sr += (p >> 16) & 255; sg += (p >> 8) & 255; sb += p & 255;
                        count++;
                    }
                }
                for (int k = 0; k < length; k++)
                {
                    target[index(k)] = Pack((int)(sa / count), (int)(sr / count), (int)(sg / count), (int)(sb / count));
                    int leaving = k - radius;
                    int entering = k + radius + 1;
                    if (leaving >= 0)
                    {
                        int p = source[index(leaving)];
                        sa -= (p >> 24) & 255; sr -= (p >> 16) & 255; sg -= (p >> 8) & 255; sb -= p & 255;
                        count--;
                    }
                    if (entering < length)
                    {
                        int p = source[index(entering)];
                        sa += (p >> 24) & 255; sr += (p >> 16) & 255; sg += (p >> 8) & 255; sb += p & 255;
                        count++;
                    }
                }
            });
            return target;
        }

        /// <summary>
        /// The colour of every pixel, indexed [x, y].
        /// </summary>
        public static Color[,] GetPixelColorMatrix(Bitmap bitmap)
        {
            int[] pixels = ReadPixels(bitmap);
            Color[,] colors = new Color[bitmap.Width, bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    colors[x, y] = Color.FromArgb(pixels[y * bitmap.Width + x]);
                }
            }
            return colors;
        }

        /// <summary>
        /// Zoom blur (spin false) or spin blur (spin true) around center; amount is the zoom in
        /// percent, and the spin arc in degrees is angle, or amount when angle is 0.
        /// </summary>
        public static Bitmap ApplyRadialBlur(Bitmap bitmap, Point center, int angle, int amount, bool spin)
        {
            return ApplyRadialBlurParallel(GetPixelColorMatrix(bitmap), center, amount, angle != 0 ? angle : amount, spin);
        }

        /// <summary>
        /// Zoom blur (spin false) or spin blur (spin true) of a pixel matrix around center. For a
        /// zoom the samples run from each pixel towards the centre over radius percent of the
        /// distance; for a spin they run over degree degrees of arc.
        /// </summary>
        public static Bitmap ApplyRadialBlurParallel(Color[,] pixels, Point center, int radius, int degree, bool spin)
        {
            int width = pixels.GetLength(0);
            int height = pixels.GetLength(1);
            int[] result = new int[width * height];
            const int samples = 16;
            double arc = degree * Math.PI / 180.0;
            double zoom = Math.Max(0, Math.Min(100, radius)) / 100.0;
            Parallel.For(0, height, y =>
            {
                for (int x = 0; x < width; x++)
                {
                    double dx = x - center.X;
                    double dy = y - center.Y;
                    int sa = 0, sr = 0, sg = 0, sb = 0, n = 0;
                    for (int s = 0; s < samples; s++)
                    {
                        double t = (double)s / (samples - 1) - 0.5;
                        double px, py;
                        if (spin)
                        {
                            double a = t * arc;
                            double cos = Math.Cos(a), sin = Math.Sin(a);
                            px = center.X + dx * cos - dy * sin;
                            py = center.Y + dx * sin + dy * cos;
                        }
                        else
                        {
                            double f = 1.0 - (t + 0.5) * zoom;
                            px = center.X + dx * f;
                            py = center.Y + dy * f;
                        }
                        int ix = (int)Math.Round(px);
                        int iy = (int)Math.Round(py);
                        if (ix >= 0 && iy >= 0 && ix < width && iy < height)
                        {
                            Color c = pixels[ix, iy];
                            sa += c.A; sr += c.R; sg += c.G; sb += c.B;
                            n++;
                        }
                    }
                    result[y * width + x] = n == 0 ? pixels[x, y].ToArgb() : Pack(sa / n, sr / n, sg / n, sb / n);
                }
            });
            return WritePixels(result, width, height);
        }

        /// <summary>
        /// Motion blur of the given length towards one side: 1 left, 2 up, 3 right, 4 down; any
        /// other value blurs horizontally both ways.
        /// </summary>
        public static Bitmap ApplyDirectionalBlur(Bitmap bitmap, int amount, int direction)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            int[] source = ReadPixels(bitmap);
            int[] result = new int[source.Length];
            int length = Math.Max(1, amount);
            int stepX = direction == 1 ? -1 : (direction == 3 ? 1 : (direction == 2 || direction == 4 ? 0 : 1));
            int stepY = direction == 2 ? -1 : (direction == 4 ? 1 : 0);
            bool both = direction < 1 || direction > 4;
            Parallel.For(0, height, y =>
            {
                for (int x = 0; x < width; x++)
                {
                    int sa = 0, sr = 0, sg = 0, sb = 0, n = 0;
                    for (int k = both ? -length / 2 : 0; k <= (both ? length / 2 : length); k++)
                    {
                        int sx = x + stepX * k;
                        int sy = y + stepY * k;
                        if (sx < 0 || sy < 0 || sx >= width || sy >= height)
                        {
                            break;
                        }
                        int p = source[sy * width + sx];
                        sa += (p >> 24) & 255; sr += (p >> 16) & 255; sg += (p >> 8) & 255; sb += p & 255;
                        n++;
                    }
                    result[y * width + x] = Pack(sa / n, sr / n, sg / n, sb / n);
                }
            });
            return WritePixels(result, width, height);
        }

        /// <summary>
        /// Concentric ripples inside the radius around (centerX, centerY), fading out at the edge.
        /// </summary>
        public static Bitmap ApplyRippleEffect(Bitmap bitmap, int radius, int centerX, int centerY)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            int[] source = ReadPixels(bitmap);
            int[] result = new int[source.Length];
            double waveLength = Math.Max(4.0, radius / 8.0);
            double amplitude = Math.Max(2.0, radius / 40.0);
            Parallel.For(0, height, y =>
            {
                for (int x = 0; x < width; x++)
                {
                    double dx = x - centerX;
                    double dy = y - centerY;
                    double distance = Math.Sqrt(dx * dx + dy * dy);
                    int sx = x, sy = y;
                    if (distance > 0 && distance < radius)
                    {
                        double shift = amplitude * Math.Sin(2 * Math.PI * distance / waveLength) * (1 - distance / radius);
                        sx = (int)Math.Round(x + dx / distance * shift);
                        sy = (int)Math.Round(y + dy / distance * shift);
                    }
                    sx = Math.Max(0, Math.Min(width - 1, sx));
                    sy = Math.Max(0, Math.Min(height - 1, sy));
                    result[y * width + x] = source[sy * width + sx];
                }
            });
            return WritePixels(result, width, height);
        }

        /// <summary>
        /// Twirls the pixels inside the radius around (centerX, centerY): half a turn at the
        /// centre, none at the edge.
        /// </summary>
        public static Bitmap ApplyTwirlToBitmap(Bitmap bitmap, int radius, int centerX, int centerY)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            int[] source = ReadPixels(bitmap);
            int[] result = new int[source.Length];
            Parallel.For(0, height, y =>
            {
                for (int x = 0; x < width; x++)
                {
                    double dx = x - centerX;
                    double dy = y - centerY;
                    double distance = Math.Sqrt(dx * dx + dy * dy);
                    int sx = x, sy = y;
                    if (distance < radius && radius > 0)
                    {
                        double angle = Math.PI * (radius - distance) / radius;
                        double cos = Math.Cos(angle), sin = Math.Sin(angle);
                        sx = (int)Math.Round(centerX + dx * cos - dy * sin);
                        sy = (int)Math.Round(centerY + dx * sin + dy * cos);
                    }
                    sx = Math.Max(0, Math.Min(width - 1, sx));
                    sy = Math.Max(0, Math.Min(height - 1, sy));
                    result[y * width + x] = source[sy * width + sx];
                }
            });
            return WritePixels(result, width, height);
        }

        /// <summary>
        /// A copy whose alpha is alpha (0..255) on every visible pixel, or the existing alpha
        /// scaled by alpha/255 when scale is set.
        /// </summary>
        public static Bitmap AdjustAlphaChannel(Bitmap source, int alpha, bool scale)
        {
            int[] pixels = ReadPixels(source);
            for (int i = 0; i < pixels.Length; i++)
            {
                int a = (pixels[i] >> 24) & 255;
                if (a == 0)
                {
                    continue;
                }
                int newAlpha = scale ? a * alpha / 255 : alpha;
                pixels[i] = (pixels[i] & 0x00FFFFFF) | (Clamp(newAlpha) << 24);
            }
            return WritePixels(pixels, source.Width, source.Height);
        }

        /// <summary>
        /// A copy with delta added to the red, green and blue of every pixel.
        /// </summary>
        public static Bitmap ShiftColorChannel(Bitmap source, int delta)
        {
            int[] pixels = ReadPixels(source);
            for (int i = 0; i < pixels.Length; i++)
            {
                int p = pixels[i];
                pixels[i] = Pack((p >> 24) & 255, ((p >> 16) & 255) + delta, ((p >> 8) & 255) + delta, (p & 255) + delta);
            }
            return WritePixels(pixels, source.Width, source.Height);
        }

        /// <summary>
        /// A copy coloured in color, each pixel keeping its lightness and transparency.
        /// </summary>
        private static Bitmap Tint(Bitmap source, Color color)
        {
            int[] pixels = ReadPixels(source);
            for (int i = 0; i < pixels.Length; i++)
            {
                int p = pixels[i];
                int a = (p >> 24) & 255;
                int gray = (((p >> 16) & 255) * 299 + ((p >> 8) & 255) * 587 + (p & 255) * 114) / 1000;
                pixels[i] = Pack(a, color.R * gray / 255, color.G * gray / 255, color.B * gray / 255);
            }
            return WritePixels(pixels, source.Width, source.Height);
        }

        /// <summary>
        /// The bitmap scaled down or up to fit inside width by height, keeping its proportions.
        /// A 0 side follows the other side.
        /// </summary>
        public static Bitmap FitBitmapToSize(Bitmap source, int width, int height)
        {
            Size size = FitSize(source.Size, width, height);
            Bitmap result = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(source, new Rectangle(Point.Empty, size));
            }
            return result;
        }

        private static Size FitSize(Size source, int width, int height)
        {
            if (source.Width <= 0 || source.Height <= 0)
            {
                return new Size(Math.Max(1, width), Math.Max(1, height));
            }
            double scale;
            if (width <= 0)
            {
                scale = (double)height / source.Height;
            }
            else if (height <= 0)
            {
                scale = (double)width / source.Width;
            }
            else
            {
                scale = Math.Min((double)width / source.Width, (double)height / source.Height);
            }
            return new Size(Math.Max(1, (int)Math.Round(source.Width * scale)), Math.Max(1, (int)Math.Round(source.Height * scale)));
        }

        /// <summary>
        /// Replaces the picture file by a thumbnail that fits inside width by height.
        /// </summary>
        public static void CreateThumbnail(string path, int width, int height)
        {
            if (!File.Exists(path))
            {
                return;
            }
            Bitmap thumbnail;
            using (Bitmap source = new Bitmap(path))
            {
                thumbnail = FitBitmapToSize(source, width, height);
            }
            using (thumbnail)
            {
                thumbnail.Save(path, ImageFormat.Png);
            }
        }

        /// <summary>
        /// Scales the picture file to width by height (a 0 side keeps the proportions), tints it
        /// in color and saves it as targetPath, which is returned.
        /// </summary>
        public static string ResizeAndTintImageFile(string sourcePath, Color color, string targetPath, int width, int height)
        {
            using (Bitmap source = new Bitmap(sourcePath))
            {
                Size size = (width > 0 && height > 0) ? new Size(width, height) : FitSize(source.Size, width, height);
                using (Bitmap scaled = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
                {
                    using (Graphics g = Graphics.FromImage(scaled))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.DrawImage(source, new Rectangle(Point.Empty, size));
                    }
                    using (Bitmap tinted = Tint(scaled, color))
                    {
                        tinted.Save(targetPath, ImageFormat.Png);
                    }
                }
            }
            return targetPath;
        }

        /// <summary>
        /// Scales the picture file to size with high-quality resampling and answers the path of
        /// the new PNG in the temp folder. scale is the factor size was derived from; at 1 the
        /// source path itself is answered.
        /// </summary>
        public static string ProcessImageOnline(string sourcePath, float scale, Size size)
        {
            if (Math.Abs(scale - 1f) < 1E-06 || size.Width <= 0 || size.Height <= 0)
            {
                return sourcePath;
            }
            string targetPath = Path.Combine(Path.GetTempPath(), DateTime.Now.Ticks.ToString() + ".png");
            using (Bitmap source = new Bitmap(sourcePath))
            using (Bitmap result = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(result))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.DrawImage(source, new Rectangle(Point.Empty, size));
                }
                result.Save(targetPath, ImageFormat.Png);
            }
            return targetPath;
        }

        public static Image Base64ToImage(string base64)
        {
            byte[] bytes = Convert.FromBase64String(base64);
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                // The stream is copied into a bitmap so the image outlives it.
                using (Image image = Image.FromStream(stream))
                {
                    return new Bitmap(image);
                }
            }
        }

        public static string ImageToBase64Png(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// A size-sized image of the picture file, scaled to fit, with overlay drawn into
        /// overlayArea on top; a missing file gives only the overlay.
        /// </summary>
        public static Bitmap ComposeFileOnTexture(string path, Size size, Image overlay, Rectangle overlayArea, bool highQuality)
        {
            if (!File.Exists(path))
            {
                return ComposeBitmapOnTexture(null, size, overlay, overlayArea, highQuality);
            }
            using (Bitmap source = new Bitmap(path))
            {
                return ComposeBitmapOnTexture(source, size, overlay, overlayArea, highQuality);
            }
        }

        /// <summary>
        /// A size-sized image of the bitmap, scaled to fit and centred, with overlay drawn into
        /// overlayArea on top.
        /// </summary>
        public static Bitmap ComposeBitmapOnTexture(Image source, Size size, Image overlay, Rectangle overlayArea, bool highQuality)
        {
            Bitmap result = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                if (highQuality)
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                }
                if (source != null)
                {
                    Size fitted = FitSize(source.Size, size.Width, size.Height);
                    g.DrawImage(source, new Rectangle((size.Width - fitted.Width) / 2, (size.Height - fitted.Height) / 2, fitted.Width, fitted.Height));
                }
                if (overlay != null)
                {
                    g.DrawImage(overlay, overlayArea);
                }
            }
            return result;
        }

        /// <summary>
        /// Puts a picture of the shape, tinted in color, on the slide at the shape's place and
        /// answers it; the shape itself stays. Null when the shape cannot be exported.
        /// </summary>
        public static Microsoft.Office.Interop.PowerPoint.Shape AddTintedPictureToSlide(Slide slide, Microsoft.Office.Interop.PowerPoint.Shape shape, Color color)
        {
            string exportPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".png");
            string tintedPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".png");
            try
            {
                PowerPointHelper2.ExportShape(shape, exportPath, true, 0, 0);
                if (!File.Exists(exportPath))
                {
                    return null;
                }
                using (Bitmap source = new Bitmap(exportPath))
                using (Bitmap tinted = Tint(source, color))
                {
                    tinted.Save(tintedPath, ImageFormat.Png);
                }
                return slide.Shapes.AddPicture(tintedPath, MsoTriState.msoFalse, MsoTriState.msoTrue, shape.Left, shape.Top, shape.Width, shape.Height);
            }
            finally
            {
                try
                {
                    File.Delete(exportPath);
                    File.Delete(tintedPath);
                }
                catch
                {
                }
            }
        }
    }
}
