/*
 * Builds morph animations between PowerPoint shapes and works out the per-step changes those
 * animations interpolate by. RandomizeShapes either morphs through the selected shapes in order
 * or, for a single shape or with Control held, pairs each shape with a pasted copy whose colour or
 * text and position are randomly changed, then morphs each neighbouring pair through
 * AnimateShapeMorph. The two fill-blend methods fill a caller's colorSteps list with start rows,
 * each followed by its step row, and write texture and transparency steps through ref parameters.
 * The sample builders each return one list of per-step deltas. The deltas computed here divide a
 * difference by steps, so steps must be nonzero.
 */
#pragma warning disable
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Drawing;
using PowerPointTools2;
using SlideAnimation2;
namespace SlideAnimation2
{
    partial class ShapeAnimator
    {
        /// <summary>
        /// Plays a chain of morphs. The list to animate is either the shapes ListShapes returns for
        /// range, or, when there is exactly one shape or Control is held, each shape followed by a
        /// randomly altered copy. Each neighbouring pair in that list is passed to
        /// AnimateShapeMorph with flag, steps and interval unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RandomizeShapes(Microsoft.Office.Interop.PowerPoint.ShapeRange range, bool flag = false, int steps = 3, float interval = 0.1f)
        {
            // ListShapes decides which shapes the range yields and in what order, and that order
            // becomes the morph order when no copies are made.
            List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(range);
            // In the copy branch this alternates original and copy, so two selected shapes give
            // four entries and three morphs.
            List<Microsoft.Office.Interop.PowerPoint.Shape> sequence = new List<Microsoft.Office.Interop.PowerPoint.Shape> { };
            // A single shape has nothing to morph into on its own, so it gets a copy to morph
            // into. Holding Control forces the same copying for a selection of several shapes.
            if (shapes.Count == 1 || PowerPointTools2.PowerPointHelpers.IsControlPressed())
            {
                // One generator serves the whole loop, so every copy made in one call draws from a
                // single sequence. The seed is the hash code of a newly created provider object,
                // not bytes read from that object.
                System.Random random = new System.Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                {
                    // The original is added before its copy so that the morph runs from the shape
                    // into its altered copy.
                    sequence.Add(shape);

                    // Only the copy is restyled and moved below. The original is only read, for
                    // its Left, when direction is 0 or 1.
                    Microsoft.Office.Interop.PowerPoint.Shape copy = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, false, true, true);

                    // Shapes that IsTransparentTextShape accepts change their text. Other shapes
                    // change their fill, or their line if no fill is visible. A shape with neither
                    // keeps its colours and only moves.
                    if (ShapeArrangement.ShapeArranger.GetInstance().IsTransparentTextShape(shape))
                    {
                        // Next(10) gives 0 to 9. The five even values grow the font by 5 points
                        // and the five odd ones shrink it by 5, so both directions are equally
                        // likely. A 12-point font becomes 17 or 7.
                        copy.TextFrame2.TextRange.Font.Size += ((random.Next(10) % 2 == 0) ? 1 : -1) * 5;
                        // The copy's text becomes half a unit more transparent, capped at 1 below.
                        // 0.3 becomes 0.8, while 0.7 would reach 1.2 and is clamped to fully
                        // transparent.
                        float transparency = copy.TextFrame2.TextRange.Font.Fill.Transparency + 0.5f;
                        if (transparency > 1f)
                        {
                            transparency = 1f;
                        }
                        copy.TextFrame2.TextRange.Font.Fill.Transparency = transparency;
                    }
                    else
                    {
                        if (copy.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            // The fill colour is resolved to RGB, read from its BGR hex form into
                            // a Color and wrapped in an HslColor, so the hue can be changed on its
                            // own.
                            Conversion.ColorMatcher.HslColor fillHsl = new Conversion.ColorMatcher.HslColor(Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveColorRgb(copy.Fill.ForeColor)));
                            // Next(200) gives 0 to 199, so the hue moves forward by 20 to 219 and
                            // the shift is never zero.
                            fillHsl.SetHue(fillHsl.GetHue() + random.Next(200) + 20);
                            copy.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(fillHsl.Color);
                            // Transparency is set outright to half, not added, whatever the
                            // original fill's transparency was.
                            copy.Fill.Transparency = 0.5f;
                        }
                        else if (copy.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            // This is reached only when the copy has no visible fill. The line
                            // colour gets the same 20 to 219 hue shift and the same half
                            // transparency.
                            Conversion.ColorMatcher.HslColor lineHsl = new Conversion.ColorMatcher.HslColor(Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveColorRgb(copy.Line.ForeColor)));
                            lineHsl.SetHue(lineHsl.GetHue() + random.Next(200) + 20);
                            copy.Line.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(lineHsl.Color);
                            copy.Line.Transparency = 0.5f;
                        }
                    }

