using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Conversion;
using PowerPointTools2;
using Resources3;

namespace SlideAnimation
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Recolours one colour channel of a shape, or the slide background, when its tags record
        /// the given colour kind. ColorCheck chooses the channel as in ShapeUsesColor: 0 fill, 1
        /// line, 2 text, 3 slide background. For theme colours a channel whose stored index is
        /// srcList[k] gets the BGR colour destList[k], and the stored index stays as it is. For
        /// random colours the channel gets a new random colour, one of the same hue family as its
        /// current colour when similar is true. Other kinds, and channels whose tags do not match,
        /// are left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyColorMode(Slide slide, Shape shape, int ColorCheck, ColorChoice.ColorKind colorType, List<int> srcList, List<int> destList, bool similar)
        {
            try
            {
                if (ColorCheck == 3)
                {
                    if (slide == null || !PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(75550)))
                    {
                        return;
                    }
                    ColorChoice.ColorKind backKind = (ColorChoice.ColorKind)Enum.Parse(typeof(ColorChoice.ColorKind), PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(75550)));
                    if (backKind != colorType)
                    {
                        return;
                    }
                    if (colorType == ColorChoice.ColorKind.Color_Theme)
                    {
                        if (!PowerPointHelpers.SlideHasTag(slide, StringTable.GetString2(75528)))
                        {
                            return;
                        }
                        int k = srcList.IndexOf(Convert.ToInt32(PowerPointHelpers.GetSlideTagValue(slide, StringTable.GetString2(75528))));
                        if (k == -1 || k >= destList.Count)
                        {
                            return;
                        }
                        slide.FollowMasterBackground = MsoTriState.msoFalse;
                        slide.Background.Fill.Solid();
                        slide.Background.Fill.ForeColor.RGB = destList[k];
                    }
                    else if (colorType == ColorChoice.ColorKind.Color_Rand)
                    {
                        slide.FollowMasterBackground = MsoTriState.msoFalse;
                        if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            // Every stop of a gradient background gets its own random colour.
                            for (int i = 1; i <= slide.Background.Fill.GradientStops.Count; i++)
                            {
                                slide.Background.Fill.GradientStops[i].Color.RGB = ColorMatcher.ResolveOfficeColor(slide.Background.Fill.GradientStops[i].Color, similar);
                            }
                        }
                        else
                        {
                            int color = ColorMatcher.ResolvePowerPointColor(slide.Background.Fill.ForeColor, similar);
                            slide.Background.Fill.Solid();
                            slide.Background.Fill.ForeColor.RGB = color;
                        }
                    }
                    return;
                }

                string kindTag;
                string valueTag;
                if (ColorCheck == 0)
                {
                    kindTag = StringTable.GetString2(69680);
                    valueTag = StringTable.GetString2(69714);
                }
                else if (ColorCheck == 1)
                {
                    kindTag = StringTable.GetString2(69760);
                    valueTag = StringTable.GetString2(69794);
                }
                else if (ColorCheck == 2)
                {
                    kindTag = StringTable.GetString2(69600);
                    valueTag = StringTable.GetString2(69634);
                }
                else
                {
                    return;
                }
                if (shape == null || !PowerPointHelpers.ShapeHasTag(shape, kindTag) || !PowerPointHelpers.ShapeHasTag(shape, valueTag))
                {
                    return;
                }
                ColorChoice.ColorKind kind = (ColorChoice.ColorKind)Enum.Parse(typeof(ColorChoice.ColorKind), PowerPointHelpers.GetShapeTagValue(shape, kindTag));
                if (kind == ColorChoice.ColorKind.Color_Mixed || kind != colorType)
                {
                    return;
                }
                // Text is recoloured only on shapes that hold text.
                if (ColorCheck == 2 && (shape.HasTextFrame != MsoTriState.msoTrue || shape.TextFrame2.HasText != MsoTriState.msoTrue))
                {
                    return;
                }
                int newColor;
                if (colorType == ColorChoice.ColorKind.Color_Theme)
                {
                    int k = srcList.IndexOf(Convert.ToInt32(PowerPointHelpers.GetShapeTagValue(shape, valueTag)));
                    if (k == -1 || k >= destList.Count)
                    {
                        return;
                    }
                    newColor = destList[k];
                }
                else if (colorType == ColorChoice.ColorKind.Color_Rand)
                {
                    if (ColorCheck == 0)
                    {
                        newColor = ColorMatcher.ResolvePowerPointColor(shape.Fill.ForeColor, similar);
                    }
                    else if (ColorCheck == 1)
                    {
                        newColor = ColorMatcher.ResolvePowerPointColor(shape.Line.ForeColor, similar);
                    }
                    else
                    {
                        newColor = ColorMatcher.ResolveOfficeColor(shape.TextFrame2.TextRange.Font.Fill.ForeColor, similar);
                    }
                }
                else
                {
                    return;
                }
                // Only visible fills and lines are recoloured, so hidden parts stay hidden.
                if (ColorCheck == 0)
                {
                    if (shape.Fill.Visible == MsoTriState.msoTrue)
                    {
                        shape.Fill.ForeColor.RGB = newColor;
                    }
                }
                else if (ColorCheck == 1)
                {
                    if (shape.Line.Visible == MsoTriState.msoTrue)
                    {
                        shape.Line.ForeColor.RGB = newColor;
                    }
                }
                else
                {
                    shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = newColor;
                }
            }
            catch (SystemException)
            {
                // A tag that does not parse, or a shape that refuses the colour, leaves the
                // channel as it was.
            }
        }
    }
}
