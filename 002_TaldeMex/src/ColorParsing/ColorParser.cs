using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Quantization;

namespace ColorParsing
{
    /// <summary>
    /// Reads colour information out of pictures.
    /// </summary>
    internal static class ColorParser
    {
        /// <summary>
        /// The average colour of the bitmap's pixels, each weighted by its alpha, so transparent
        /// pixels do not count. A fully transparent or empty bitmap gives Color.Empty.
        /// </summary>
        public static Color GetAverageColor(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            if (width == 0 || height == 0)
            {
                return Color.Empty;
            }
            double red = 0;
            double green = 0;
            double blue = 0;
            double weight = 0;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int[] row = new int[width];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(new System.IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, width);
                    foreach (int argb in row)
                    {
                        double alpha = ((argb >> 24) & 0xFF) / 255.0;
                        red += ((argb >> 16) & 0xFF) * alpha;
                        green += ((argb >> 8) & 0xFF) * alpha;
                        blue += (argb & 0xFF) * alpha;
                        weight += alpha;
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            if (weight == 0)
            {
                return Color.Empty;
            }
            return Color.FromArgb((int)(red / weight + 0.5), (int)(green / weight + 0.5), (int)(blue / weight + 0.5));
        }

        /// <summary>
        /// The main colour of the picture file at path, as GetAverageColor gives it for the loaded
        /// bitmap. The file is released again before returning.
        /// </summary>
        public static Color GetDominantColor(string path)
        {
            using (Bitmap bitmap = new Bitmap(path))
            {
                return GetAverageColor(bitmap);
            }
        }

        /// <summary>
        /// Reduces the bitmap to at most maxColors representative colours (k-means clusters of its
        /// pixels), each mapped to the number of pixels it stands for. colorDepth is the bits per
        /// pixel the pixels are read in: 24 reads them without alpha, any other value reads 32-bit
        /// ARGB and leaves fully transparent pixels out. Colours sharing a cluster centre add up.
        /// </summary>
        public static Dictionary<Color, int> GetDominantColors(Bitmap bitmap, int maxColors, int colorDepth)
        {
            Dictionary<Color, int> result = new Dictionary<Color, int>();
            int width = bitmap.Width;
            int height = bitmap.Height;
            if (width == 0 || height == 0)
            {
                return result;
            }
            bool noAlpha = colorDepth == 24;
            List<int> pixels = new List<int>(width * height);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int[] row = new int[width];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(new System.IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, width);
                    foreach (int argb in row)
                    {
                        if (!noAlpha && ((argb >> 24) & 0xFF) == 0)
                        {
                            continue;
                        }
                        pixels.Add(argb);
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            foreach (ColorQuantizer.PaletteEntry entry in new ColorQuantizer(pixels.ToArray(), maxColors).clusterAverage())
            {
                if (entry.Count <= 0)
                {
                    continue;
                }
                Color color = Color.FromArgb(entry.R, entry.G, entry.B);
                int count;
                result.TryGetValue(color, out count);
                result[color] = count + entry.Count;
            }
            return result;
        }
    }
}