                    // Next(6) gives 0 to 5, and the chain below maps them as follows: 0 and 1
                    // widen the copy and shift it right, 2 moves it down, 3 left, 4 up and 5
                    // right. Widening is therefore twice as likely as any single move.
                    int direction = random.Next(6);
                    if (direction <= 1)
                    {
                        // Widening by 300 and then setting Left from the original's Left leaves
                        // the copy 300 points right of the original with a box 300 points wider.
                        // The assignment does not depend on where PasteShapeCopy placed the copy.
                        copy.Width += 300;
                        copy.Left = shape.Left + 300;
                    }
                    else if (direction <= 2)
                    {
                        // Slide coordinates grow downward and to the right, so a positive Top
                        // change moves the copy down and a negative Left change moves it left.
                        copy.Top += 300;
                    }
                    else if (direction <= 3)
                    {
                        copy.Left += -300;
                    }
                    else if (direction <= 4)
                    {
                        copy.Top += -300;
                    }
                    else
                    {
                        copy.Left += 300;
                    }

                    // The copy directly follows its original, so the chain goes from each shape to
                    // its own copy and then on to the next original.
                    sequence.Add(copy);
                }
            }
            else
            {
                // Without copying, the shapes morph straight into one another in list order. A
                // list of one shape never reaches this branch, because a count of 1 takes the
                // branch above.
                sequence = shapes;
            }

            // An empty shape list leaves sequence empty in either branch, so this read throws
            // ArgumentOutOfRangeException.
            Microsoft.Office.Interop.PowerPoint.Shape previous = sequence[0];
            for (int index = 1; index < sequence.Count; index++)
            {
                // A failing morph is swallowed and previous is not advanced, so the next pair
                // starts from the last shape that did animate. With A, B and C and a failure on A
                // to B, the next call is A to C.
                try
                {
                    AnimateShapeMorph(previous, sequence[index], flag, steps, interval);
                    previous = sequence[index];
                }
                catch { }
            }
        }

        /// <summary>
        /// Fills colorSteps and the ref step values for morphing one interop fill into another over
        /// steps steps. Colour rows come in pairs: a start row with R, G and B (0 to 255),
        /// transparency and, for gradients, a stop position, then a step row of the colour step
        /// list with a transparency step and, for gradients, a position step appended.
        /// Picture-to-picture writes texture scale, offset and transparency steps instead. When
        /// neither fill is visible, or the types match no branch, nothing is written and the ref
        /// values keep what the caller passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ComputeFillBlend(Microsoft.Office.Interop.PowerPoint.FillFormat source, Microsoft.Office.Interop.PowerPoint.FillFormat target, int steps, ref float transparencyStep, ref List<List<float>> colorSteps, ref float scaleXStep, ref float scaleYStep, ref float offsetXStep, ref float offsetYStep)
        {
            if (source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && target.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                // A solid source has one colour, so it is paired with the target's single colour
                // or with each target stop in turn.
                if (source.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                {
                    System.Drawing.Color endColor;
                    System.Drawing.Color startColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveColorRgb(source.ForeColor));
                    if (target.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        // Solid to solid writes one four-value start row and one step row. The
                        // colour steps come first and the transparency step is appended last,
                        // matching the start row's field order.
                        colorSteps.Add(new List<float> { startColor.R, startColor.G, startColor.B, source.Transparency });
                        endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveColorRgb(target.ForeColor));
                        float stepTransparency = CalculateSingleStep(source.Transparency, target.Transparency, steps);
                        List<float> colorStep = CalculateStepBetweenDrawingColors(startColor, endColor, steps);
                        colorStep.Add(stepTransparency);
                        colorSteps.Add(colorStep);
                    }
                    else if (target.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                    {
                        // One pair of rows per target stop, each starting from the same solid
                        // colour and transparency but at that stop's position. The appended 0 is
                        // the position step, because the start row already sits at the stop's
                        // final position. Two target stops give four rows.
                        foreach (Microsoft.Office.Core.GradientStop stop in target.GradientStops)
                        {
                            endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(stop.Color));
                            float stopTransparency = CalculateSingleStep(source.Transparency, stop.Transparency, steps);
                            List<float> stopStep = CalculateStepBetweenDrawingColors(startColor, endColor, steps);
                            stopStep.Add(stopTransparency);
                            stopStep.Add(0);
                            // The start row is added before the step row, although the step was
                            // computed first, so each start row sits directly before its step row.
                            colorSteps.Add(new List<float> { startColor.R, startColor.G, startColor.B, source.Transparency, stop.Position });
                            colorSteps.Add(stopStep);
                        }
                    }
                }
                else if (source.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                {
                    if (target.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        // Each source stop gets its own pair of rows and is driven toward the one
                        // target colour, so a three-stop gradient gives six rows. The appended 0
                        // keeps each stop's position fixed.
                        foreach (Microsoft.Office.Core.GradientStop stop in source.GradientStops)
                        {
                            System.Drawing.Color endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(stop.Color));
                            colorSteps.Add(new List<float> { endColor.R, endColor.G, endColor.B, stop.Transparency, stop.Position });

                            // The start row holds the stop's own colour, and the transparency step
                            // runs from the stop toward the target fill's transparency.
                            List<float> colorStep = CalculateStepBetweenMixedColors(stop.Color, target.ForeColor, steps);
                            float stepTransparency = CalculateSingleStep(stop.Transparency, target.Transparency, steps);
                            colorStep.Add(stepTransparency);
                            colorStep.Add(0);
                            colorSteps.Add(colorStep);
                        }
                    }
                    else if (target.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                    {
                        // Gradient stops are indexed from 1. (index - 1) % Count + 1 equals index
                        // while the target has at least as many stops; with fewer target stops it
                        // wraps back to 1.
                        for (int index = 1; index <= source.GradientStops.Count; index++)
                        {
                            System.Drawing.Color endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(source.GradientStops[index].Color));
                            // The start row takes every field from the source stop, including its
                            // position, because in this case positions move as well.
                            colorSteps.Add(new List<float> { endColor.R, endColor.G, endColor.B, source.GradientStops[index].Transparency, source.GradientStops[index].Position });

                            // With three source stops and two target stops, source stops 1, 2 and
                            // 3 pair with target stops 1, 2 and 1. Target stops beyond the source
                            // count are never read.
                            List<float> gradientStep = CalculateStepBetweenCoreColors(source.GradientStops[index].Color, target.GradientStops[(index - 1) % target.GradientStops.Count + 1].Color, steps);

                            // The arguments run source then target, so the transparency and
                            // position deltas point toward the target value, the same way as the
                            // colour delta.
                            float transparencyDelta = CalculateSingleStep(source.GradientStops[index].Transparency, target.GradientStops[(index - 1) % target.GradientStops.Count + 1].Transparency, steps);
                            float positionDelta = CalculateSingleStep(source.GradientStops[index].Position, target.GradientStops[(index - 1) % target.GradientStops.Count + 1].Position, steps);
                            gradientStep.Add(transparencyDelta);
                            gradientStep.Add(positionDelta);
                            colorSteps.Add(gradientStep);
                        }
                    }
                }
                else if (source.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture && target.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                {
                    // Each texture step is a plain difference over steps: a horizontal scale going
                    // from 1.0 to 1.5 over 5 steps gives 0.1 per step. These are float divisions,
                    // so steps of 0 gives infinity or NaN.
                    scaleXStep = (float)(target.TextureHorizontalScale - source.TextureHorizontalScale) / steps;
                    scaleYStep = (float)(target.TextureVerticalScale - source.TextureVerticalScale) / steps;
                    offsetXStep = (float)(target.TextureOffsetX - source.TextureOffsetX) / steps;
                    offsetYStep = (float)(target.TextureOffsetY - source.TextureOffsetY) / steps;
                    // Picture fills add no colour rows. Their change is carried only by the four
                    // texture values and this transparency step.
                    transparencyStep = CalculateSingleStep(source.Transparency, target.Transparency, steps);

                }

            }
            else if (source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue || target.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                // Exactly one fill is visible here, and its colours are used. The source's
                // visibility decides the direction: a visible source fades out toward transparency
                // 1, and a visible target fades in from 1.
                Microsoft.Office.Interop.PowerPoint.FillFormat visibleFill = (source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) ? source : target;
                if (visibleFill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                {
                    System.Drawing.Color fillColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveColorRgb(visibleFill.ForeColor));
                    // The start transparency is the fill's own when the source is the visible
                    // side. It is 1, fully transparent, when only the target shows, so a fade-in
                    // starts invisible.
                    colorSteps.Add(new List<float> { fillColor.R, fillColor.G, fillColor.B, source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? visibleFill.Transparency : 1 });
                    // The colour steps are 0 because the colour stays fixed while only
                    // transparency moves toward 1 or away from 1.
                    colorSteps.Add(new List<float> { 0, 0, 0, source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? CalculateSingleStep(visibleFill.Transparency, 1, steps) : CalculateSingleStep(1, visibleFill.Transparency, steps) });
                }
                else if (visibleFill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                {
                    for (int index = 1; index <= visibleFill.GradientStops.Count; index++)
                    {
                        System.Drawing.Color fillColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(visibleFill.GradientStops[index].Color));
                        // Each stop's start row uses that stop's own transparency.
                        colorSteps.Add(new List<float> { fillColor.R, fillColor.G, fillColor.B, source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? visibleFill.GradientStops[index].Transparency : 1, visibleFill.GradientStops[index].Position });
                        // The transparency step in this row is computed from the whole fill's
                        // Transparency, not from the stop's.
                        colorSteps.Add(new List<float> { 0, 0, 0, source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? CalculateSingleStep(visibleFill.Transparency, 1, steps) : CalculateSingleStep(1, visibleFill.Transparency, steps), 0 });
                    }
                }
                else
                {
                    // Other visible fill types get no colour rows. Only transparencyStep fades
                    // them out from the source's transparency or in toward the target's.
                    transparencyStep = (source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) ? CalculateSingleStep(source.Transparency, 1, steps) : CalculateSingleStep(1, target.Transparency, steps);
                }
            }
        }
        /// <summary>
        /// Does what ComputeFillBlend does, but for Office core FillFormat objects, with the same
        /// row layout and the same ref outputs, so callers can read either result the same way.
        /// Colours are resolved through ResolveCoreColorRgb throughout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ComputeFillBlendCore(Microsoft.Office.Core.FillFormat source, Microsoft.Office.Core.FillFormat target, int steps, ref float transparencyStep, ref List<List<float>> colorSteps, ref float scaleXStep, ref float scaleYStep, ref float offsetXStep, ref float offsetYStep)
        {
            if (source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && target.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                if (source.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                {
                    System.Drawing.Color endColor;
                    System.Drawing.Color startColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(source.ForeColor));
                    if (target.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        colorSteps.Add(new List<float> { startColor.R, startColor.G, startColor.B, source.Transparency });
                        endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(target.ForeColor));
                        float stepTransparency = CalculateSingleStep(source.Transparency, target.Transparency, steps);
                        List<float> colorStep = CalculateStepBetweenDrawingColors(startColor, endColor, steps);
                        colorStep.Add(stepTransparency);
                        colorSteps.Add(colorStep);
                    }
                    else if (target.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                    {
                        foreach (Microsoft.Office.Core.GradientStop stop in target.GradientStops)
                        {
                            endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(stop.Color));
                            float stopTransparency = CalculateSingleStep(source.Transparency, stop.Transparency, steps);
                            List<float> stopStep = CalculateStepBetweenDrawingColors(startColor, endColor, steps);
                            stopStep.Add(stopTransparency);
                            stopStep.Add(0);
                            colorSteps.Add(new List<float> { startColor.R, startColor.G, startColor.B, source.Transparency, stop.Position });
                            colorSteps.Add(stopStep);
                        }
                    }
                }
                else if (source.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                {
                    if (target.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        foreach (Microsoft.Office.Core.GradientStop stop in source.GradientStops)
                        {
                            System.Drawing.Color endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(stop.Color));
                            colorSteps.Add(new List<float> { endColor.R, endColor.G, endColor.B, stop.Transparency, stop.Position });

                            // Both colours here are core ColorFormat values, so the core-to-core
                            // step helper is used where the interop version needs the mixed one.
                            List<float> colorStep = CalculateStepBetweenCoreColors(stop.Color, target.ForeColor, steps);
                            float stepTransparency = CalculateSingleStep(stop.Transparency, target.Transparency, steps);
                            colorStep.Add(stepTransparency);
                            colorStep.Add(0);
                            colorSteps.Add(colorStep);
                        }
                    }
                    else if (target.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                    {
                        for (int index = 1; index <= source.GradientStops.Count; index++)
                        {
                            System.Drawing.Color endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(source.GradientStops[index].Color));
                            colorSteps.Add(new List<float> { endColor.R, endColor.G, endColor.B, source.GradientStops[index].Transparency, source.GradientStops[index].Position });

                            // Stops pair by (index - 1) % Count + 1, as in the interop version.
                            // Two source stops with three target stops use only target stops 1 and
                            // 2.
                            List<float> gradientStep = CalculateStepBetweenCoreColors(source.GradientStops[index].Color, target.GradientStops[(index - 1) % target.GradientStops.Count + 1].Color, steps);

                            // Source comes first and target second, so each delta points toward
                            // the target stop's value.
                            float transparencyDelta = CalculateSingleStep(source.GradientStops[index].Transparency, target.GradientStops[(index - 1) % target.GradientStops.Count + 1].Transparency, steps);
                            float positionDelta = CalculateSingleStep(source.GradientStops[index].Position, target.GradientStops[(index - 1) % target.GradientStops.Count + 1].Position, steps);
                            gradientStep.Add(transparencyDelta);
                            gradientStep.Add(positionDelta);
                            colorSteps.Add(gradientStep);
                        }
                    }
                }
                else if (source.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture && target.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                {
                    // These are the same per-step texture differences as in the interop version: a
                    // vertical offset going from 0 to 20 over 4 steps gives 5 per step.
                    scaleXStep = (float)(target.TextureHorizontalScale - source.TextureHorizontalScale) / steps;
                    scaleYStep = (float)(target.TextureVerticalScale - source.TextureVerticalScale) / steps;
                    offsetXStep = (float)(target.TextureOffsetX - source.TextureOffsetX) / steps;
                    offsetYStep = (float)(target.TextureOffsetY - source.TextureOffsetY) / steps;
                    transparencyStep = CalculateSingleStep(source.Transparency, target.Transparency, steps);
                }
            }
            else if (source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue || target.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                // Only one side is visible. The visible fill supplies the colours, and the
                // source's visibility picks fade-out or fade-in.
                Microsoft.Office.Core.FillFormat visibleFill = (source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) ? source : target;
                if (visibleFill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                {
                    System.Drawing.Color fillColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(visibleFill.ForeColor));
                    colorSteps.Add(new List<float> { fillColor.R, fillColor.G, fillColor.B, source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? visibleFill.Transparency : 1 });
                    colorSteps.Add(new List<float> { 0, 0, 0, source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? CalculateSingleStep(visibleFill.Transparency, 1, steps) : CalculateSingleStep(1, visibleFill.Transparency, steps) });
                }
                else if (visibleFill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                {
                    for (int index = 1; index <= visibleFill.GradientStops.Count; index++)
                    {
                        System.Drawing.Color fillColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(visibleFill.GradientStops[index].Color));
                        colorSteps.Add(new List<float> { fillColor.R, fillColor.G, fillColor.B, source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? visibleFill.GradientStops[index].Transparency : 1, visibleFill.GradientStops[index].Position });
                        // As in the interop version, each stop's transparency step comes from the
                        // fill's overall Transparency, while its start row uses the stop's own
                        // value.
                        colorSteps.Add(new List<float> { 0, 0, 0, source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? CalculateSingleStep(visibleFill.Transparency, 1, steps) : CalculateSingleStep(1, visibleFill.Transparency, steps), 0 });
                    }
                }
                else
                {
                    transparencyStep = (source.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) ? CalculateSingleStep(source.Transparency, 1, steps) : CalculateSingleStep(1, target.Transparency, steps);
                }
            }
        }

        /// <summary>
        /// Returns the per-step colour change between two core colours. Both visible blends start
        /// to end, only the start visible fades from startColor, and only the end visible fades
        /// into endColor. Only msoTrue counts as visible, so any other value on both sides yields
        /// three zeros, meaning no colour change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<float> BuildColorSamples(Microsoft.Office.Core.ColorFormat startColor, Microsoft.Office.Core.MsoTriState startVisible, Microsoft.Office.Core.ColorFormat endColor, Microsoft.Office.Core.MsoTriState endVisible, int steps)
        {
            if (startVisible == Microsoft.Office.Core.MsoTriState.msoTrue || endVisible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {

                if (startVisible == Microsoft.Office.Core.MsoTriState.msoTrue && endVisible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return CalculateStepBetweenCoreColors(startColor, endColor, steps);
                }
                else if (startVisible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // Passing false selects the fade-out direction from the start colour, the
                    // opposite of the end-only case below.
                    return CalculateFadeStepFromCoreColor(startColor, steps, false);
                }
                else
                {
                    // Only the end is visible here, so endColor is passed, with true
                    // selecting the fade-in direction.
                    return CalculateFadeStepFromCoreColor(endColor, steps, true);
                }
            }
            else
            {
                // With neither side visible, three zero deltas stand for red, green and blue
                // staying where they are.
                return new List<float> { 0, 0, 0 };
            }
        }
        /// <summary>
        /// Interop PowerPoint counterpart of BuildColorSamples, covering the same visibility cases.
        /// It uses ComputeColorStep for the blend and CalculateFadeStepFromPowerPointColor for the
        /// one-sided fades.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<float> BuildColorSamplesPpt(Microsoft.Office.Interop.PowerPoint.ColorFormat startColor, Microsoft.Office.Core.MsoTriState startVisible, Microsoft.Office.Interop.PowerPoint.ColorFormat endColor, Microsoft.Office.Core.MsoTriState endVisible, int steps)
        {
            if (startVisible == Microsoft.Office.Core.MsoTriState.msoTrue || endVisible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {

                if (startVisible == Microsoft.Office.Core.MsoTriState.msoTrue && endVisible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    // With both sides visible, the result is the plain RGB channel differences
                    // divided by steps.
                    return ComputeColorStep(startColor, endColor, steps);
                }
                else if (startVisible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return CalculateFadeStepFromPowerPointColor(startColor, steps, false);
                }
                else
                {
                    // Only the end is visible, so the fade works on endColor with true, mirroring
                    // the core version.
                    return CalculateFadeStepFromPowerPointColor(endColor, steps, true);
                }
            }
            else
            {
                return new List<float> { 0, 0, 0 };
            }
        }

        /// <summary>
        /// Makes the same choice as BuildColorSamples but is driven by plain bools, so a caller
        /// that already holds true or false can pass it directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<float> BuildColorSamplesByFlag(Microsoft.Office.Core.ColorFormat startColor, bool startVisible, Microsoft.Office.Core.ColorFormat endColor, bool endVisible, int steps)
        {
            if (startVisible || endVisible)
            {
                // The nested conditional reads as follows: both visible blends the colours,
                // otherwise a visible start fades out from startColor, otherwise the colour fades
                // into endColor.
                return startVisible && endVisible ? CalculateStepBetweenCoreColors(startColor, endColor, steps) : startVisible ? CalculateFadeStepFromCoreColor(startColor, steps, false) : CalculateFadeStepFromCoreColor(endColor, steps, true);
            }
            else
            {
                return new List<float> { 0, 0, 0 };
            }
        }
        /// <summary>
        /// Bool-driven form of BuildColorSamplesPpt, with the same three cases and the same zero
        /// list when neither side is visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<float> BuildColorSamplesPptByFlag(Microsoft.Office.Interop.PowerPoint.ColorFormat startColor, bool startVisible, Microsoft.Office.Interop.PowerPoint.ColorFormat endColor, bool endVisible, int steps)
        {
            if (startVisible || endVisible)
            {
                return startVisible && endVisible ? ComputeColorStep(startColor, endColor, steps) : startVisible ? CalculateFadeStepFromPowerPointColor(startColor, steps, false) : CalculateFadeStepFromPowerPointColor(endColor, steps, true);
            }
            else
            {
                return new List<float> { 0, 0, 0 };
            }
        }

        /// <summary>
        /// Returns two values, the per-step change and the starting value, for a scale that runs
        /// over steps steps. A side that is not visible counts as scale 1: a shape that appears
        /// scales from 1 to end, and one that disappears goes from start to 1. With neither side
        /// visible the list is empty, so callers must check Count before reading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<float> BuildScaleSamples(float start, bool startVisible, float end, bool endVisible, int steps)
        {
            if (endVisible || startVisible)
            {
                // Examples with steps 4: both visible, 0.5 to 1.5 gives [0.25, 0.5]; only the end
                // visible at 2 gives [0.25, 1]; only the start visible at 0.6 gives [0.1, 0.6].
                return startVisible && endVisible ? (new List<float> { (float)(end - start) / steps, start }) : (endVisible ? (new List<float> { (float)(end - 1) / steps, 1 }) : (new List<float> { (float)(1 - start) / steps, start }));
            }
            else
            {
                return new List<float> { };
            }
        }
        /// <summary>
        /// Tri-state form of BuildScaleSamples. Only msoTrue counts as visible, and the same three
        /// cases and the same empty list apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<float> BuildScaleSamplesTri(float start, Microsoft.Office.Core.MsoTriState startVisible, float end, Microsoft.Office.Core.MsoTriState endVisible, int steps)
        {
            if (endVisible == Microsoft.Office.Core.MsoTriState.msoTrue || startVisible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                // With only the end visible at 0.2 and steps 4, the result is [-0.2, 1], a shrink
                // starting from scale 1.
                return startVisible == Microsoft.Office.Core.MsoTriState.msoTrue && endVisible == Microsoft.Office.Core.MsoTriState.msoTrue ? (new List<float> { (float)(end - start) / steps, start }) : (endVisible == Microsoft.Office.Core.MsoTriState.msoTrue ? (new List<float> { (float)(end - 1) / steps, 1 }) : (new List<float> { (float)(1 - start) / steps, start }));
            }
            else
            {
                return new List<float> { };
            }
        }
        /// <summary>
        /// Returns the per-step change of red, green and blue from start to end as three floats,
        /// each being that channel's difference divided by steps. No transparency value is
        /// included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<float> ComputeColorStep(Microsoft.Office.Interop.PowerPoint.ColorFormat start, Microsoft.Office.Interop.PowerPoint.ColorFormat end, int steps)
        {
            // Both colours are resolved to RGB and read from their BGR hex form, so R, G and B
            // here are the 0 to 255 channel values.
            System.Drawing.Color startColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveColorRgb(start));
            System.Drawing.Color endColor = Conversion.ColorMatcher.FromBgrHex(PowerPointTools2.PowerPointHelpers.ResolveColorRgb(end));
            // Float division keeps fractional steps: red going from 100 to 203 over 4 steps gives
            // 25.75 per step, and a falling channel gives a negative step. With steps of 0 the
            // result is infinity or NaN.
            float redStep = (float)(endColor.R - startColor.R) / (float)steps;
            float greenStep = (float)(endColor.G - startColor.G) / (float)steps;
            float blueStep = (float)(endColor.B - startColor.B) / (float)steps;
            return new List<float> { redStep, greenStep, blueStep };
        }

    }
}
