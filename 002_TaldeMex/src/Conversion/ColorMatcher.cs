/*
 * Converts colors between RGB and HSL, sorts a color into one of ten named families by HSL ranges,
 * and produces random colors, either anywhere or within a given color's family. Most results are
 * returned as integers whose low byte is red (0xBBGGRR). HslColor stores hue, saturation,
 * lightness and alpha and converts to and from System.Drawing.Color on demand, so every RGB read
 * or write goes through ComputeHsl or ToColor. The static colorRanges table is the only shared
 * state; ClassifyColor and PickRandomInFamily fill it on first use and read it in insertion order.
 * The similar-color path decodes the integer, builds an HslColor, calls ClassifyColor and then
 * PickRandomInFamily, and encodes the result with ToBgrHex, falling back to a fully random color.
 */
using System;
using System.Globalization;
using System.Drawing;


namespace Conversion
{
    using System.Collections.Generic;
    internal class ColorMatcher
    {
        /*
         * 颜色类
         */
        
        internal class HslColor
        {
            /*
             * color类
             */
            private int alpha;       /// < 颜色对象的Alpha补色
            /// <summary>
            /// Hue in degrees; ComputeHsl produces values from 0 up to 360, and ToColor divides it
            /// by 360 to get a fraction of the wheel.
            /// </summary>
            private double hue;   /// < 颜色对象的色相
            /// <summary>
            /// Saturation and luminosity are fractions from 0 to 1; their setters clamp to that
            /// range, and ComputeHsl derives them from channels already scaled to 0..1.
            /// </summary>
            private double saturation; /// < 颜色对象的饱和度
            private double luminosity;   /// < 颜色对象的亮度


            /** 
             * @brief ColorHSL构造函数
             */
            public HslColor()
            {
                // The defaults are hue 0, saturation 1 and lightness 1, which ToColor turns into
                // opaque white (p1 = p2 = 1, so every channel is 255).
                alpha = 255;
                saturation = 1;
                luminosity = 1;
            }


            /** 
             * @brief 颜色类转换构造函数
             * @param color - color颜色对象
             */
            public HslColor(Color color)
            {
                alpha = 255;
                saturation = 1;
                luminosity = 1;
                // Alpha is taken from the source color, and hue, saturation and luminosity are
                // then recomputed from its RGB channels.
                alpha = color.A;
                SetFromColor(color);
            }


            /** 
             * @brief HSL参数输入构造函数
             * @param h - 色相
             * @param s - 饱和度
             * @param l - 亮度
             */
            public HslColor(int h, double s, double l)
            {
                alpha = 255;
                saturation = 1;
                luminosity = 1;
                // Each value passes through its setter, so out-of-range input is wrapped or
                // clamped: h = -30 gives hue 330, and s = 1.5 gives saturation 1.
                SetHue(h);
                SetSaturation(s);
                SetLightness(l);
            }

            /** 
             * @brief 获取颜色对象的色相
             * @return 颜色对象色相
             */
            public double GetHue()
            {
                return hue;
            }


            /** 
             * @brief 设置颜色对象的色相
             * @param value - 颜色对象的色相
             */
            public void SetHue(double value)
            {
                // Negative values get 360 added once, and values above 360 are reduced modulo 360:
                // 725 becomes 5, while exactly 360 is kept as it is.
                if (value < 0)
                {
                    hue = value + 360;
                }
                else if (value > 360)
                {
                    hue = value % 360;
                }
                else
                {
                    hue = value;
                }
            }


            /** 
             * @brief 获取颜色对象的饱和度
             * @return 颜色对象的饱和度
             */
            public double GetSaturation()
            {
                return saturation;
            }


            /** 
             * @brief 设置颜色对象的饱和度
             * @param value - 颜色对象的饱和度
             */
            public void SetSaturation(double value)
            {
                // Clamps to 0..1: -0.2 stores 0 and 1.7 stores 1.
                if (value < 0)
                {
                    saturation = 0;
                }
                else
                {
                    saturation = Math.Min(value, 1);
                }
            }


            /** 
             * @brief 获取颜色对象的亮度
             * @return 颜色对象的亮度
             */
            public double GetLightness()
            {
                return luminosity;
            }


            /** 
             * @brief 设置颜色对象的亮度
             * @param value - 颜色对象的亮度
             */
            public void SetLightness(double value)
            {
                if (value < 0)
                {
                    luminosity = 0;
                }
                else
                {
                    luminosity = Math.Min(value, 1);
                }
            }


