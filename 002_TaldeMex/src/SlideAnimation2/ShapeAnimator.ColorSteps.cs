/*
 * Computes per-step increments for animating colors and numbers across a given number of steps.
 * Each color method turns its Office color into a System.Drawing.Color through PowerPointHelpers
 * and ColorMatcher.FromBgrHex, then returns a list holding the red, green and blue increments in
 * that order. The step-between methods divide the channel difference by the step count. The fade
 * methods divide the color's own channels, optionally negated. The gradient builders return a step
 * plus a starting value, chosen from two flags.
 */
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Ionic.Zip;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Conversion;
using PowerPointTools2;
namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<float> CalculateStepBetweenMixedColors(Microsoft.Office.Core.ColorFormat startColor, Microsoft.Office.Interop.PowerPoint.ColorFormat endColor, int gap)
        {
            // The start color comes from the Office Core format and the end color from the
            // PowerPoint format. The other step-between methods differ only in which resolver each
            // side uses.
            Color start = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(startColor));
            Color end = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(endColor));

            // Channel differences are byte values subtracted as ints, so each lies between -255
            // and 255. The division below is float division: a gap of zero yields infinity or NaN
            // rather than an exception.
            float r = end.R - start.R;
            float g = end.G - start.G;
            float b = end.B - start.B;
            // For example, a red of 10 moving to 250 over a gap of 24 gives 240 / 24 = 10 per
            // step.
            r /= gap;
            g /= gap;
            b /= gap;
            List<float> rgb = new List<float>();
            rgb.Add(r);
            rgb.Add(g);
            rgb.Add(b);
            return rgb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<float> CalculateFadeStepFromCoreColor(Microsoft.Office.Core.ColorFormat startColor, int gap, bool neg)
        {
            // Fading uses the color alone, so each step is the channel value divided by the gap.
            // This takes the channel from zero up to the color, or from the color down to zero
            // when negated.
            Color s = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(startColor));

            float r = s.R;
            float g = s.G;
            float b = s.B;
            r /= gap;
            g /= gap;
            b /= gap;
            // For example, a red of 200 over a gap of 10 gives 20, or -20 when neg is true.
            r *= neg ? -1 : 1;
            g *= neg ? -1 : 1;
            b *= neg ? -1 : 1;
            List<float> rgb = new List<float>();
            rgb.Add(r);
            rgb.Add(g);
            rgb.Add(b);
            return rgb;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<float> CalculateFadeStepFromPowerPointColor(Microsoft.Office.Interop.PowerPoint.ColorFormat endColor, int gap, bool neg)
        {
            // Same as the Core fade above, but the color is read from the PowerPoint color format.
            Color e = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(endColor));

            float r = e.R;
            float g = e.G;
            float b = e.B ;
            r /= gap;
            g /= gap;
            b /= gap;
            r *= neg ? -1 : 1;
            g *= neg ? -1 : 1;
            b *= neg ? -1 : 1;
            List<float> rgb = new List<float>();
            rgb.Add(r);
            rgb.Add(g);
            rgb.Add(b);
            return rgb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<float> CalculateStepBetweenPowerPointAndCoreColors(Microsoft.Office.Interop.PowerPoint.ColorFormat startColor, Microsoft.Office.Core.ColorFormat endColor, int gap)
        {
            // Mirror of the mixed method above: the start uses the PowerPoint resolver and the end
            // uses the Core resolver.
            Color start = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveColorRgb(startColor));
            Color end = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(endColor));

            float r = end.R - start.R;
            float g = end.G - start.G;
            float b = end.B - start.B;
            r /= gap;
            g /= gap;
            b /= gap;
            List<float> rgb = new List<float>();
            rgb.Add(r);
            rgb.Add(g);
            rgb.Add(b);
            return rgb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<float> CalculateStepBetweenCoreColors(Microsoft.Office.Core.ColorFormat startColor, Microsoft.Office.Core.ColorFormat endColor, int gap)
        {
            Color start = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(startColor));
            Color end = ColorMatcher.FromBgrHex(PowerPointHelpers.ResolveCoreColorRgb(endColor));

            float r = end.R - start.R;
            float g = end.G - start.G;
            float b = end.B - start.B;
            r /= gap;
            g /= gap;
            b /= gap;
            List<float> rgb = new List<float>();
            rgb.Add(r);
            rgb.Add(g);
            rgb.Add(b);
            return rgb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<float> CalculateStepBetweenDrawingColors(Color start, Color end, int gap)
        {
            // Works directly on already-resolved colors. It uses the same per-channel difference
            // divided by gap as the methods above.
            float r = end.R - start.R;
            float g = end.G - start.G;
            float b = end.B - start.B;
            r /= gap;
            g /= gap;
            b /= gap;
            List<float> rgb = new List<float>();
            rgb.Add(r);
            rgb.Add(g);
            rgb.Add(b);
            return rgb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private float CalculateSingleStep(float start, float end, int gap)
        {
            // For example, 0 to 90 over a gap of 30 gives 3 per step.
            return (end - start) / gap;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<float> BuildGradientValues(float s, bool sneg, float e, bool eneg, int gap)
        {
            // The result is either empty or holds two values: the per-step increment, then the
            // starting value. Callers must handle the empty list returned when neither flag is
            // set.
            if (eneg || sneg)
            {
                if (sneg)
                {
                    // Both flags set: steps run from s to e, so s = 2, e = 8, gap 3 gives [2, 2].
                    if (eneg)
                    {
                        List<float> l = new List<float>();
                        l.Add((e - s) / gap);
                        l.Add(s);
                        return l;
                    }
                    else
                    {
                        List<float> l = new List<float>();
                        // Only sneg set: the value steps from s toward zero, so s = 8, gap 4 gives
                        // [-2, 8].
                        l.Add((0 - s) / gap);
                        l.Add(s);
                        return l;
                    }
                }
                if (eneg)
                {
                    List<float> l = new List<float>();
                    // Only eneg set: the value starts at 0 and steps toward e, so e = 6, gap 3
                    // gives [2, 0].
                    l.Add(e / gap);
                    l.Add(0);
                    return l;
                }
            }
            return new List<float>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<float> BuildGradientValuesTriState(float s, MsoTriState sneg, float e, MsoTriState eneg, int gap)
        {
            // Same branching as BuildGradientValues. A flag counts as set only when it equals
            // msoTrue, so every other MsoTriState value is treated as false.
            if (eneg == MsoTriState.msoTrue || sneg == MsoTriState.msoTrue)
            {
                if (sneg == MsoTriState.msoTrue)
                {
                    if (eneg == MsoTriState.msoTrue)
                    {
                        List<float> l = new List<float>();
                        l.Add((e - s) / gap);
                        l.Add(s);
                        return l;
                    }
                    else
                    {
                        List<float> l = new List<float>();
                        l.Add((0 - s) / gap);
                        l.Add(s);
                        return l;
                    }
                }
                if (eneg == MsoTriState.msoTrue)
                {
                    List<float> l = new List<float>();
                    l.Add(e / gap);
                    l.Add(0);
                    return l;
                }
            }
            return new List<float>();
        }
    }
}
