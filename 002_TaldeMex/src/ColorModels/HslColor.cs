/*
 * Holds a color as hue in degrees with saturation and lightness as fractions, converts it to and
 * from System.Drawing.Color with the usual RGB and HSL formulas, and sorts it into a named color
 * category. SetFromColor fills all three fields from the RGB channels, and ToColor rebuilds an
 * opaque color from them; the Color property and the Color constructor go through these two.
 * GetColorName rescales the fields to a 0-180 hue and 0-255 saturation and lightness grid and
 * returns the category of the first matching entry in a static band list. Every instance shares
 * that list, and the first call fills it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
#pragma warning disable 1591

namespace ColorModels
{
    internal partial struct HslColor
    {
        // Hue, 0-360
        private double hue;

        // Saturation 0-1
        private double saturation;

        // Lightness, 0-1
        private double luminance;

        // This struct represents a color in the HSL system.

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public double GetHue()
        {
            return hue;
        }

        /// <summary>
        /// Stores the value unchecked, so unlike the constructor it also keeps hues above 360.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHue(double value)
        {
            hue = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public double GetSaturation()
        {
            return saturation;
        }

        /// <summary>
        /// Only the upper bound is enforced here; a negative value is stored as given, while the
        /// constructor clamps saturation into 0-1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSaturation(double value)
        {
            // Values above 1 are stored as 1.
            saturation = Math.Min(1, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public double GetLuminance()
        {
            return luminance;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLuminance(double value)
        {
            luminance = value;

            // Lightness is clamped at both ends into 0-1, so SetLuminance(1.4) stores
            // 1 and SetLuminance(-0.2) stores 0.
            if (luminance < 0)
            {
                luminance = 0;
            }
            if (luminance > 1)
            {
                luminance = 1;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public HslColor(double hue, double saturation, double luminance)
        {
            // Only the upper bound of hue is clamped here, so a negative hue is stored as given;
            // saturation and lightness are clamped into 0-1.
            this.hue = Math.Min(360, hue);
            // Math.Min runs first, then Math.Max, so 1.5 becomes 1 and -0.3 becomes 0.
            this.saturation = Math.Max(0, Math.Min(1, saturation));
            this.luminance = Math.Max(0, Math.Min(1, luminance));
        }

        /// <summary>
        /// All three fields are assigned first because a struct constructor must assign every field
        /// before it calls an instance method; SetFromColor then overwrites all of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public HslColor(System.Drawing.Color color)
        {
            hue = 0;
            saturation = 1;
            luminance = 1;

            SetFromColor(color);
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public ColorName GetColorName()
        {
            // The static constructor leaves the list empty; this count check makes only the first
            // call fill it, and later calls reuse it.
            if (bands.Count == 0)
            {
                // Bands use hue halved to 0-180 and saturation and lightness scaled to 0-255,
                // matching the indexes computed below, and every bound is inclusive. Black comes
                // first and accepts any hue and saturation, so a lightness index of 46 or less is
                // always Black.
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Black,
                    HueMin = 0,
                    HueMax = 180,
                    SaturationMin = 0,
                    SaturationMax = 255,
                    LuminanceMin = 0,
                    LuminanceMax = 46
                });
                // Gray precedes the hued bands, so a saturation index of exactly 43 with a
                // lightness index of 47-220 gives Gray rather than a hue.
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Gray,
                    HueMin = 0,
                    HueMax = 180,

                    SaturationMin = 0,
                    SaturationMax = 43,
                    LuminanceMin = 46,
                    LuminanceMax = 220
                });
                // White needs a saturation index of 30 or less, so a very light color with a
                // saturation index of 31-42 matches no band and reaches the White fallback.
                bands.Add(new ColorBand()
                {
                    Category = ColorName.White,
                    HueMin = 0,
                    HueMax = 180,

                    SaturationMin = 0,
                    SaturationMax = 30,
                    LuminanceMin = 221,
                    LuminanceMax = 255
                });
                // Red takes two bands because it sits at both ends of the hue range: this one
                // covers hue indexes 0-10 and the next covers 156-180.
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Red,
                    HueMin = 0,
                    HueMax = 10,

                    SaturationMin = 43,
                    SaturationMax = 255,
                    LuminanceMin = 46,
                    LuminanceMax = 255,
                });
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Red,
                    HueMin = 156,
                    HueMax = 180,

                    SaturationMin = 43,
                    SaturationMax = 255,
                    LuminanceMin = 46,
                    LuminanceMax = 255,
                });
                // The hued bands meet end to end at whole indexes, so every hue index from 0 to
                // 180 falls in exactly one of them.
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Orange,
                    HueMin = 11,
                    HueMax = 25,

                    SaturationMin = 43,
                    SaturationMax = 255,
                    LuminanceMin = 46,
                    LuminanceMax = 255,
                });
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Yellow,
                    HueMin = 26,
                    HueMax = 34,

                    SaturationMin = 43,
                    SaturationMax = 255,
                    LuminanceMin = 46,
                    LuminanceMax = 255,
                });
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Green,
                    HueMin = 35,
                    HueMax = 77,

                    SaturationMin = 43,
                    SaturationMax = 255,
                    LuminanceMin = 46,
                    LuminanceMax = 255,
                });
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Cyan,
                    HueMin = 78,
                    HueMax = 99,

                    SaturationMin = 43,
                    SaturationMax = 255,
                    LuminanceMin = 46,
                    LuminanceMax = 255,
                });
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Blue,
                    HueMin = 100,
                    HueMax = 124,

                    SaturationMin = 43,
                    SaturationMax = 255,
                    LuminanceMin = 46,
                    LuminanceMax = 255,
                });
                bands.Add(new ColorBand()
                {
                    Category = ColorName.Purple,
                    HueMin = 125,
                    HueMax = 155,

                    SaturationMin = 43,
                    SaturationMax = 255,
                    LuminanceMin = 46,
                    LuminanceMax = 255,
                });
            }

            // The casts truncate, so a hue of 21.9 gives index 10 (Red) while 22 gives 11
            // (Orange); saturation and lightness of 1 give 255.
            int hueIndex = (int)(hue / 2);
            int saturationIndex = (int)(saturation * 255);
            int lightnessIndex = (int)(luminance * 255);

            // Bands are tested in insertion order and the first match wins, which is why Black and
            // Gray, added first, take precedence over the hued bands.
            foreach (ColorBand folder in bands)
            {
                // For pure red, SetFromColor gives hue 0, saturation 1 and lightness 0.5, so the
                // indexes are 0, 255 and 127: Black fails on lightness, Gray and White fail on
                // saturation, and the first Red band matches.
                if (hueIndex >= folder.HueMin && hueIndex <= folder.HueMax &&
                    saturationIndex >= folder.SaturationMin && saturationIndex <= folder.SaturationMax &&
                    lightnessIndex >= folder.LuminanceMin && lightnessIndex <= folder.LuminanceMax)
                {
                    return folder.Category;
                }
            }

            // If not found - use White as fallback.
            return ColorName.White;
        }

        /// <summary>
        /// Reading converts the stored values to an opaque color; writing recomputes all three
        /// fields from the RGB channels and ignores the value's alpha.
        /// </summary>
        public System.Drawing.Color Color
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToColor();
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetFromColor(value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        void SetFromColor(System.Drawing.Color color)
        {
            // Channels are scaled to 0-1 so that lightness and saturation come out as fractions.
            double var_R = color.R / 255.0;
            double var_G = color.G / 255.0;
            double var_B = color.B / 255.0;

            double var_Min = Math.Min(Math.Min(var_R, var_G), var_B);
            double var_Max = Math.Max(Math.Max(var_R, var_G), var_B);

            // A color with all channels equal has no defined hue and keeps 0; the divisions below
            // only run when max and min differ, so they never divide by zero.
            hue = 0;
            // Hue, 0-360
            if (var_Min != var_Max)
            {
                // With red as the maximum, G>=B gives 0-60 degrees, and adding 360 when G<B keeps
                // the result nonnegative: (255,0,128) gives 60*(-0.502)+360, about 329.9. Green
                // and blue maxima are offset by 120 and 240.
                if (var_R == var_Max && var_G >= var_B)
                {
                    hue = 60 * ((var_G - var_B) / (var_Max - var_Min)) + 0;
                }
                else if (var_R == var_Max && var_G < var_B)
                {
                    hue = 60 * ((var_G - var_B) / (var_Max - var_Min)) + 360;
                }
                else if (var_G == var_Max)
                {
                    hue = 60 * ((var_B - var_R) / (var_Max - var_Min)) + 120;
                }
                else if (var_B == var_Max)
                {
                    hue = 60 * ((var_R - var_G) / (var_Max - var_Min)) + 240;
                }
            }

            // Lightness, 0-1
            luminance = (var_Min + var_Max) / 2;

            // Saturation 0-1
            if (luminance == 0 || var_Min == var_Max)
            {
                // Lightness 0 only happens when every channel is 0, and equal channels also mean
                // no saturation.
                saturation = 0;
            }
            else if (luminance > 0 && luminance <= 0.5)
            {
                // Dividing by 2L at or below one half and by 2-2L above keeps the result in 0-1.
                // Lightness 1 needs every channel at 1, which the first branch catches, so neither
                // divisor reaches zero.
                saturation = (var_Max - var_Min) / (2 * luminance);
            }
            else if (luminance > 0.5)
            {
                saturation = (var_Max - var_Min) / (2 - 2 * luminance);
            }
        }

        /// <summary>
        /// temp1 and temp2 are the upper and lower channel levels. Each channel samples a piecewise
        /// function at the hue shifted by +1/3 (red), 0 (green) and -1/3 (blue) of a turn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        System.Drawing.Color ToColor()
        {
            // With zero saturation all three channels equal the lightness, which gives a gray.
            double range1 = luminance;
            double range2 = luminance;
            double range3 = luminance;

            if (saturation != 0)
            {
                double temp1 = 0;
                // Below one half temp1 is L(1+S), otherwise it is L+S-LS; both give 0.5+0.5S at L
                // = 0.5.
                if (luminance < 0.5)
                {
                    temp1 = luminance * (1 + saturation);
                }
                else
                {
                    temp1 = (luminance + saturation) - (saturation * luminance);
                }
                double temp2 = 2 * luminance - temp1;
                double initialHue = hue / 360;
                double[] tempHSL = new double[3] { initialHue + 1.0 / 3.0, initialHue, initialHue - 1.0 / 3.0 };
                double[] tempHSLResult = new double[3] { 0, 0, 0 };
                for (int i = 0; i < tempHSLResult.Length; i++)
                {
                    // Wraps a shifted hue back into 0-1, so blue for hue 0 starts at -1/3 and
                    // becomes 2/3.
                    if (tempHSL[i] < 0)
                    {
                        tempHSL[i] += 1;
                    }
                    if (tempHSL[i] > 1)
                    {
                        tempHSL[i] -= 1;
                    }
                    // For hue 120, saturation 1 and lightness 0.5, temp1 is 1 and temp2 is 0, and
                    // the shifted hues are 2/3, 1/3 and 0. They give channels 0, 1 and 0, which is
                    // (0,255,0).
                    if (tempHSL[i] < 1.0 / 6.0)
                    {
                        tempHSLResult[i] = temp2 + (temp1 - temp2) * 6 * tempHSL[i];
                    }
                    else if (tempHSL[i] >= 1.0 / 6.0 && tempHSL[i] < 1.0 / 2.0)
                    {
                        tempHSLResult[i] = temp1;
                    }
                    else if (tempHSL[i] >= 1.0 / 2.0 && tempHSL[i] < 2.0 / 3.0)
                    {
                        tempHSLResult[i] = temp2 + (temp1 - temp2) * 6 * (2.0 / 3.0 - tempHSL[i]);
                    }
                    else
                    {
                        tempHSLResult[i] = temp2;
                    }
                    // The int casts below truncate, so a scaled value of 254.9 becomes 254.
                    tempHSLResult[i] = tempHSLResult[i] * 255;
                }
                // Alpha is always 255, so the result is opaque.
                return System.Drawing.Color.FromArgb(255, (int)tempHSLResult[0], (int)tempHSLResult[1], (int)tempHSLResult[2]);
            }
            else
            {
                return System.Drawing.Color.FromArgb(255, (int)(range1 * 255), (int)(range2 * 255), (int)(range3 * 255));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(HslColor left, HslColor right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Compares the three doubles exactly, so colors that differ only by rounding are unequal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(HslColor left, HslColor right)
        {
            return (left.GetHue() == right.GetHue() &&
              left.GetLuminance() == right.GetLuminance() &&
              left.GetSaturation() == right.GetSaturation());
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Formats hue, saturation and lightness with a format string fetched from a resource
            // table.
            return string.Format(Resources3.StringTable.GetString2(94724), GetHue(), GetSaturation(), GetLuminance());
        }

        /// <summary>
        /// Creates the shared band list empty, once for the type; GetColorName fills it.
        /// </summary>
        static HslColor()
        {
            bands = new List<ColorBand>();
        }

        private static List<HslColor.ColorBand> bands;

        /// <summary>
        /// One rectangle of the 0-180 hue, 0-255 saturation and lightness grid, with inclusive
        /// bounds, labeled with a category.
        /// </summary>
        private class ColorBand
        {
            // Hues
            public HslColor.ColorName Category;
            public int HueMin;
            public int HueMax;
            // Saturations
            public int SaturationMin;
            public int SaturationMax;
            // Lightnesses
            public int LuminanceMin;
            public int LuminanceMax;

            // Set default values
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            public ColorBand()
            {
                // Minimums stay at 0 and maximums are set to the full ranges, so a band left at
                // these defaults matches every index and reports White.
                Category = HslColor.ColorName.White;
                HueMax = 180;
                SaturationMax = 255;
                LuminanceMax = 255;
            }
        }
    }
}