            /** 
             * @brief 获取颜色对象的红色分量
             * @return 颜色对象的红色分量
             */
            public int GetRed()
            {
                // Each channel getter builds a full Color through ToColor and reads one byte from
                // it, so the HSL-to-RGB conversion runs on every call.
                return ToColor().R;
            }


            /** 
             * @brief 设置颜色对象的红色分量
             * @param red - 颜色对象的红色分量
             */
            public void SetRed(int red)
            {
                // Replacing one channel converts the current HSL to RGB, clamps the new value to
                // 0..255, and recomputes HSL from the mixed channels; the other two channels
                // therefore come from ToColor's truncated bytes.
                Color color = this.ToColor();
                if (red > 255)
                {
                    red = 255;
                }
                else if (red < 0)
                {
                    red = 0;
                }

                // Alpha is carried over from the rebuilt Color, which already holds the stored
                // alpha, because SetFromRgb never touches alpha.
                this.alpha = color.A;
                this.SetFromRgb(red, color.G, color.B);
            }


            /** 
             * @brief 获取颜色对象的绿色分量
             * @param 颜色对象的绿色分量
             */
            public int GetGreen()
            {
                return ToColor().G;
            }


            /** 
             * @brief 设置颜色对象的绿色分量
             * @param green - 颜色对象的绿色分量
             */
            public void SetGreen(int green)
            {
                Color color = this.ToColor();
                if (green > 255)
                {
                    green = 255;
                }
                else if (green < 0)
                {
                    green = 0;
                }

                this.alpha = color.A;
                this.SetFromRgb(color.R, green, color.B);
            }


            /** 
             * @brief 获取颜色对象的蓝色分量
             * @return 颜色对象的蓝色分量
             */
            public int GetBlue()
            {
                return ToColor().B;
            }


            /** 
             * @brief 设置颜色对象的蓝色分量
             * @param blue - 颜色对象的蓝色分量
             */
            public void SetBlue(int blue)
            {
                Color color = this.ToColor();
                if (blue > 255)
                {
                    blue = 255;
                }
                else if (blue < 0)
                {
                    blue = 0;
                }

                this.alpha = color.A;
                this.SetFromRgb(color.R, color.G, blue);
            }


            /** 
             * @brief 获取颜色对象的Alpha补色
             * @return 颜色对象的Alpha补色
             */
            public int GetAlpha()
            {
                return alpha;
            }


            /** 
             * @brief 设置颜色对象的Alpha補色
             * @param value - 颜色对象的Alpha补色
             */
            public void SetAlpha(int value)
            {
                // No clamping is done here; Color.FromArgb in ToColor throws ArgumentException
                // when alpha is outside 0..255.
                alpha = value;
            }


            /** 
             * @brief 获取颜色对象
             * @return 颜色对象
             */
            public Color Color
            {
                get
                {
                    // Reading converts on every access; writing recomputes hue, saturation and
                    // luminosity from the RGB channels but leaves the stored alpha unchanged.
                    return ToColor();
                }
                set
                {
                    SetFromColor(value);
                }
            }


            /** 
             * @brief 重载运算符"=="
             * @param h1 - 颜色对象
             * @param h2 - 颜色对象
             */
            public static bool operator ==(HslColor h1, HslColor h2)
            {
                // Compares the three stored doubles exactly and ignores alpha; both operands are
                // dereferenced, so neither may be null.
                if (
                    (h1.GetHue() == h2.GetHue())
                    && (h1.GetLightness() == h2.GetLightness())
                    && (h1.GetSaturation() == h2.GetSaturation())
                )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }


            /** 
             * @brief 重载运算符"!="
             * @param h1 - 颜色对象
             * @param h2 - 颜色对象
             */
            public static bool operator !=(HslColor h1, HslColor h2)
            {
                return !(h1 == h2);
            }


            /** 
             * @brief 重载运算符Equals
             * @param obj - 颜色对象
             */
            public override bool Equals(Object obj)
            {
                // Null or non-HslColor arguments are unequal; otherwise the comparison goes
                // through operator ==, with the same exact-double rule.
                if (obj == null || !(obj is HslColor))
                {
                    return false;
                }
                else
                {
                    HslColor h = (HslColor)obj;
                    return this == h;
                }
            }


            /** 
             * @brief Hash函数
             * @return 哈希值
             */
            public override int GetHashCode()
            {
                // The hash is taken from the Color that ToColor builds.
                return this.Color.GetHashCode();
            }


