using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ResourceBitmaps
{
    /// <summary>
    /// The check-box pictures of the effect list (checked and unchecked, each in a normal and a
    /// hover state) and the done/failed overlays of the picture preview. The images themselves are hidden resources of the add-in and are not shipped
    /// with this source: every entry, looked up by name through ResourceManager, is a blank
    /// (transparent) placeholder.
    /// </summary>
    internal static class ImageResources2
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new PlaceholderResourceManager();
                }
                return resourceMan;
            }
        }

        private static Bitmap GetBitmap(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name);
        }

        /// <summary>
        /// Overlay of the picture preview when the work is done.
        /// </summary>
        internal static Bitmap LoadBitmap01()
        {
            return GetBitmap("LoadBitmap01");
        }

        /// <summary>
        /// Overlay of the picture preview when the work failed.
        /// </summary>
        internal static Bitmap LoadBitmap02()
        {
            return GetBitmap("LoadBitmap02");
        }

        /// <summary>
        /// Unchecked box under the mouse.
        /// </summary>
        internal static Bitmap LoadBitmap04()
        {
            return GetBitmap("LoadBitmap04");
        }

        /// <summary>
        /// Unchecked box.
        /// </summary>
        internal static Bitmap LoadBitmap05()
        {
            return GetBitmap("LoadBitmap05");
        }

        /// <summary>
        /// Checked box.
        /// </summary>
        internal static Bitmap LoadBitmap06()
        {
            return GetBitmap("LoadBitmap06");
        }

        /// <summary>
        /// Checked box under the mouse.
        /// </summary>
        internal static Bitmap Mowxt6XYL()
        {
            return GetBitmap("Mowxt6XYL");
        }

        /// <summary>
        /// Answers every name with a new blank 16 x 16 bitmap.
        /// </summary>
        private sealed class PlaceholderResourceManager : ResourceManager
        {
            public override object GetObject(string name)
            {
                return GetObject(name, null);
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                return new Bitmap(16, 16);
            }
        }
    }
}
