using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace tXYgr0Iav4tK5smW3sJ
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
        public static Color PNYtJS99T0R(Bitmap bitmap)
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
    }
}