            /** 
             * @brief 颜色转换为字符串
             * @return 字符串
             */
            public override string ToString()
            {
                // The format string comes from the resource table and is filled with hue,
                // saturation and lightness, in that order.
                return string.Format(Resources3.StringTable.GetString2(94724), this.GetHue(), this.GetSaturation(), this.GetLightness());
            }


            /** 
             * @brief 计算RGB值
             */
            private void SetFromRgb(int red, int green, int blue)
            {
                // Channels are scaled from 0..255 to 0..1 because ComputeHsl works on fractions.
                double newRed = red / 255.0;
                double newGreen = green / 255.0;
                double newBlue = blue / 255.0;

                this.ComputeHsl(newRed, newGreen, newBlue);
            }


            /** 
             * @brief 计算HSL值
             */
            private void SetFromColor(Color color)
            {
                // Uses the same scaling as SetFromRgb, reading the channels from a Color; the
                // argument's alpha is not stored here, so callers set it themselves when needed.
                double newRed = color.R / 255.0;
                double newGreen = color.G / 255.0;
                double newBlue = color.B / 255.0;

                this.ComputeHsl(newRed, newGreen, newBlue);
            }            


            /// <summary>
            /// Converts RGB to HSL: lightness is the midpoint of the largest and smallest channel,
            /// saturation is their spread relative to lightness, and hue is placed by whichever
            /// channel is largest. Pure red (1, 0, 0) gives min 0, max 1, delta 1, lightness 0.5,
            /// saturation 1 / (2 - 1 - 0) = 1 and hue 0.
            /// </summary>
            private void ComputeHsl(double red, double green, double blue)
            {
                double min = Math.Min(Math.Min(red, green), blue);
                double max = Math.Max(Math.Max(red, green), blue);
                double delta = max - min;

                this.luminosity = (max + min) / 2;

                // Equal channels mean a gray with no hue; both values are set to 0, so ToColor
                // takes its gray branch.
                if (delta == 0)
                {
                    hue = 0;
                    saturation = 0;
                }
                else
                {
                    // Below half lightness, saturation divides by max + min; otherwise it divides
                    // by 2 - max - min. Both denominators are positive whenever delta is not zero.
                    saturation = luminosity < 0.5 ? delta / (max + min) : delta / (2 - max - min);

                    double currentHue, deltaRed, deltaGreen, deltaBlue;

                    // Each term measures how far a channel sits below the maximum, as a fraction
                    // of the wheel offset by one half; the difference of two terms gives the
                    // position within a sixth. For pure green (0, 1, 0), deltaRed = deltaBlue =
                    // 2/3 and deltaGreen = 1/2.
                    deltaRed = ((max - red) / 6 + delta / 2) / delta;
                    deltaGreen = ((max - green) / 6 + delta / 2) / delta;
                    deltaBlue = ((max - blue) / 6 + delta / 2) / delta;

                    // The largest channel chooses the base: 0 for red, 1/3 for green, 2/3 for
                    // blue, with red tested first on ties. Pure green gives 1/3 + 2/3 - 2/3 = 1/3,
                    // i.e. 120 degrees; yellow (1, 1, 0) takes the red branch with 2/3 - 1/2 =
                    // 1/6, i.e. 60 degrees.
                    if (red == max)
                    {
                        currentHue = deltaBlue - deltaGreen;
                    }
                    else if (green == max)
                    {
                        currentHue = 1.0 / 3.0 + deltaRed - deltaBlue;
                    }
                    else
                    {
                        currentHue = 2.0 / 3.0 + deltaGreen - deltaRed;
                    }

                    // Wraps the fraction back into 0..1 before converting to degrees; (1, 0, 0.5)
                    // gives 7/12 - 2/3 = -1/12, which becomes 11/12, i.e. 330 degrees.
                    if (currentHue < 0)
                    {
                        currentHue += 1;
                    }
                    if (currentHue > 1)
                    {
                        currentHue -= 1;
                    }

                    hue = currentHue * 360;
                }
            }


