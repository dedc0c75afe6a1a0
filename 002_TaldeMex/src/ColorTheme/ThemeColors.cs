/*
 * Holds shared static colours that the static constructor assigns once.
 */
using System.Drawing;

namespace ColorTheme
{
    internal class ThemeColors
    {
        public static Color
            WhiteColor,
            LightGrayColor,
            LightGrayBorderColor;

        static ThemeColors()
        {
            WhiteColor = Color.White;
            LightGrayColor =
                Color.FromArgb(235, 235, 235);

            // Gets the same RGB value, 235, 235, 235, as LightGrayColor.
            LightGrayBorderColor =
                Color.FromArgb(235, 235, 235);
        }
    }
}
