/*
 * Builds one shared list of 12 by 12 pixel icons on first use and hands out single icons from it
 * by kind. GetIcon uses the numeric value of an IconKind as the image index, so the enum order
 * must match the icon order in the strip.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;
using ImageLists;
#pragma warning disable 1591

namespace Icons
{
    internal partial class IconCache
    {
        private static ImageList imageList;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageList GetImageList()
        {
            if (imageList == null)
            {
                // Magenta pixels in the strip become transparent.
                imageList = ImageListBuilder.Create(ImageResources.ImageResources3.LoadBitmap382(), new System.Drawing.Size(12, 12), System.Drawing.Color.Magenta);
            }

            return imageList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetIcon(IconKind kind)
        {
            return GetImageList().Images[(int)kind];
        }
    }
}