            /// <summary>
            /// Inverse of ComputeHsl. Saturation 0 gives a gray from lightness alone; otherwise p2
            /// and p1 are the upper and lower channel levels, and HueToRgb places each channel by
            /// shifting the hue a third of the wheel. The byte casts truncate, so lightness 0.5 at
            /// zero saturation gives 127, not 128.
            /// </summary>
            private Color ToColor()
            {
                byte red, green, blue;

                if (saturation == 0)
                {
                    red = (byte)(luminosity * 255);
                    green = red;
                    blue = red;
                }
                else
                {
                    double h = hue / 360;
                    // Example: hue 0, saturation 1, lightness 0.5 gives p2 = 1.5 - 0.5 = 1 and p1
                    // = 0; red samples at 1/3, green at 0 and blue at -1/3 (wrapped to 2/3), which
                    // yields (255, 0, 0).
                    double p2 = luminosity < 0.5 ? luminosity * (1 + saturation) : (luminosity + saturation) - (luminosity * saturation);
                    double p1 = 2 * luminosity - p2;
                    red = (byte)(255 * this.HueToRgb(p1, p2, h + (1.0 / 3.0)));
                    green = (byte)(255 * this.HueToRgb(p1, p2, h));
                    blue = (byte)(255 * this.HueToRgb(p1, p2, h - (1.0 / 3.0)));
                }

                // The stored alpha is applied here, and FromArgb rejects alpha outside 0..255.
                return Color.FromArgb(alpha, red, green, blue);
            }


            /// <summary>
            /// A piecewise linear ramp over the hue fraction: it rises from p1 to p2 over the first
            /// sixth, stays at p2 until one half, falls back to p1 by two thirds, and is p1 after
            /// that. The input is wrapped by one turn first, because callers pass h plus or minus
            /// 1/3.
            /// </summary>
            private double HueToRgb(double p1, double p2, double h)
            {
                if (h < 0)
                {
                    h += 1.0;
                }
                if (h > 1)
                {
                    h -= 1.0;
                }

                if (6.0 * h < 1.0)
                {
                    return p1 + (p2 - p1) * 6.0 * h;
                }
                else if (2.0 * h < 1.0)
                {
                    return p2;
                }
                else if (3.0 * h < 2.0)
                {
                    // At h = 0.5 this gives p1 + (p2 - p1) * (1/6) * 6 = p2, so the falling
                    // segment joins the flat one without a jump.
                    return p1 + (p2 - p1) * ((2.0 / 3.0) - h) * 6.0;
                }
                else
                {
                    return p1;
                }
            }
        }


        /// <summary>
        /// 颜色结构体
        /// </summary>
        internal class ColorRange
        {
            /// <summary>
            /// 颜色空间数据
            /// </summary>
            public ColorFamily Family;
            /// <summary>
            /// 色相范围
            /// </summary>
            public int MinRed;
            /// <summary>
            /// ClassifyColor and PickRandomInFamily read MinRed and MaxRed as a hue band in
            /// half-degrees (0..180), MinGreen and MaxGreen as saturation in 0..255, and MinBlue
            /// and MaxBlue as lightness in 0..255; ClassifyColor treats every bound as inclusive.
            /// </summary>
            public int MaxRed;
            /// <summary>
            ///  饱和度范围
            /// </summary>
            public int MinGreen;
            public int MaxGreen;
            /// <summary>
            /// 亮度范围
            /// </summary>
            public int MinBlue;
            public int MaxBlue;

            /// <summary>
            /// 构造函数
            /// </summary>
            public ColorRange()
            {
                // The defaults are the white family with hue up to 180 and saturation and
                // lightness up to 255, with the Min fields left at 0; InitializeColorRanges sets
                // every field explicitly.
                Family = ColorFamily.space_white;
                MaxRed = 180;
                MaxGreen = 255;
                MaxBlue = 255;
            }
        }


        /// <summary>
        /// 颜色空间
        /// </summary>
        internal enum ColorFamily
        {
            /// <summary>
            /// Every one of these values has at least one entry in the range table.
            /// </summary>
            space_black,  ///< 黑色
            space_white,  ///< 白色
            space_gray,   ///< 灰色
            space_red,    ///< 红色
            space_orange, ///< 橙色
            space_yellow, ///< 黄色
            space_green,  ///< 绿色
            space_cyan,   ///< 青色
            space_blue,   ///< 蓝色
            space_purple  ///< 紫色
        };

        /// <summary>
        /// The shared range table, filled once on first use by InitializeColorRanges; ClassifyColor
        /// scans it in insertion order and returns the first match, so the order of the entries
        /// below decides overlaps.
        /// </summary>
        private static List<ColorRange> colorRanges = new List<ColorRange>();


