using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ButtonImages
{
    /// <summary>
    /// Button and icon images of the tool bars and drop-downs. The images themselves are hidden
    /// resources of the add-in and are not shipped with this source: every entry, looked up by
    /// name through ResourceManager, is a blank (transparent) placeholder.
    /// </summary>
    internal static class ButtonImageProvider
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// Looks entries up by name; IgnoreCase may be set by callers.
        /// </summary>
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

        internal static Bitmap AlignBottomIcon()
        {
            return GetBitmap("AlignBottomIcon");
        }

        internal static Bitmap AlignLeftIcon()
        {
            return GetBitmap("AlignLeftIcon");
        }

        internal static Bitmap AlignRightIcon()
        {
            return GetBitmap("AlignRightIcon");
        }

        internal static Bitmap AlignTopIcon()
        {
            return GetBitmap("AlignTopIcon");
        }

        internal static Bitmap biggerSparkle
        {
            get { return GetBitmap("biggerSparkle"); }
        }

        internal static Bitmap bottomandtopsimple
        {
            get { return GetBitmap("bottomandtopsimple"); }
        }

        internal static Bitmap CenterBothIcon()
        {
            return GetBitmap("CenterBothIcon");
        }

        internal static Bitmap CenterHorizontallyIcon()
        {
            return GetBitmap("CenterHorizontallyIcon");
        }

        internal static Bitmap CenterVerticallyIcon()
        {
            return GetBitmap("CenterVerticallyIcon");
        }

        internal static Bitmap DistributeHorizontallyIcon()
        {
            return GetBitmap("DistributeHorizontallyIcon");
        }

        internal static Bitmap DistributeVerticallyIcon()
        {
            return GetBitmap("DistributeVerticallyIcon");
        }

        internal static Bitmap dotsparkle
        {
            get { return GetBitmap("dotsparkle"); }
        }

        internal static Bitmap GetCircleImage()
        {
            return GetBitmap("GetCircleImage");
        }

        internal static Bitmap GetCircleReverseImage()
        {
            return GetBitmap("GetCircleReverseImage");
        }

        internal static Bitmap GetCollapsedImage()
        {
            return GetBitmap("GetCollapsedImage");
        }

        internal static Bitmap GetDiyLibraryImage()
        {
            return GetBitmap("GetDiyLibraryImage");
        }

        internal static Bitmap GetExpandedImage()
        {
            return GetBitmap("GetExpandedImage");
        }

        internal static Bitmap GetFanImage()
        {
            return GetBitmap("GetFanImage");
        }

        internal static Bitmap GetFourToTwoImage()
        {
            return GetBitmap("GetFourToTwoImage");
        }

        internal static Bitmap GetHeightImage()
        {
            return GetBitmap("GetHeightImage");
        }

        internal static Bitmap GetHeightSetImage()
        {
            return GetBitmap("GetHeightSetImage");
        }

        internal static Bitmap GetHorizontalImage()
        {
            return GetBitmap("GetHorizontalImage");
        }

        internal static Bitmap GetHorizontalReverseImage()
        {
            return GetBitmap("GetHorizontalReverseImage");
        }

        internal static Bitmap GetMediaImage()
        {
            return GetBitmap("GetMediaImage");
        }

        internal static Bitmap GetOneToOneImage()
        {
            return GetBitmap("GetOneToOneImage");
        }

        internal static Bitmap GetOneToThreeXImage()
        {
            return GetBitmap("GetOneToThreeXImage");
        }

        internal static Bitmap GetOneToThreeYImage()
        {
            return GetBitmap("GetOneToThreeYImage");
        }

        internal static Bitmap GetRectangleImage()
        {
            return GetBitmap("GetRectangleImage");
        }

        internal static Bitmap GetScatterImage()
        {
            return GetBitmap("GetScatterImage");
        }

        internal static Bitmap GetShuffleImage()
        {
            return GetBitmap("GetShuffleImage");
        }

        internal static Bitmap GetSpiralImage()
        {
            return GetBitmap("GetSpiralImage");
        }

        internal static Bitmap GetTextImage()
        {
            return GetBitmap("GetTextImage");
        }

        internal static Bitmap GetThreeToOneXImage()
        {
            return GetBitmap("GetThreeToOneXImage");
        }

        internal static Bitmap GetThreeToOneYImage()
        {
            return GetBitmap("GetThreeToOneYImage");
        }

        internal static Bitmap GetTwoToTwoImage()
        {
            return GetBitmap("GetTwoToTwoImage");
        }

        internal static Bitmap GetVerticalImage()
        {
            return GetBitmap("GetVerticalImage");
        }

        internal static Bitmap GetVerticalReverseImage()
        {
            return GetBitmap("GetVerticalReverseImage");
        }

        internal static Bitmap GetWaveImage()
        {
            return GetBitmap("GetWaveImage");
        }

        internal static Bitmap GetWidthImage()
        {
            return GetBitmap("GetWidthImage");
        }

        internal static Bitmap GetWidthSetImage()
        {
            return GetBitmap("GetWidthSetImage");
        }

        internal static Bitmap GetZigzagImage()
        {
            return GetBitmap("GetZigzagImage");
        }

        internal static Bitmap GetZigzagReverseImage()
        {
            return GetBitmap("GetZigzagReverseImage");
        }

        internal static Bitmap MatchSizeIcon()
        {
            return GetBitmap("MatchSizeIcon");
        }

        internal static Bitmap minorsparkle
        {
            get { return GetBitmap("minorsparkle"); }
        }

        internal static Bitmap raindiagonal
        {
            get { return GetBitmap("raindiagonal"); }
        }

        internal static Bitmap raindrop
        {
            get { return GetBitmap("raindrop"); }
        }

        internal static Bitmap reverseRain
        {
            get { return GetBitmap("reverseRain"); }
        }

        internal static Bitmap reverseString
        {
            get { return GetBitmap("reverseString"); }
        }

        internal static Bitmap smallerSparkle
        {
            get { return GetBitmap("smallerSparkle"); }
        }

        internal static Bitmap SmartScaleIcon()
        {
            return GetBitmap("SmartScaleIcon");
        }

        internal static Bitmap ToggleIcon()
        {
            return GetBitmap("ToggleIcon");
        }

        internal static Bitmap unevenbothsparkle
        {
            get { return GetBitmap("unevenbothsparkle"); }
        }

        internal static Bitmap unevenSparkle
        {
            get { return GetBitmap("unevenSparkle"); }
        }

        internal static Bitmap verticalsimple
        {
            get { return GetBitmap("verticalsimple"); }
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
