/*
 * Converts an integer color stored in BGR byte order into a System.Drawing.Color.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Web;

namespace SyvoMex
{
    /// <summary>
    /// 颜色转换
    /// </summary>
    public class ColorFormater
    {
        /// <summary>
        /// 将int类型的BGR颜色值转换成Color，注意它的特殊性。
        /// </summary>
        public static Color FormatIntBgrToColor(Int32 nColor)
        {
            var szHex = Convert.ToString(nColor, 16);
            szHex = szHex.PadLeft(6, '0');
            szHex = szHex.Substring(0, 6);
            // The last two hex digits are red and the first two blue: 255 becomes "ff", is padded
            // to "0000ff", and gives red 255, green 0, blue 0.
            var r = int.Parse(szHex.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            var g = int.Parse(szHex.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            var b = int.Parse(szHex.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            return Color.FromArgb(r, g, b);
        }
    }
}