        /// <summary>
        /// 初始化颜色范围
        /// </summary>
        private static void InitializeColorRanges()
        {
            // 配置各个颜色范围
            // 黑色
            if (colorRanges.Count == 0)
            {
                {
                    // Black covers any hue and saturation with lightness 0..46; lightness 46 also
                    // fits gray, but black is listed first and wins.
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_black;
                    colorRange.MinRed = 0;
                    colorRange.MaxRed = 180;
                    colorRange.MinGreen = 0;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 0;
                    colorRange.MaxBlue = 46;
                    colorRanges.Add(colorRange);
                }

                // 灰色
                {
                    // Gray covers saturation up to 43 and lightness 46..220, with hue
                    // unrestricted.
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_gray;
                    colorRange.MinRed = 0;
                    colorRange.MaxRed = 180;
                    colorRange.MinGreen = 0;
                    colorRange.MaxGreen = 43;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 220;
                    colorRanges.Add(colorRange);
                }

                // 白色
                {
                    // White needs saturation up to 30 and lightness from 221. A light color with
                    // saturation 31..42 matches no entry, because the chromatic entries need 43,
                    // and it reaches ClassifyColor's white fallback instead.
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_white;
                    colorRange.MinRed = 0;
                    colorRange.MaxRed = 180;
                    colorRange.MinGreen = 0;
                    colorRange.MaxGreen = 30;
                    colorRange.MinBlue = 221;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }

                // 红色范围1
                {
                    // The chromatic entries share saturation 43..255 and lightness 46..255 and
                    // differ only in hue band; here 0..10 half-degrees is 0..20 degrees.
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_red;
                    colorRange.MinRed = 0;
                    colorRange.MaxRed = 10;
                    colorRange.MinGreen = 43;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }

                // 红色范围2
                {
                    // This second red band, 156..180 half-degrees (312..360 degrees), closes the
                    // hue circle; PickRandomInFamily finds only the first red entry, so it never
                    // draws from this band.
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_red;
                    colorRange.MinRed = 156;
                    colorRange.MaxRed = 180;
                    colorRange.MinGreen = 43;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }

                // 橙色范围
                {
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_orange;
                    colorRange.MinRed = 11;
                    colorRange.MaxRed = 25;
                    colorRange.MinGreen = 43;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }

                // 黄色范围
                {
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_yellow;
                    colorRange.MinRed = 26;
                    colorRange.MaxRed = 34;
                    colorRange.MinGreen = 43;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }

                // 绿色范围
                {
                    // Green spans 35..77 half-degrees, i.e. 70..154 degrees of hue.
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_green;
                    colorRange.MinRed = 35;
                    colorRange.MaxRed = 77;
                    colorRange.MinGreen = 43;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }

                // 青色
                {
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_cyan;
                    colorRange.MinRed = 78;
                    colorRange.MaxRed = 99;
                    colorRange.MinGreen = 43;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }

                // 蓝色
                {
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_blue;
                    colorRange.MinRed = 100;
                    colorRange.MaxRed = 124;
                    colorRange.MinGreen = 43;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }

                // 紫色
                {
                    ColorRange colorRange = new ColorRange();
                    colorRange.Family = ColorFamily.space_purple;
                    colorRange.MinRed = 125;
                    colorRange.MaxRed = 155;
                    colorRange.MinGreen = 43;
                    colorRange.MaxGreen = 255;
                    colorRange.MinBlue = 46;
                    colorRange.MaxBlue = 255;
                    colorRanges.Add(colorRange);
                }
            }

        }

        /// <summary>
        /// 将指定颜色转换为相应的颜色空间
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static ColorFamily ClassifyColor(HslColor color)
        {
            // Hue is halved and truncated to match the table's half-degree bands, and saturation
            // and lightness are scaled to 0..255 and truncated. Pure red (hue 0, saturation 1,
            // lightness 0.5) becomes (0, 255, 127): it misses black, gray and white and matches
            // the first red entry.
            InitializeColorRanges();
            int hueSrc = (int)(color.GetHue() / 2);
            int saturationSrc = (int)(color.GetSaturation() * 255);
            int valueSrc = (int)(color.GetLightness() * 255);
            foreach (ColorRange item in colorRanges)
            {
                if (hueSrc >= item.MinRed && hueSrc <= item.MaxRed
                    && saturationSrc >= item.MinGreen && saturationSrc <= item.MaxGreen
                    && valueSrc >= item.MinBlue && valueSrc <= item.MaxBlue)
                {
                    return item.Family;
                }
            }

            // Reached only when no entry matches, such as light colors in the saturation gap
            // between the white entry and the chromatic entries.
            return ColorFamily.space_white;
        }


        /// <summary>
        /// 判断颜色是否为黑或灰色
        /// </summary>
        public static bool IsDarkBrightness(Color color)
        {
            // Compares a weighted channel sum with 192; a light gray (200, 200, 200) gives 200 *
            // 0.921 = 184.2, so it counts as dark here.
            return (
                color.R * 0.229f
                + color.G * 0.578f
                + color.B * 0.114f
                < 192f
            );
        }


