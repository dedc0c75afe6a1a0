using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BitmapTracing
{
    internal partial class BitmapTracer
    {
        /// <summary>
        /// Sets the pixels whose red, green and blue each lie less than tolerance away from color,
        /// so a tolerance of 1 takes only that exact colour. addMargin and invert work as in
        /// TraceAlpha.
        /// </summary>
        public static bool[,] TraceColor(Bitmap bitmap, Color color, int tolerance, bool addMargin, bool invert)
        {
            return BuildMatrix(bitmap, addMargin, invert, delegate (int argb)
            {
                return System.Math.Abs(((argb >> 16) & 0xFF) - color.R) < tolerance
                    && System.Math.Abs(((argb >> 8) & 0xFF) - color.G) < tolerance
                    && System.Math.Abs((argb & 0xFF) - color.B) < tolerance;
            });
        }

        /// <summary>
        /// Draws a matrix as a picture of the same size, one pixel per entry. With blackOnWhite the
        /// set pixels are black and the others white; without it the set pixels are white and the
        /// others black.
        /// </summary>
        public static Bitmap ToBitmap(bool[,] matrix, bool blackOnWhite)
        {
            int width = matrix.GetLength(0);
            int height = matrix.GetLength(1);
            int setColor = blackOnWhite ? Color.Black.ToArgb() : Color.White.ToArgb();
            int clearColor = blackOnWhite ? Color.White.ToArgb() : Color.Black.ToArgb();
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                int[] row = new int[width];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        row[x] = matrix[x, y] ? setColor : clearColor;
                    }
                    Marshal.Copy(row, 0, new System.IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
