/*
 * Builds PowerPoint animation sequences for a set of shapes through Office interop. It offers
 * three kinds: shapes that fly across the slide, shapes that move along straight or curved paths
 * from one hub shape and end with a zoom on that hub, and a fade-zoom that spreads out from the
 * shapes' shared centre. Each public method may first move or resize the caller's shapes, then
 * adds effects to the owning slide's main timeline sequence and returns S_OK. AnimateShapeRange
 * only converts a ShapeRange into a list for AnimateShapesAlongPath. Both fly modes set repeat
 * counts through the AnimationCopier singleton and then call CloseWorkingPresentation on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Linq;
using System.Drawing;
using Exception = System.Exception;
using System.Web.Util;
using System.Windows.Forms;

namespace PowerPointAnimation2
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Places the shapes edge to edge along one axis and centres the run on the slide along
        /// that axis. It then adds 3-second Fly effects. Mode 0 groups the shapes, pastes a copy of
        /// the group, and runs a paired enter and exit. Any other mode gives each shape its own Fly
        /// with staggered delays. Shapes are moved and resized in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT AnimateShapesFly(SlideAnimation.SlideAnimator.AnimationDirection direction, PowerPoint.ShapeRange shapes, string options = "")
        {
            // Mode stays 0 unless some entry has the matching key and an integer value. If several
            // entries match, the last one wins.
            int mode = 0;
            if (options != "")
            {
                // Options is a '|'-separated list of "key,value" pairs. An entry with fewer than
                // two comma parts is ignored, and an empty options string skips parsing
                // altogether.
                string[] entries = options.Split('|');
                if (entries.Length > 0)
                {
                    foreach (string entry in entries)
                    {
                        string[] parts = entry.Split(',');
                        if (parts.Length >= 2)
                        {
                            int value = 0;
                            // A value that fails to parse leaves mode unchanged, because mode is
                            // only assigned inside the if.
                            if (parts[0] == Resources3.StringTable.GetString2(70828) && int.TryParse(parts[1], out value))
                            {
                                mode = value;
                            }
                        }
                    }
                }
            }
            // Holds the most recently placed shape, so each later shape can be positioned against
            // it.
            PowerPoint.Shape previous = null;
            {
                SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                foreach (PowerPoint.Shape shape in shapes)
                {
                    if (previous == null)
                    {
                        previous = shape;
                        // The first shape keeps its position unless it lies wholly outside the
                        // slide on an axis. In that case it is centred on that axis only. Example:
                        // slide width 960, shape width 200 at Left -300; -300 + 200 < 0, so Left
                        // becomes 480 - 100 = 380.
                        if (previous.Left + previous.Width < 0 || previous.Left > slideSize.Width)
                        {
                            previous.Left = slideSize.Width / 2 - previous.Width / 2;
                        }
                        if (previous.Top + previous.Height < 0 || previous.Top > slideSize.Height)
                        {
                            previous.Top = slideSize.Height / 2 - previous.Height / 2;
                        }
                    }
                    else
                    {
                        // Directin_H and Directin_H1 chain shapes horizontally, and every other
                        // direction value stacks them vertically. Example: previous shape Left
                        // 100, Width 200, Top 50, Height 100, and next shape Height 40. The next
                        // shape gets Left 300 and Top 50 + 50 - 20 = 80, so the two vertical
                        // centres line up.
                        if (direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H || direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1)
                        {
                            shape.Left = previous.Left + previous.Width;
                            shape.Top = previous.Top + previous.Height / 2 - shape.Height / 2;
                        }
                        else
                        {
                            // This is the vertical case of the same chaining: the shape's top edge
                            // meets the previous shape's bottom edge, and the horizontal centres
                            // line up.
                            shape.Top = previous.Top + previous.Height;
                            shape.Left = previous.Left + previous.Width / 2 - shape.Width / 2;
                        }
                        previous = shape;
                    }
                }
                {
                    // Bounds of the whole run after chaining. These bounds drive the centring step
                    // below.
                    RectangleF bounds = Layout.GeometryHelper.GetShapeRangeBounds(shapes, 1f, 1f);
                    {
                        float offsetX;
                        // Only runs of two or more shapes are recentred, so a single shape keeps
                        // the position from the first pass. Only the chaining axis moves; the
                        // other axis stays anchored to the first shape.
                        if (shapes.Count > 1)
                        {
                            if (direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H || direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1)
                            {
                                // The tolerance avoids shifting by a negligible amount. Example:
                                // bounds Left 100, Width 400 put the centre at 300 on a 960-wide
                                // slide, so the offset is 180 and every shape moves 180 to the
                                // right.
                                if (!Layout.GeometryHelper.FloatApproxEqual(bounds.Left + bounds.Width / 2, slideSize.Width / 2, 1e-05f))
                                {
                                    offsetX = slideSize.Width / 2 - (bounds.Left + bounds.Width / 2);
                                    foreach (PowerPoint.Shape item in shapes)
                                    {
                                        item.Left += offsetX;
                                    }
                                }
                            }
                            else
                            {
                                if (!Layout.GeometryHelper.FloatApproxEqual(bounds.Top + bounds.Height / 2, slideSize.Height / 2, 1e-05f))
                                {
                                    float offsetY = slideSize.Height / 2 - (bounds.Top + bounds.Height / 2);
                                    foreach (PowerPoint.Shape item in shapes)
                                    {
                                        item.Top += offsetY;
                                    }
                                }
                            }
                        }
                        {
                            // Mode 0 treats the whole run as one object: a group flies in while a
                            // copy of it flies out at the same moment.
                            if (mode == 0)
                            {
                                {
                                    // ShapeRange indexing starts at 1, so shapes[1] is the sole
                                    // shape when there is only one. Grouping happens before the
                                    // copy is pasted, so the copy matches the grouped run.
                                    PowerPoint.Shape group = shapes.Count > 1 ? shapes.Group() : shapes[1];
                                    PowerPoint.Shape copy;
                                    {
                                        copy = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(group, true, true, true);
                                    }
                                    PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(group);
                                    // Both effects are added as on-click and then switched to
                                    // with-previous, so the pair starts together with whatever
                                    // precedes it in the sequence.
                                    PowerPoint.Effect enterEffect = slide.TimeLine.MainSequence.AddEffect(group, PowerPoint.MsoAnimEffect.msoAnimEffectFly, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                    PowerPoint.Effect exitEffect = slide.TimeLine.MainSequence.AddEffect(copy, PowerPoint.MsoAnimEffect.msoAnimEffectFly, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                    // Marking the copy's Fly as an exit makes it leave the slide
                                    // while the group enters.
                                    exitEffect.Exit = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    enterEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    exitEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    if (direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H || direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1)
                                    {
                                        // A group wider than the slide is shrunk to the slide
                                        // width, and both group and copy are pinned to the left
                                        // edge. This keeps the two the same size and at the same
                                        // position.
                                        if (group.Width > slideSize.Width)
                                        {
                                            group.Width = slideSize.Width;
                                            copy.Width = group.Width;
                                            group.Left = copy.Left = 0;
                                        }
                                        // Directin_H enters from the left and exits to the right,
                                        // and Directin_H1 mirrors both. The copy therefore leaves
                                        // on the side opposite to where the group arrives, so both
                                        // move the same way across the slide.
                                        enterEffect.EffectParameters.Direction = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? PowerPoint.MsoAnimDirection.msoAnimDirectionLeft : PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
                                        exitEffect.EffectParameters.Direction = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? PowerPoint.MsoAnimDirection.msoAnimDirectionRight : PowerPoint.MsoAnimDirection.msoAnimDirectionLeft;
                                    }
                                    else
                                    {
                                        if (group.Height > slideSize.Height)
                                        {
                                            group.Height = slideSize.Height;
                                            copy.Height = group.Height;
                                            group.Top = copy.Top = 0;
                                        }
                                        // Directin_V enters from the top and exits at the bottom.
                                        // Any other vertical value, Directin_V1 included, mirrors
                                        // both directions.
                                        enterEffect.EffectParameters.Direction = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? PowerPoint.MsoAnimDirection.msoAnimDirectionTop : PowerPoint.MsoAnimDirection.msoAnimDirectionBottom;
                                        exitEffect.EffectParameters.Direction = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? PowerPoint.MsoAnimDirection.msoAnimDirectionBottom : PowerPoint.MsoAnimDirection.msoAnimDirectionTop;
                                    }
                                    // Both effects use the same duration, so the arrival and the
                                    // departure finish together.
                                    enterEffect.Timing.Duration = exitEffect.Timing.Duration = 3F;
                                    // The value -1 is passed unchanged as the repeat count for
                                    // both effects. If either copy call throws, the exception is
                                    // swallowed and that effect keeps the repeat setting it was
                                    // created with.
                                    float repeatCount = -1;
                                    try
                                    {
                                        Animation2.AnimationCopier.GetInstance().CopyEffectAnimation(Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount, group, enterEffect, repeatCount);
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        Animation2.AnimationCopier.GetInstance().CopyEffectAnimation(Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount, copy, exitEffect, repeatCount);
                                    }
                                    catch
                                    {
                                    }
                                    // Runs after both copy attempts, including when both threw,
                                    // because their catch blocks swallow every exception.
                                    Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
                                }
                            }
                            else
                            {
                                // Non-zero mode gives each shape its own Fly on the slide that
                                // owns the range. The shapes keep their positions from the layout
                                // step.
                                PowerPoint.Slide parentSlide = shapes.Parent as PowerPoint.Slide;
                                // Clearing previous means the first shape in this loop keeps its
                                // on-click trigger and gets no delay. Every later shape is timed
                                // relative to it.
                                previous = null;
                                List<PowerPoint.Effect> effects = new List<PowerPoint.Effect>();
                                // Running sum of delays. Each later effect starts with the
                                // previous one, so its delay must include every delay before it,
                                // not just its own gap.
                                float totalDelay = 0;
                                foreach (PowerPoint.Shape current in shapes)
                                {
                                    if (direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H || direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1)
                                    {
                                        PowerPoint.Effect horizontalEffect = parentSlide.TimeLine.MainSequence.AddEffect(current, PowerPoint.MsoAnimEffect.msoAnimEffectFly, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                        horizontalEffect.EffectParameters.Direction = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? PowerPoint.MsoAnimDirection.msoAnimDirectionLeft : PowerPoint.MsoAnimDirection.msoAnimDirectionRight;
                                        horizontalEffect.Timing.Duration = 3F;
                                        // Rewrites the first two keyframes of the effect's second
                                        // behaviour (behaviour indexes start at 1) with two table
                                        // strings. Directin_H puts one string first and the other
                                        // second; Directin_H1 swaps them.
                                        horizontalEffect.Behaviors[2].PropertyEffect.Points[1].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H ? Resources3.StringTable.GetString2(70870) : Resources3.StringTable.GetString2(70846);
                                        horizontalEffect.Behaviors[2].PropertyEffect.Points[2].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_H1 ? Resources3.StringTable.GetString2(70870) : Resources3.StringTable.GetString2(70846);
                                        if (previous != null)
                                        {
                                            horizontalEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                            // Gap before this shape equals the share of the
                                            // 3-second flight given by previous width over slide
                                            // width plus previous width, plus 0.2 s. Example:
                                            // slide 960, previous width 240 gives 240 / 1200 × 3 +
                                            // 0.2 = 0.8 s. With a second 240-wide gap, the third
                                            // shape's delay becomes 1.6 s.
                                            float horizontalDelay = ((float)(previous.Width) / (slideSize.Width + previous.Width)) * horizontalEffect.Timing.Duration + 0.2f;
                                            horizontalEffect.Timing.TriggerDelayTime = totalDelay + horizontalDelay;
                                            totalDelay += horizontalDelay;
                                        }
                                        // Every effect is collected, including the first one, so
                                        // the grouping and repeat steps below cover all of them.
                                        effects.Add(horizontalEffect);
                                    }
                                    else
                                    {
                                        PowerPoint.Effect verticalEffect = parentSlide.TimeLine.MainSequence.AddEffect(current, PowerPoint.MsoAnimEffect.msoAnimEffectFly, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                        verticalEffect.EffectParameters.Direction = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? PowerPoint.MsoAnimDirection.msoAnimDirectionTop : PowerPoint.MsoAnimDirection.msoAnimDirectionBottom;
                                        verticalEffect.Timing.Duration = 3F;
                                        // Same keyframe rewrite as the horizontal case, but on the
                                        // third behaviour. Directin_V and Directin_V1 swap the two
                                        // strings.
                                        verticalEffect.Behaviors[3].PropertyEffect.Points[1].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V ? Resources3.StringTable.GetString2(70918) : Resources3.StringTable.GetString2(70894);
                                        verticalEffect.Behaviors[3].PropertyEffect.Points[2].Value = direction == SlideAnimation.SlideAnimator.AnimationDirection.Directin_V1 ? Resources3.StringTable.GetString2(70918) : Resources3.StringTable.GetString2(70894);
                                        if (previous != null)
                                        {
                                            verticalEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                            // Same timing rule as the horizontal case, using
                                            // heights. Example: slide height 540, previous height
                                            // 60 gives 60 / 600 × 3 + 0.2 = 0.5 s.
                                            float verticalDelay = ((float)(previous.Height) / (slideSize.Height + previous.Height)) * verticalEffect.Timing.Duration + 0.2f;
                                            verticalEffect.Timing.TriggerDelayTime = totalDelay + verticalDelay;
                                            totalDelay += verticalDelay;
                                        }
                                        effects.Add(verticalEffect);
                                    }
                                    previous = current;
                                }
                                // Grouping is skipped for a single effect. When it runs, its
                                // returned list replaces the collected one and is what receives
                                // the repeat count.
                                if (effects.Count > 1)
                                {
                                    effects = SlideAnimation2.ShapeAnimator.GetInstance().GroupConsecutiveEffects(effects, 1);
                                }
                                // Each effect gets the repeat count -1 on its own shape. A
                                // SystemException on one effect is swallowed, so the rest still
                                // run. Other exception types propagate and skip the close call.
                                foreach (PowerPoint.Effect addedEffect in effects)
                                {
                                    try
                                    {
                                        float repeat = -1;
                                        Animation2.AnimationCopier.GetInstance().CopyEffectAnimation(Animation2.AnimationCopier.AnimationProperty.AnimRepeatCount, addedEffect.Shape, addedEffect, repeat);
                                    }
                                    catch (SystemException)
                                    {
                                    }
                                }
                                Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
                            }
                            // Both modes report S_OK, since failures either propagate as
                            // exceptions or are swallowed above.
                            return SyvoMex.HRESULT.S_OK;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Takes the owning slide from the range's parent; the 'as' cast yields null if that parent
        /// is not a Slide. The shape order from ListShapes becomes the path order, and with no
        /// effect file or stream every shape gets the built-in effects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT AnimateShapeRange(SlideAnimation.SlideAnimator.AnimationDirection direction, PowerPoint.ShapeRange shapes)
        {
            PowerPoint.Slide slide = shapes.Parent as PowerPoint.Slide;
            return AnimateShapesAlongPath(direction, slide, ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapes), "", null);
        }
        /// <summary>
        /// Treats the final list element as the hub. Every other shape gets an effect with a motion
        /// path between a source centre (normally the hub) and its own centre. The hub gets a zoom,
        /// or an effect from the given stream or file. The direction chooses straight or curved
        /// paths and whether the point order is reversed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT AnimateShapesAlongPath(SlideAnimation.SlideAnimator.AnimationDirection direction, PowerPoint.Slide slide, List<PowerPoint.Shape> shapes, string effectFile = "", Stream effectStream = null)
        {
            // The list must not be empty, because indexing Count - 1 on an empty list throws.
            PowerPoint.Shape lastShape = shapes[shapes.Count - 1];
            // The four Point directions combine straight or curved paths with forward or reversed
            // point order. Any other direction value gives a curved, forward path.
            bool reverse = (direction == SlideAnimation.SlideAnimator.AnimationDirection.PointLineEnd || direction == SlideAnimation.SlideAnimator.AnimationDirection.PointCureEnd);
            bool straightLine = (direction == SlideAnimation.SlideAnimator.AnimationDirection.PointLineStart || direction == SlideAnimation.SlideAnimator.AnimationDirection.PointLineEnd);
            PowerPoint.Effect lastEffect = null;
            bool isFirst = true;
            // Start point for the next path. It is reset to the hub after each path, and it
            // becomes the current shape only when that shape yields no points.
            PowerPoint.Shape source = lastShape;
            foreach (PowerPoint.Shape shape in shapes)
            {
                // The hub is the last list element, so it is reached after all other shapes.
                if (shape == lastShape)
                {
                    PowerPoint.Effect effect = null;
                    // A stream takes precedence over a file name. The hub is looked up under group
                    // key (Sp_Normal, 0); the other shapes use (Sp_Normal, 1).
                    if (effectStream != null)
                    {
                        effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, shape, null);
                    }
                    else if (effectFile != "")
                    {
                        effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 0), 1, shape, null);
                    }
                    if (effect == null)
                    {
                        // Used when neither source is given or the lookup returns null.
                        effect = SlideAnimation2.ShapeAnimator.GetInstance().AddZoomEffectWithPoints(slide, lastShape, false);
                    }
                    if (effect != null)
                    {
                        lastEffect = effect;
                    }
                    // isFirst is still true here only if no path effect was added, for example
                    // with a one-shape list or when every shape produced no points. In that case
                    // the hub plays after the previous item; otherwise it waits for a click.
                    lastEffect.Timing.TriggerType = isFirst ? PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious : PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                    isFirst = false;
                }
                else
                {
                    string path = "";
                    List<PointF> points = new List<PointF>();
                    if (straightLine)
                    {
                        points = new List<PointF>() { Layout.GeometryHelper.GetShapeCenter(source), Layout.GeometryHelper.GetShapeCenter(shape) };
                    }
                    else
                    {
                        points = Layout.GeometryHelper.GetConnectorPoints(source, shape, 0f);
                    }
                    // With no points this shape gets no effect, and it becomes the starting point
                    // for the next shape's path.
                    if (points.Count == 0)
                    {
                        source = shape;
                    }
                    else
                    {
                        if (reverse)
                        {
                            points.Reverse();
                        }
                        // Straight directions build a polyline through the points and curved ones
                        // a Bezier path. Both builders receive the moving shape as well as the
                        // points.
                        path = straightLine ? SlideAnimation2.ShapeAnimator.GetInstance().BuildPolylinePath(points, shape) : SlideAnimation2.ShapeAnimator.GetInstance().BuildBezierPath(points, shape);
                        PowerPoint.Effect shapeEffect = null;
                        if (effectStream != null)
                        {
                            shapeEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 1), 1, shape, null);
                        }
                        else if (effectFile != "")
                        {
                            shapeEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<SlideAnimation.SlideAnimator.AnimationGroup, int>(SlideAnimation.SlideAnimator.AnimationGroup.Sp_Normal, 1), 1, shape, null);
                        }
                        if (shapeEffect == null)
                        {
                            // Default effect for a path shape, built from separate behaviours: a
                            // width pulse, a height pulse, a 0-to-100 scale and, for solid fills,
                            // a colour change. The motion path is added after this block.
                            shapeEffect = slide.TimeLine.MainSequence.AddEffect(shape, PowerPoint.MsoAnimEffect.msoAnimEffectCustom, PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone, PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                            PowerPoint.AnimationBehavior behavior = shapeEffect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                            behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimWidth;
                            // Both pulses last 0.2 s and start 0.5 s in, which is when the 0.5 s
                            // scale and motion have finished. Each pulse has keyframes at 0, 0.4,
                            // 0.7 and 1, and the first and last keyframes use the same table
                            // string.
                            behavior.Timing.Duration = 0.2F;
                            behavior.Timing.TriggerDelayTime = 0.5F;
                            PowerPoint.AnimationPoints animPoints = behavior.PropertyEffect.Points;
                            PowerPoint.AnimationPoint point = animPoints.Add();
                            point.Time = 0;
                            point.Value = Resources3.StringTable.GetString2(56170);
                            point = animPoints.Add();
                            point.Time = 0.4F;
                            point.Value = Resources3.StringTable.GetString2(56186);
                            point = animPoints.Add();
                            point.Time = 0.7F;
                            point.Value = Resources3.StringTable.GetString2(56210);
                            point = animPoints.Add();
                            point.Time = 1;
                            point.Value = Resources3.StringTable.GetString2(56170);
                            behavior = shapeEffect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeProperty);
                            behavior.PropertyEffect.Property = PowerPoint.MsoAnimProperty.msoAnimHeight;
                            behavior.Timing.Duration = 0.2F;
                            behavior.Timing.TriggerDelayTime = 0.5F;
                            animPoints = behavior.PropertyEffect.Points;
                            point = animPoints.Add();
                            point.Time = 0;
                            point.Value = Resources3.StringTable.GetString2(56258);
                            point = animPoints.Add();
                            point.Time = 0.4F;
                            point.Value = Resources3.StringTable.GetString2(56274);
                            point = animPoints.Add();
                            point.Time = 0.7F;
                            point.Value = Resources3.StringTable.GetString2(56298);
                            point = animPoints.Add();
                            point.Time = 1;
                            point.Value = Resources3.StringTable.GetString2(56258);
                            // Scales from 0% to 100% on both axes over 0.5 s with no delay, so the
                            // shape grows from nothing while it moves.
                            behavior = shapeEffect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeScale);
                            behavior.ScaleEffect.FromX = 0;
                            behavior.ScaleEffect.ToX = 100;
                            behavior.ScaleEffect.FromY = 0;
                            behavior.ScaleEffect.ToY = 100;
                            behavior.Timing.Duration = 0.5F;
                            // A colour behaviour is added only when this shape has a visible solid
                            // fill. The start colour is the source's fill when that is also
                            // visible and solid.
                            if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                            {
                                behavior = shapeEffect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeColor);
                                if (source.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && source.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                {
                                    behavior.ColorEffect.From.RGB = source.Fill.ForeColor.RGB;
                                    behavior.ColorEffect.To.RGB = shape.Fill.ForeColor.RGB;
                                }
                                else
                                {
                                    // Otherwise the start colour is derived from the shape's own
                                    // colour by shifting hue by -120 and lowering saturation and
                                    // lightness by 0.5 each. Example: hue 200 becomes 80. How
                                    // out-of-range results are handled is up to HslColor.
                                    var hsl = new Conversion.ColorMatcher.HslColor(Conversion.ColorMatcher.FromBgrHex(shape.Fill.ForeColor.RGB));
                                    hsl.SetHue(hsl.GetHue() - 120);
                                    hsl.SetSaturation(hsl.GetSaturation() - 0.5);
                                    hsl.SetLightness(hsl.GetLightness() - 0.5);
                                    behavior.ColorEffect.From.RGB = Conversion.ColorMatcher.ToBgrHex(hsl.Color);
                                    behavior.ColorEffect.To.RGB = shape.Fill.ForeColor.RGB;
                                }
                            }
                        }
                        // isFirst is cleared once an effect has been added, so only the first
                        // effect follows the first-item case.
                        if (!isFirst)
                        {
                            shapeEffect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                        }
                        // The motion path is added to imported effects too, so every non-hub shape
                        // moves along its path whatever the effect's source.
                        var motion = shapeEffect.Behaviors.Add(PowerPoint.MsoAnimType.msoAnimTypeMotion);
                        motion.MotionEffect.Path = path;
                        motion.Timing.Duration = 0.5F;
                        // Resetting to the hub means each later path starts from the hub again.
                        // The only exception is when the shape just handled produced no points.
                        source = lastShape;
                        isFirst = false;
                    }
                }
            }
            // Reversed directions move the hub's effect to the last position; Count is also the
            // last 1-based index in the sequence.
            if (reverse && lastEffect != null)
            {
                lastEffect.MoveTo(slide.TimeLine.MainSequence.Count);
            }
            return SyvoMex.HRESULT.S_OK;
        }
        /// <summary>
        /// A single shape gets one fade-zoom centred at 0.5, 0.5 with argument 3. Several shapes
        /// get two passes, with arguments 1 and then 2, each adding one fade-zoom per shape. The
        /// origin of each effect is offset from the group's centre.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT AnimateShapesZoom(SlideAnimation.SlideAnimator.AnimationDirection direction, PowerPoint.ShapeRange shapes)
        {
            if (shapes.Count == 1)
            {
                SlideAnimation2.ShapeAnimator.GetInstance().AddFadeZoomEffect(shapes[1], 0.5F, 0.5F, 3);
            }
            else
            {
                RectangleF bounds = Layout.GeometryHelper.GetShapeRangeBounds(shapes, 1f, 1f);
                SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                // Centre of the whole range's bounds. Each shape's zoom origin is measured from
                // this point.
                PointF center = new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                foreach (PowerPoint.Shape shape in shapes)
                {
                    PointF shapeCenter = Layout.GeometryHelper.GetShapeCenter(shape);
                    // Offset is the shape's distance from the group centre as a fraction of slide
                    // size, times 1.5. Example: slide width 960, group centre X 480, shape centre
                    // X 640 gives 160 / 960 × 1.5 = 0.25, so 0.75 is passed. A shape at the group
                    // centre gets exactly 0.5.
                    float offsetX = ((float)(shapeCenter.X - center.X) / (float)(slideSize.Width)) * 1.5f;
                    float offsetY = ((float)(shapeCenter.Y - center.Y) / (float)(slideSize.Height)) * 1.5f;
                    PowerPoint.Effect effect = SlideAnimation2.ShapeAnimator.GetInstance().AddFadeZoomEffect(shape, 0.5f + offsetX, 0.5f + offsetY, 1);
                    // The first shape of the range keeps the trigger AddFadeZoomEffect gave it;
                    // every other shape starts with the previous one. Each pass therefore plays as
                    // a single block.
                    if (shape != shapes[1])
                    {
                        effect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                }
                // The second pass recomputes the same offsets, so both passes use the same origin
                // for a given shape.
                foreach (PowerPoint.Shape shape in shapes)
                {
                    PointF shapeCenter = Layout.GeometryHelper.GetShapeCenter(shape);
                    float offsetX = ((float)(shapeCenter.X - center.X) / (float)(slideSize.Width)) * 1.5f;
                    float offsetY = ((float)(shapeCenter.Y - center.Y) / (float)(slideSize.Height)) * 1.5f;
                    PowerPoint.Effect effect = SlideAnimation2.ShapeAnimator.GetInstance().AddFadeZoomEffect(shape, 0.5f + offsetX, 0.5f + offsetY, 2);
                    if (shape != shapes[1])
                    {
                        effect.Timing.TriggerType = PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                }
            }
            // Reports S_OK for both the single-shape and multi-shape paths.
            return SyvoMex.HRESULT.S_OK;
        }
    }
}