        /// <summary>
        /// 判断颜色是否为深暗
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static bool IsDarkLuminance(Color color)
        {
            // Compares a weighted sum with 40; the blue weight is a double, so the comparison is
            // done in double precision. (50, 50, 50) sums to 50 and is not dark.
            return (
                color.R * 0.2126f
                + color.G * 0.7152f
                + color.B * 0.0722
                < 40
            );
        }


        /// <summary>
        /// 将整数转换为颜色对象
        /// </summary>
        /// <param name="value">整数</param>
        /// <returns>颜色对象</returns>
        internal static Color FromBgrHex(int value)
        {
            // The integer is printed in hex, padded to six digits and cut to the first six; the
            // last two digits become red and the first two become blue, so the layout is 0xBBGGRR.
            // For example, 255 gives "0000ff", i.e. red 255, green 0, blue 0, with alpha 255.
            string s = Convert.ToString(value, 16);

            s = s.PadLeft(6, '0');
            // Negative inputs print as eight hex digits, and any value longer than six digits
            // keeps only its leading six.
            s = s.Substring(0, 6);

            return Color.FromArgb(
                int.Parse(s.Substring(4, 2), NumberStyles.AllowHexSpecifier)
                , int.Parse(s.Substring(2, 2), NumberStyles.AllowHexSpecifier)
                , int.Parse(s.Substring(0, 2), NumberStyles.AllowHexSpecifier)
            );
        }


        /// <summary>
        /// 将整数转换为颜色对象
        /// </summary>
        /// <param name="value">整数</param>
        /// <returns>颜色对象</returns>
        internal static Color FromRgbHex(int value)
        {
            // Same parsing with the order reversed: the first two digits are red, so 0x123456
            // gives (0x12, 0x34, 0x56).
            string s = Convert.ToString(value, 16);

            s = s.PadLeft(6, '0');
            s = s.Substring(0, 6);

            return Color.FromArgb(
                int.Parse(s.Substring(0, 2), NumberStyles.AllowHexSpecifier)
                , int.Parse(s.Substring(2, 2), NumberStyles.AllowHexSpecifier)
                , int.Parse(s.Substring(4, 2), NumberStyles.AllowHexSpecifier)
            );
        }


        /// <summary>
        /// 将整数转换为颜色整数，调整通道顺序
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static int NormalizeHex(int value)
        {
            // Reads the value as 0xRRGGBB and re-encodes it through ToBgrHex, which swaps red and
            // blue: 0x112233 becomes 0x332211.
            string s = Convert.ToString(value, 16);

            s = s.PadLeft(6, '0');
            s = s.Substring(0, 6);

            Color color = Color.FromArgb(
                Convert.ToInt32(s.Substring(0, 2), 16)
                , Convert.ToInt32(s.Substring(2, 2), 16)
                , Convert.ToInt32(s.Substring(4, 2), 16)
            );

            return ColorMatcher.ToBgrHex(color);
        }


        /// <summary>
        /// 将RGB分量转换为颜色整数
        /// </summary>
        /// <param name="red">红色分量</param>
        /// <param name="green">绿色分量</param>
        /// <param name="blue">蓝色分量</param>
        /// <returns>颜色整数</returns>
        internal static int ClampToHex(
            int red
            , int green
            , int blue
        )
        {
            // Each channel is clamped to 0..255 before FromArgb, which would otherwise throw;
            // (300, 16, 171) becomes (255, 16, 171) and is encoded blue first as 0xAB10FF.
            if (red < 0)
            {
                red = 0;
            }
            else if (red > 255)
            {
                red = 255;
            }

            if (green < 0)
            {
                green = 0;
            }
            else if (green > 255)
            {
                green = 255;
            }

            if (blue < 0)
            {
                blue = 0;
            }
            else if (blue > 255)
            {
                blue = 255;
            }

            return ColorMatcher.ToBgrHex(Color.FromArgb(red, green, blue));
        }


