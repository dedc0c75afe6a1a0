/*
 * Turns a bitmap strip into an ImageList of equal-sized images with a given transparent color at
 * 24-bit depth. AddStrip cuts the strip into pieces as wide as imageSize, so the strip's width
 * should be a whole multiple of that width.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
#pragma warning disable 1591

namespace ImageLists
{
    internal class ImageListBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageList Create(Bitmap strip, System.Drawing.Size imageSize, Color transparentColor)
        {
            ImageList imageList = new ImageList();
            imageList.ImageSize = imageSize;
            imageList.TransparentColor = transparentColor;
            imageList.Images.AddStrip(strip);
            imageList.ColorDepth = ColorDepth.Depth24Bit;
            return imageList;
        }
    }
}
