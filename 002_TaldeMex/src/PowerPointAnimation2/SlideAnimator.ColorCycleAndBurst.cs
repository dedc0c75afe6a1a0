/*
 * Two slide effects are built here from the PowerPoint timeline API. ApplyColorCycleAnimation
 * gives a shape a repeating motion path, stacks three copies behind it (two tinted, one not), and
 * gives each copy pulsing height, width and opacity keyframes. It then groups the four effects and
 * writes shape and slide tags that record the colors and the role of each shape. The burst methods
 * turn a selection into a shape list and hand each shape to AddParticleBurst. AddParticleBurst
 * places small oval dots at points sampled from the shape and animates them shrinking and fading
 * out, one dot after another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointAnimation2
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Builds the effect on the original shape first, so that effect is index 0 in the list.
        /// The three copy effects follow at indices 1 to 3, which the duration block after grouping
        /// relies on. repeatCount is shared by every effect created here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyColorCycleAnimation(PowerPoint.Slide slide, PowerPoint.Shape shape, int repeatCount = 9999)
        {
            // Adds a built-in path effect to the original, then swaps its first behavior's motion
            // path for the stored path string. It is switched to run with the previous effect, so
            // the animation starts without a click.
            PowerPoint.Effect effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectPathRight, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
            effect.Behaviors[1].MotionEffect.Path = Resources3.StringTable.GetString2(71022);
            effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            effect.Timing.RepeatCount = repeatCount;
            effect.Timing.Duration = 0.5f;
            // effects and groupShapes grow in step inside the loop: entry k of effects belongs to
            // entry k of groupShapes, and entry 0 of each is the original.
            List<PowerPoint.Effect> effects = new List<PowerPoint.Effect>
            {
                effect
            };
            List<PowerPoint.Shape> groupShapes = new List<PowerPoint.Shape>
            {
                shape
            };
            int i = 0;
            // Only two tint entries exist. Every ElementAt(i) below is reached only when i < 2,
            // which keeps the index inside the dictionary.
            Dictionary<Color, string> tintColors = new Dictionary<Color, string>();
            tintColors.Add(Color.FromArgb(251, 43, 82), Resources3.StringTable.GetString2(71158));
            tintColors.Add(Color.FromArgb(36, 244, 237), Resources3.StringTable.GetString2(71296));
            // Three passes: i = 0 and i = 1 make tinted copies, and i = 2 makes a plain copy with
            // no recoloring.
            while (i < 3)
            {
                PowerPoint.Shape copy = null;
                // Pictures cannot be recolored through fill, so their first two copies come from
                // the image-tinting helper. Every other case, including the third picture copy, is
                // a pasted duplicate sized, rotated and centered to match the original.
                if (shape.Type != MsoShapeType.msoPicture || i >= 2)
                {
                    copy = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, false, true, true);
                    copy.Width = shape.Width;
                    copy.Rotation = shape.Rotation;
                    copy.Height = shape.Height;
                    ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(copy, shape);
                    if (i < 2)
                    {
                        // Records on the pasted copy the value ToBgrHex returns for this pass's
                        // tint color, as text.
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(copy, Resources3.StringTable.GetString2(62098), Conversion.ColorMatcher.ToBgrHex(tintColors.ElementAt(i).Key).ToString());
                    }
                }
                else
                {
                    copy = ImageProcessing.ImageEffects.AddTintedPictureToSlide(slide, shape, tintColors.ElementAt(i).Key);
                }

                // Each copy gets its own custom effect with three property behaviors: height,
                // width and opacity. All of them run over 0.5 s.
                PowerPoint.Effect copyEffect = slide.TimeLine.MainSequence.AddEffect(copy, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                PowerPoint.AnimationBehavior animationBehavior = copyEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                animationBehavior.Timing.Duration = 0.5f;
                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;

                // Height keyframes at 0, 0.1, 0.3, 0.65 and 1 of the behavior's time. The first
                // and last use the same stored value, so the height ends where it began on each
                // repeat.
                PowerPoint.AnimationPoint animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0f;
                animationPoint.Value = Resources3.StringTable.GetString2(56258);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0.1f;
                animationPoint.Value = Resources3.StringTable.GetString2(56274);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0.3f;
                animationPoint.Value = Resources3.StringTable.GetString2(57276);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0.65f;
                animationPoint.Value = Resources3.StringTable.GetString2(56322);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 1f;
                animationPoint.Value = Resources3.StringTable.GetString2(56258);
                animationBehavior = copyEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                animationBehavior.Timing.Duration = 0.5f;
                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;

                // Width follows the same five time stops as height, again starting and ending on
                // one stored value.
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0f;
                animationPoint.Value = Resources3.StringTable.GetString2(56170);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0.1f;
                animationPoint.Value = Resources3.StringTable.GetString2(56186);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0.3f;
                animationPoint.Value = Resources3.StringTable.GetString2(57252);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0.65f;
                animationPoint.Value = Resources3.StringTable.GetString2(56234);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 1f;
                animationPoint.Value = Resources3.StringTable.GetString2(56170);
                animationBehavior = copyEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                animationBehavior.Timing.Duration = 0.5f;
                animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;

                // Opacity goes between two stored values, from time 0 to time 1.
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 0f;
                animationPoint.Value = Resources3.StringTable.GetString2(57762);
                animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                animationPoint.Time = 1f;
                animationPoint.Value = Resources3.StringTable.GetString2(57768);
                // Recoloring only applies to the two tinted passes. The third copy keeps the
                // original's colors.
                if (i < 2)
                {
                    // For a group, members are walked by 1-based COM index using the original's
                    // member count, through dynamic indexers. A member's fill is replaced with a
                    // solid tint only where the matching original member had a visible fill. Line
                    // and text color are tinted wherever the copy member's own line or text is
                    // present.
                    if (shape.Type == MsoShapeType.msoGroup)
                    {
                        for (int j = 1; j <= shape.GroupItems.Count; j++)
                        {
                            PowerPoint.Shape member = ((dynamic)copy.GroupItems)[j];
                            if (((dynamic)shape.GroupItems)[j].Fill.Visible == MsoTriState.msoTrue)
                            {
                                member.Fill.Solid();
                                member.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(tintColors.ElementAt(i).Key);
                            }
                            if (member.Line.Visible == MsoTriState.msoTrue)
                            {
                                member.Line.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(tintColors.ElementAt(i).Key);
                            }
                            if (member.HasTextFrame == MsoTriState.msoTrue && member.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                member.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(tintColors.ElementAt(i).Key);
                            }
                        }
                    }
                    // Recolors the copy itself the same way. Any COM error here is swallowed, so
                    // the loop still adds the copy's timing and z-order.
                    try
                    {
                        if (copy.Fill.Visible == MsoTriState.msoTrue)
                        {
                            copy.Fill.Solid();
                            copy.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(tintColors.ElementAt(i).Key);
                        }
                        if (copy.Line.Visible == MsoTriState.msoTrue)
                        {
                            copy.Line.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(tintColors.ElementAt(i).Key);
                        }
                        if (copy.HasTextFrame == MsoTriState.msoTrue && copy.TextFrame2.HasText == MsoTriState.msoTrue)
                        {
                            copy.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(tintColors.ElementAt(i).Key);
                        }
                    }
                    catch
                    {
                    }
                }
                copyEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                copyEffect.Timing.RepeatCount = repeatCount;
                copyEffect.Timing.Duration = 0.5f;
                // Staggers the copies after the original: i = 0, 1, 2 gives delays of 0, 0.05 and
                // 0.10 s.
                copyEffect.Timing.TriggerDelayTime = i * 0.05f;
                groupShapes.Add(copy);
                effects.Add(copyEffect);
                // Asks for the position one below the original's index, placing each copy beneath
                // the original in the stacking order.
                ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(copy, PowerPointTools2.PowerPointHelpers.FindShapeIndex(shape) - 1);
                i++;
            }
            // Passes all four effects and the repeat count to the grouping helper.
            SlideAnimation2.ShapeAnimator.GetInstance().GroupConsecutiveEffects(effects, repeatCount);
            try
            {
                // These durations are written after grouping, so they are the last values set: 0.5
                // s for the original's path and 1.25 s for each copy. Any failure, such as fewer
                // than four effects, is ignored.
                effects[0].Timing.Duration = 0.5f;
                effects[1].Timing.Duration = 1.25f;
                effects[2].Timing.Duration = 1.25f;
                effects[3].Timing.Duration = 1.25f;
            }
            catch
            {
            }
            // All tagging and color registration share one catch that discards errors. A failure
            // partway through leaves the tags written before it in place.
            try
            {

                PowerPointTools2.PowerPointHelpers.SetShapeTag(shape, Resources3.StringTable.GetString2(70942), Resources3.StringTable.GetString2(57888));
                PowerPoint.ShapeRange shapeRange = PowerPointTools2.PowerPointHelpers.ToShapeRange(groupShapes);
                // One tick-count string is written to every shape in this call, giving the
                // original and its copies a common value.
                string val = System.DateTime.Now.Ticks.ToString();
                foreach (PowerPoint.Shape taggedShape in shapeRange)
                {
                    // The original is identified by reference and tagged separately above. Only
                    // the copies get this tag here.
                    if (taggedShape != shape)
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(70964), Resources3.StringTable.GetString2(57888));
                    }
                    // Non-group shapes with non-empty text get the text set of tags and have their
                    // text color registered. Groups and shapes without text get the other set.
                    if (taggedShape.Type != MsoShapeType.msoGroup && taggedShape.HasTextFrame == MsoTriState.msoTrue && taggedShape.TextFrame2.HasText == MsoTriState.msoTrue && !(taggedShape.TextFrame2.TextRange.Text == string.Empty))
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(57988), Resources3.StringTable.GetString2(70410));
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(58044), Resources3.StringTable.GetString2(70432));
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(58118), Resources3.StringTable.GetString2(71438));
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(71450), val);
                        // RegisterShapeId returns -1 when it yields no id. In that case the
                        // color-kind and id tags are not written.
                        int textColorId = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(taggedShape.TextFrame2.TextRange.Font.Fill.ForeColor), "");
                        if (textColorId != -1)
                        {
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(69600), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(69634), textColorId.ToString());
                        }
                    }
                    else
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(57988), Resources3.StringTable.GetString2(58020));
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(58044), Resources3.StringTable.GetString2(70476));
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(58118), Resources3.StringTable.GetString2(71466));
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(70518), val);
                    }
                    // Fill color is registered only for a visible solid fill. Gradient, picture or
                    // hidden fills get no fill-color tags.
                    if (taggedShape.Fill.Type == MsoFillType.msoFillSolid && taggedShape.Fill.Visible == MsoTriState.msoTrue)
                    {
                        int fillColorId = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointTools2.PowerPointHelpers.ResolveColorRgb(taggedShape.Fill.ForeColor), "");
                        if (fillColorId != -1)
                        {
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(69680), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(69714), fillColorId.ToString());
                        }
                    }
                    if (taggedShape.Line.Visible == MsoTriState.msoTrue)
                    {
                        int lineColorId = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, PowerPointTools2.PowerPointHelpers.ResolveColorRgb(taggedShape.Line.ForeColor), "");
                        if (lineColorId != -1)
                        {
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(69760), SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(taggedShape, Resources3.StringTable.GetString2(69794), lineColorId.ToString());
                        }
                    }
                }
                // Registers both tint colors with the slide, whether or not any shape ended up
                // using them.
                foreach (KeyValuePair<Color, string> keyValuePair in tintColors)
                {
                    SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(slide, Conversion.ColorMatcher.ToBgrHex(keyValuePair.Key), Resources3.StringTable.GetString2(71478));
                }
                PowerPointTools2.PowerPointHelpers.SetSlideTag(slide, Resources3.StringTable.GetString2(70534), Resources3.StringTable.GetString2(70562));
                // groupShapes[0] is the original. This adds the tag key given to the copies in the
                // loop, with its own value.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(groupShapes[0], Resources3.StringTable.GetString2(70964), Resources3.StringTable.GetString2(71008));
                SlideAnimation.SlideAnimator.GetInstance().TagShapes(shapeRange, "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves the range's parent as a slide and bursts every shape in it. Because of the `as`
        /// cast, slide is null when the parent is not a slide.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT BurstShapeRange(SlideAnimation.SlideAnimator.AnimationDirection direction, PowerPoint.ShapeRange shapeRange)
        {
            PowerPoint.Slide slide = shapeRange.Parent as PowerPoint.Slide;
            return BurstEachShape(direction, slide, ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapeRange));
        }

        /// <summary>
        /// Processes the shapes in list order and returns S_OK after the loop. Exceptions from
        /// AddParticleBurst are not caught here, so they reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT BurstEachShape(SlideAnimation.SlideAnimator.AnimationDirection direction, PowerPoint.Slide slide, List<PowerPoint.Shape> shapes)
        {
            foreach (PowerPoint.Shape shape in shapes)
            {
                AddParticleBurst(direction, slide, shape);
            }
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Asks for 7 sample points on the shape. With none returned, nothing is added to the
        /// slide.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddParticleBurst(SlideAnimation.SlideAnimator.AnimationDirection direction, PowerPoint.Slide slide, PowerPoint.Shape shape)
        {
            List<PointF> samplePoints = ShapeArrangement.ShapeArranger.GetInstance().SamplePathPoints(shape, 7);
            if (samplePoints.Count > 0)
            {
                // Slide size is read so dot positions can be written as fractions of slide width
                // and height, the unit the X and Y property animations use.
                SizeF sizeF = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                float delayStep = 0.01f;
                List<PowerPoint.Shape> dots = new List<PowerPoint.Shape>();
                // The held modifier keys pick how many times the dots are laid down: Ctrl adds 1,
                // Shift adds 2 and Alt adds 4. For example, Ctrl+Shift gives 3 passes and all
                // three give 7. With no modifier held there is one pass.
                int passes = 1;
                if (!(System.Windows.Forms.Control.ModifierKeys == Keys.None))
                {
                    passes = 0;
                    if ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        passes++;
                    }
                    if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        passes += 2;
                    }
                    if ((System.Windows.Forms.Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                    {
                        passes += 4;
                    }
                }
                // A modifier other than Ctrl, Shift or Alt leaves passes at 0. This clamps it back
                // to one pass.
                if (passes < 1)
                {
                    passes = 1;
                }
                while (passes-- > 0)
                {
                    // dotNumber restarts every pass, so the first dot of each pass keeps the
                    // on-click trigger and starts that pass's chain.
                    int dotNumber = 0;
                    foreach (PointF pointF in samplePoints)
                    {
                        int index = samplePoints.IndexOf(pointF);
                        PowerPoint.Shape dot = null;
                        if (index < dots.Count)
                        {
                            dot = dots[index];
                        }
                        else
                        {
                            // New dots are 15-point ovals created off the slide at (-20, -20).
                            // Their on-screen position comes from the X and Y animations below.
                            dot = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, -20f, -20f, 15f, 15f);
                        }
                        dot.Line.Visible = MsoTriState.msoFalse;
                        PowerPoint.Effect effect = slide.TimeLine.MainSequence.AddEffect(dot, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        PowerPoint.AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                        animationBehavior.Timing.Duration = 0.5f;
                        animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;

                        PowerPoint.AnimationPoint animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                        animationPoint.Time = 0f;
                        // InvariantCulture keeps a '.' decimal separator in the value string. A
                        // point at X = 480 on a 960-wide slide starts at "0.5". The end value is
                        // built from the same fraction with a stored format string.
                        animationPoint.Value = System.Convert.ToString(pointF.X / sizeF.Width, System.Globalization.CultureInfo.InvariantCulture);
                        animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                        animationPoint.Time = 1f;
                        animationPoint.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(58408), pointF.X / sizeF.Width);
                        animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                        animationBehavior.Timing.Duration = 0.5f;
                        animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;

                        animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                        animationPoint.Time = 0f;
                        animationPoint.Value = System.Convert.ToString(pointF.Y / sizeF.Height, System.Globalization.CultureInfo.InvariantCulture);
                        animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                        animationPoint.Time = 1f;
                        animationPoint.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources3.StringTable.GetString2(58408), pointF.Y / sizeF.Height);
                        // The dot scales from 100% to 0% while a fade filter with Reveal off runs
                        // over the same 0.5 s.
                        animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeScale, -1);
                        animationBehavior.Timing.Duration = 0.5f;
                        animationBehavior.ScaleEffect.FromX = 100f;
                        animationBehavior.ScaleEffect.FromY = 100f;
                        animationBehavior.ScaleEffect.ToX = 0f;
                        animationBehavior.ScaleEffect.ToY = 0f;
                        animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeFilter, -1);
                        animationBehavior.Timing.Duration = 0.5f;
                        animationBehavior.FilterEffect.Type = MsoAnimFilterEffectType.msoAnimFilterEffectTypeFade;
                        animationBehavior.FilterEffect.Reveal = MsoTriState.msoFalse;
                        // A 0.001 s set behavior delayed by 0.499 s ends exactly at 0.5 s and sets
                        // visibility to 0, so the dot is hidden when the other behaviors finish.
                        animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet, -1);
                        animationBehavior.Timing.Duration = 0.001f;
                        animationBehavior.Timing.TriggerDelayTime = 0.499f;
                        animationBehavior.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                        animationBehavior.SetEffect.To = 0;
                        // The check uses dotNumber before the increment, and the delay uses it
                        // after. The second dot gets 2 × 0.01 = 0.02 s, the third 0.03 s, and so
                        // on, each starting with the previous effect.
                        if (dotNumber++ > 0)
                        {
                            effect.Timing.TriggerDelayTime = dotNumber * delayStep;
                            effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the range's parent as a slide the same way as BurstShapeRange, but hands the
        /// shape list to ApplyShapeAnimations instead of BurstEachShape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT BurstSelectedShapes(SlideAnimation.SlideAnimator.AnimationDirection direction, PowerPoint.ShapeRange shapeRange)
        {
            PowerPoint.Slide slide = shapeRange.Parent as PowerPoint.Slide;
            return ApplyShapeAnimations(direction, slide, ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapeRange));
        }
    }
}