        /// <summary>
        /// 将颜色对象转换为整数 
        /// </summary>
        /// <param name="color">颜色对象</param>
        /// <returns>颜色整数</returns>
        internal static int ToBgrHex(Color color)
        {
            // Each channel is written in hex, and when that text is not two characters long, a
            // resource-table string is put in front. The parts are joined blue, green, red and
            // parsed as base 16, so red ends in the low byte and alpha is dropped: R 0x12, G 0x34,
            // B 0x56 gives 0x563412.
            string s1 = Convert.ToString(color.B, 16);
            s1 = (s1.Length == 2) ? s1 : Resources3.StringTable.GetString2(57768) + s1;

            string s2 = Convert.ToString(color.G, 16);
            s2 = (s2.Length == 2) ? s2 : Resources3.StringTable.GetString2(57768) + s2;

            string s3 = Convert.ToString(color.R, 16);
            s3 = (s3.Length == 2) ? s3 : Resources3.StringTable.GetString2(57768) + s3;

            string s = s1 + s2 + s3;

            return Convert.ToInt32(s, 16);

        }


        /// <summary>
        /// 将颜色转换为HTML格式文本
        /// </summary>
        /// <param name="color">颜色对象</param>
        /// <returns>字符串</returns>
        internal static string ToHtmlString(Color color)
        {
            // The output format is whatever ColorTranslator.ToHtml produces for the given color.
            return ColorTranslator.ToHtml(color);
        }


        /// <summary>
        /// 形成特定颜色空间随机色
        /// </summary>
        /// <param name="space">颜色空间</param>
        /// <returns>颜色，可能为空</returns>
        public static Color PickRandomInFamily(ColorFamily space)
        {
            // The table is filled first; every enum value has an entry, so Color.Empty comes back
            // only for a value outside the enum. Only the family's first entry is used.
            InitializeColorRanges();
            if (colorRanges.Count > 0 && colorRanges.FindIndex(ss => ss.Family == space) != -1)
            {
                // A new Random is created on every call, seeded with the hash code of a fresh
                // RNGCryptoServiceProvider object.
                Random rand = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                ColorRange colorRange = colorRanges[colorRanges.FindIndex(ss => ss.Family == space)];
                HslColor hsl = new HslColor();
                // Each component is drawn uniformly between the entry's bounds and mapped back to
                // HslColor units: half-degrees times 2 for hue, and 0..255 divided by 255 for
                // saturation and lightness. For green (35..77) the hue lands in 70..154 degrees;
                // NextDouble stays below 1, so the upper bound itself is never drawn.
                hsl.SetHue((rand.NextDouble() * (colorRange.MaxRed - colorRange.MinRed) + colorRange.MinRed) * 2);
                hsl.SetSaturation((rand.NextDouble() * (colorRange.MaxGreen - colorRange.MinGreen) + colorRange.MinGreen) / 255.0);
                hsl.SetLightness((rand.NextDouble() * (colorRange.MaxBlue - colorRange.MinBlue) + colorRange.MinBlue) / 255.0);
                // HslColor's default alpha of 255 makes the result opaque.
                return hsl.Color;
            }
            else
            {
                return Color.Empty;
            }
        }


        /// <summary>
        /// 在两种颜色之间随机产生颜色
        /// </summary>
        /// <param name="startColor">起始颜色</param>
        /// <param name="endColor">结束颜色</param>
        /// <returns>颜色</returns>
        internal static Color RandomColorBetween(Color startColor, Color endColor)
        {
            Random rand = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            // Random.Next excludes its upper bound, so each channel runs from the smaller value to
            // one below the larger; when the two are equal, that value is returned.
            int red = rand.Next((int)Math.Min(startColor.R, endColor.R), (int)Math.Max(startColor.R, endColor.R));
            int green = rand.Next((int)Math.Min(startColor.G, endColor.G), (int)Math.Max(startColor.G, endColor.G));
            int blue = rand.Next((int)Math.Min(startColor.B, endColor.B), (int)Math.Max(startColor.B, endColor.B));
            return Color.FromArgb(red, green, blue);
        }


        /// <summary>
        /// 随机产生颜色
        /// </summary>
        /// <returns>颜色</returns>
        internal static Color RandomColor()
        {
            Random rand = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            // Channels come from 0..254 because Next excludes 255, and alpha is 255.
            int red = rand.Next(0, 255);
            int green = rand.Next(0, 255);
            int blue = rand.Next(0, 255);
            return Color.FromArgb(red, green, blue);
        }


        internal static int RandomBgrHex()
        {
            Random rand = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            int red = rand.Next(0, 255);
            int green = rand.Next(0, 255);
            int blue = rand.Next(0, 255);
            // Makes the same draw as RandomColor, encoded as a BGR integer.
            return ColorMatcher.ToBgrHex(Color.FromArgb(red, green, blue));
        }


        /// <summary>
        /// 随机配置一组颜色
        /// </summary>
        /// <param name="number">颜色数量</param>
        /// <returns>颜色集合</returns>
        internal static List<Color> RandomDistinctColors(int number)
        {
            Random rand = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            List<Color> colorlist = new List<Color>();

            // Loops until the requested number of distinct colors is collected; a candidate whose
            // RGB equals an entry already in the list is discarded and drawn again. A zero or
            // negative number returns an empty list, and channels lie in 0..254.
            while (number > 0)
            {
                Color color = Color.FromArgb(rand.Next(255), rand.Next(255), rand.Next(255));
                if (colorlist.FindIndex(c => (
                    c.R == color.R && c.G == color.G && c.B == color.B
                )) == -1)
                {
                    colorlist.Add(color);
                    number--;
                }
            }

            return colorlist;
        }


        /// <summary>
        /// 形成与指定颜色同色系的随机色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        internal static Color PickRandomSimilar(Color color)
        {
            // Classifies the color by HSL and draws a random color from the same family, falling
            // back to a fully random color when the draw returns Color.Empty; the input's alpha
            // plays no part.
            HslColor colorHsl = new HslColor(color);
            ColorFamily space = ClassifyColor(colorHsl);
            Color result = PickRandomInFamily(space);
            if (result != Color.Empty)
            {
                return result;
            }
            return RandomColor();
        }


        /// <summary>
        /// 形成与指定颜色同色系的随机色
        /// </summary>
        /// <param name="color">颜色对象</param>
        /// <returns>颜色整数</returns>
        internal static int PickRandomSimilarHex(Color color)
        {
            // Same path as PickRandomSimilar, but the result is encoded as a BGR integer.
            HslColor colorHsl = new HslColor(color);
            ColorFamily space = ClassifyColor(colorHsl);
            Color result = PickRandomInFamily(space);
            if (result != Color.Empty)
            {
                return ColorMatcher.ToBgrHex(result);
            }
            return ColorMatcher.ToBgrHex(RandomColor());
        }


        /// <summary>
        /// 形成与指定颜色同色系的随机色
        /// </summary>
        /// <param name="color"></param>
        /// <param name="similar"></param>
        /// <returns></returns>
        internal static int ResolveRandomHex(int color, bool similar = false)
        {
            if (similar)
            {
                // The integer is read as 0xBBGGRR, the same layout that ToBgrHex writes.
                Color source = ColorMatcher.FromBgrHex(color);
                return PickRandomSimilarHex(source);
            }
            // Without the similar flag, the input color is ignored.
            return RandomBgrHex();
        }


        /// <summary>
        /// 形成与指定颜色同色系的随机色
        /// </summary>
        /// <param name="format"></param>
        /// <param name="similar"></param>
        /// <returns></returns>
        internal static int ResolveOfficeColor(Microsoft.Office.Core.ColorFormat format, bool similar = false)
        {
            // A mixed color type goes straight to a random color, even when the similar flag is
            // set.
            if (format.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeMixed)
            {
                return ColorMatcher.RandomBgrHex();
            }
            if (similar)
            {
                // The helper's integer is decoded as BGR before classification.
                int color = PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(format);
                return PickRandomSimilarHex(ColorMatcher.FromBgrHex(color));
            }
            return RandomBgrHex();
        }


        /// <summary>
        /// 形成与指定颜色同色系的随机色
        /// </summary>
        /// <param name="format"></param>
        /// <param name="similar"></param>
        /// <returns></returns>
        internal static int ResolvePowerPointColor(Microsoft.Office.Interop.PowerPoint.ColorFormat format, bool similar = false)
        {
            // Follows the same flow as ResolveOfficeColor, for the PowerPoint interop ColorFormat.
            if (format.Type == Microsoft.Office.Core.MsoColorType.msoColorTypeMixed)
            {
                return RandomBgrHex();
            }
            if (similar)
            {
                int color = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(format);
                return PickRandomSimilarHex(ColorMatcher.FromBgrHex(color));
            }
            return RandomBgrHex();
        }


        /// <summary>
        /// Every ARGB channel must differ by at most the tolerance, inclusive: (10, 20, 30) against
        /// (12, 20, 27) with equal alpha passes at tolerance 3. Tolerance 0 demands an exact match,
        /// and a negative tolerance never passes.
        /// </summary>
        internal static bool IsWithinTolerance(Color first, Color second, int tolerance)
        {
            return (
                   (Math.Abs(first.A - second.A) <= tolerance)
                && (Math.Abs(first.R - second.R) <= tolerance)
                && (Math.Abs(first.G - second.G) <= tolerance)
                && (Math.Abs(first.B - second.B) <= tolerance)
            );
        }
    }
}
