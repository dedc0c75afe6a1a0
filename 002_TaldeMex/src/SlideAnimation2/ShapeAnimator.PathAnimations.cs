/*
 * Builds PowerPoint animations on a slide's main timeline for groups of shapes. The path builder
 * links shapes with motion paths, either center to center or along connector points, and can add
 * scale, color and size pulses along the way. The fade-zoom builder adds one or two faded-zoom
 * effects whose X and Y move between a fixed value and given slide fractions. The
 * range-from-center animator calls it twice per shape so that every shape runs the first phase
 * before any runs the second. The elongated-shape builder gives each shape a one-second motion
 * toward or away from an extended edge point, and a final method hands an arranged shape list to a
 * distributing routine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Layout;
using PowerPointTools2;
using AnimationTools2;
using Conversion;
using Dialogs3;
using Resources3;
using ShapeArrangement;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        /// <summary>
        /// Each shape after the first travels from an anchor shape to its own position. The anchor
        /// is the previous shape in normal mode, or the last list shape in chain mode.
        /// </summary>
        public void AddPathAnimations(Slide slide, List<Shape> shapeList, bool withoutRail = false, bool noScale = false)
        {
            // The list must hold at least one shape, because indexing Count - 1 on an empty list
            // throws.
            Shape lastShape = shapeList[shapeList.Count - 1];

            // Modifier keys are read once, when the call starts. Ctrl reverses each path and moves
            // the final effect to the end, Shift selects chain mode, and Alt or noScale drops the
            // scale, color and size behaviors.
            bool ctrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            bool alt = ((Control.ModifierKeys & Keys.Alt) == Keys.Alt) || noScale;

            Effect effect = null;
            // Stays true in chain mode, so path effects keep their on-click trigger. In normal
            // mode it becomes false after the first shape, so every later effect follows the
            // previous one and the chain needs a single click.
            bool def = true;
            Shape lastNodeShape = null;
            if (shift)
            {
                // 链式动画
                lastNodeShape = lastShape;
            }

            foreach (Shape shape in shapeList)
            {
                // In chain mode the anchor itself comes last in the list, so its zoom is added
                // after every path effect and plays right after the preceding one.
                if (shift && shape == lastShape)
                {
                    effect = AddZoomEffectWithPoints(slide, lastShape, false);
                    effect.Timing.TriggerType = def
                        ? MsoAnimTriggerType.msoAnimTriggerAfterPrevious
                        : MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                }
                else
                {
                    // In normal mode the first shape has no anchor yet, so it only zooms in on
                    // click and becomes the first anchor.
                    if (!shift && lastNodeShape == null)
                    {
                        // 第一张图片
                        lastNodeShape = shape;
                        def = false;

                        effect = AddZoomEffectWithPoints(slide, lastNodeShape, false);
                        effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                    }
                    else
                    {
                        string path = "";
                        List<PointF> pts = new List<PointF>();
                        // Without a rail the path is a straight line between the two centers;
                        // otherwise it follows the connector points between the anchor and the
                        // shape.
                        if (withoutRail)
                        {
                            var ps = new List<PointF>();
                            ps.Add(GeometryHelper.GetShapeCenter(lastNodeShape));
                            ps.Add(GeometryHelper.GetShapeCenter(shape));
                            pts = ps;
                        }
                        else
                        {
                            pts = GeometryHelper.GetConnectorPoints(lastNodeShape, shape, 0f);
                        }
                        // A pair with no connector points gets no effect, but the shape still
                        // becomes the anchor for the next iteration.
                        if (pts.Count == 0)
                        {
                            lastNodeShape = shape;
                            continue;
                        }

                        // Reversing the points makes the shape travel the path in the opposite
                        // direction.
                        if (ctrl)
                        {
                            // 逆序
                            pts.Reverse();
                        }

                        path = withoutRail
                            ? BuildPolylinePath(pts, shape)
                            : BuildBezierPath(pts, shape);
                        
                        // The effect is created as on-click. In normal mode it is switched to
                        // after-previous below for every shape but the first.
                        effect = AnimationHelper.AddShapeEffect(slide.TimeLine.MainSequence, shape, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                        if (!def)
                        {
                            effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                        }

                        var mpb = effect.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                        mpb.MotionEffect.Path = path;
                        // Motion and scale both last 0.5 s from the effect start, so the shape
                        // grows while it moves.
                        mpb.Timing.Duration = 0.5f;

                        if (!alt)
                        {
                            var scb = effect.Behaviors.Add(MsoAnimType.msoAnimTypeScale);
                            // Scaling from 0 to 100 percent on both axes makes the shape appear
                            // from nothing at the path's start.
                            scb.ScaleEffect.FromX = 0;
                            scb.ScaleEffect.ToX = 100;
                            scb.ScaleEffect.FromY = 0;
                            scb.ScaleEffect.ToY = 100;
                            scb.Timing.Duration = 0.5f;

                            // A color change is added only when the target has a visible solid
                            // fill. It starts from the anchor's solid color, or from a color
                            // derived from the target when the anchor has no solid fill.
                            if (shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type == MsoFillType.msoFillSolid)
                            {
                                // 颜色
                                var clb = effect.Behaviors.Add(MsoAnimType.msoAnimTypeColor);
                                if (lastNodeShape.Fill.Visible == MsoTriState.msoTrue && lastNodeShape.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    clb.ColorEffect.From.RGB = lastNodeShape.Fill.ForeColor.RGB;
                                    clb.ColorEffect.To.RGB = shape.Fill.ForeColor.RGB;
                                }
                                else
                                {
                                    // The start color is the target's color with hue shifted by
                                    // -120 and saturation and lightness each lowered by 0.5. For
                                    // example, a hue of 200 becomes 80 and a lightness of 0.8
                                    // becomes 0.3.
                                    var hsl = new ColorMatcher.HslColor(ColorMatcher.FromBgrHex(shape.Fill.ForeColor.RGB));
                                    hsl.SetHue(hsl.GetHue() - 120d);
                                    hsl.SetSaturation(hsl.GetSaturation() - 0.5);
                                    hsl.SetLightness(hsl.GetLightness() - 0.5);
                                    clb.ColorEffect.From.RGB = ColorMatcher.ToBgrHex(hsl.Color);
                                    clb.ColorEffect.To.RGB = shape.Fill.ForeColor.RGB;
                                }
                            }

                            // The width keyframes start after the 0.5 s delay, when motion and
                            // scale have finished, and run for 0.2 s. The first and last keyframes
                            // use the same string, so the width ends where it started.
                            var pxb = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                            pxb.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
                            pxb.Timing.Duration = 0.2f;
                            pxb.Timing.TriggerDelayTime = 0.5f;
                            var pxBs = pxb.PropertyEffect.Points;
                            var pxB1 = pxBs.Add(-1);
                            pxB1.Time = 0;
                            pxB1.Value = StringTable.GetString2(56170);
                            var pxB2 = pxBs.Add(-1);
                            pxB2.Time = 0.4f;
                            pxB2.Value = StringTable.GetString2(56186);
                            var pxB3 = pxBs.Add(-1);
                            pxB3.Time = 0.7f;
                            pxB3.Value = StringTable.GetString2(56210);
                            var pxB4 = pxBs.Add(-1);
                            pxB4.Time = 1;
                            pxB4.Value = StringTable.GetString2(56170);
                            // Height gets the same timing and keyframe times as width, with its
                            // own values, again ending on the value it started with.
                            var pyb = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                            pyb.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
                            pyb.Timing.Duration = 0.2f;
                            pyb.Timing.TriggerDelayTime = 0.5f;
                            var pyBs = pyb.PropertyEffect.Points;
                            var pyB1 = pyBs.Add(-1);
                            pyB1.Time = 0;
                            pyB1.Value = StringTable.GetString2(56258);
                            var pyB2 = pyBs.Add(-1);
                            pyB2.Time = 0.4f;
                            pyB2.Value = StringTable.GetString2(56274);
                            var pyB3 = pyBs.Add(-1);
                            pyB3.Time = 0.7f;
                            pyB3.Value = StringTable.GetString2(56298);
                            var pyB4 = pyBs.Add(-1);
                            pyB4.Time = 1;
                            pyB4.Value = StringTable.GetString2(56258);
                        }

                        // Chain mode pins the anchor back to the last shape, while normal mode
                        // advances it so each shape starts from the one before.
                        if (shift)
                        {
                            lastNodeShape = lastShape;
                        }
                        else
                        {
                            lastNodeShape = shape;
                        }
                    }
                }
            }

            // With Ctrl held, the most recently created effect is moved to the final position of
            // the main sequence.
            if (ctrl && effect != null)
            {
                effect.MoveTo(slide.TimeLine.MainSequence.Count);
            }
        }

        /// <summary>
        /// The type is a bit set: bit 1 adds the first faded-zoom phase, bit 2 adds the second, and
        /// the default of 3 adds both. x and y are slide fractions, as the callers pass 0.5 for the
        /// center.
        /// </summary>
        public Effect AddFadeZoomEffect(Shape shape, float x, float y, int type = 3)
        {
            var slide = PowerPointHelpers.GetOwningSlide(shape);
            Effect effect = null;
            AnimationBehavior b;

            if ((type & 0x01) != 0)
            {
                effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFadedZoom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                // Errors from overriding the built-in behaviors' points are swallowed, so the
                // added X and Y behaviors are still created if those behaviors or points are
                // absent.
                try
                {
                    effect.Behaviors[2].PropertyEffect.Points[2].Value = StringTable.GetString2(57064);
                    effect.Behaviors[3].PropertyEffect.Points[2].Value = StringTable.GetString2(57088);
                }
                catch { }
                // X runs for the whole effect, from a fixed starting value to the formatted x.
                b = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                b.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                b.Timing.TriggerDelayTime = 0;
                b.Timing.Duration = effect.Timing.Duration;
                var pb = b.PropertyEffect.Points.Add(-1);
                pb.Time = 0;
                pb.Value = StringTable.GetString2(56556);
                pb = b.PropertyEffect.Points.Add(-1);
                pb.Time = 1;
                // Invariant culture keeps the decimal point a period, so 0.75 is written as 0.75
                // on any system locale.
                pb.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(57112), x);

                b = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                b.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                b.Timing.TriggerDelayTime = 0;
                b.Timing.Duration = effect.Timing.Duration;
                pb = b.PropertyEffect.Points.Add(-1);
                pb.Time = 0;
                pb.Value = StringTable.GetString2(56572);
                pb = b.PropertyEffect.Points.Add(-1);
                pb.Time = 1;
                pb.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(57112), y);
            }

            // The second phase overrides points without a try block, so a missing behavior or
            // point throws here. Its X and Y run in reverse, from the given x and y back to the
            // values the first phase starts from.
            if ((type & 0x02) != 0)
            {
                effect = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFadedZoom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                effect.Behaviors[2].PropertyEffect.Points[1].Value = StringTable.GetString2(57064);
                effect.Behaviors[3].PropertyEffect.Points[1].Value = StringTable.GetString2(57088);
                effect.Behaviors[2].PropertyEffect.Points[2].Value = StringTable.GetString2(56170);
                effect.Behaviors[3].PropertyEffect.Points[2].Value = StringTable.GetString2(56258);

                b = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                b.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                b.Timing.TriggerDelayTime = 0;
                b.Timing.Duration = effect.Timing.Duration;
                var pb = b.PropertyEffect.Points.Add(-1);
                pb.Time = 0;
                pb.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(57112), x);
                pb = b.PropertyEffect.Points.Add(-1);
                pb.Time = 1;
                pb.Value = StringTable.GetString2(56556);

                b = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                b.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                b.Timing.TriggerDelayTime = 0;
                b.Timing.Duration = effect.Timing.Duration;
                pb = b.PropertyEffect.Points.Add(-1);
                pb.Time = 0;
                pb.Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringTable.GetString2(57112), y);
                pb = b.PropertyEffect.Points.Add(-1);
                pb.Time = 1;
                pb.Value = StringTable.GetString2(56572);
            }

            // With both bits set, the second phase's effect is returned. With neither set, the
            // result is null.
            return effect;
        }

        /// <summary>
        /// Each shape found as elongated gets one entrance effect lasting one second. The inScreen
        /// flag picks which of its two edge points the extended target is built from.
        /// </summary>
        public void AddMotionPathEffects(ShapeRange shapeRange, bool inScreen = true)
        {
            var dic = FindElongatedShapes(shapeRange);
            // With no elongated shapes, only a warning is shown and no effect is added.
            if (dic.Count <= 0)
            {
                MessageDisplay.Show2(StringTable.GetString2(57122), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return;
            }

            // The range must belong to a slide; otherwise the cast yields null and the timeline
            // access below throws.
            var slide = shapeRange.Parent as Slide;
            foreach (var picpair in dic)
            {
                float deg = 0;
                var positions = GetEdgePoints(picpair.Key, picpair.Value, out deg);
                var slideSize = PowerPointHelpers.GetSlideSize();
                var originP = GeometryHelper.GetShapeCenter(picpair.Key);
                // The two edge points are passed in swapped order depending on inScreen, with the
                // slide width as the third argument.
                var p = GeometryHelper.GetExtendedPoint(inScreen ? positions.Value : positions.Key, inScreen ? positions.Key : positions.Value, slideSize.Width);
                Effect enter = AnimationHelper.AddShapeEffect(slide.TimeLine.MainSequence, picpair.Key, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                enter.Timing.Duration = 1;
                // The first behavior is cut to 0.001 s with no delay, so it completes almost at
                // once and the added motion carries the effect.
                enter.Behaviors[1].Timing.Duration = 0.001f;
                enter.Behaviors[1].Timing.TriggerDelayTime = 0;
                AnimationBehavior b;
                if (inScreen)
                {
                    b = enter.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                    // The path offset is the shape's center-to-target distance as a fraction of
                    // the slide. For example, a center at (480, 270) and a target at (1440, 270)
                    // on a 960 x 540 slide give (1, 0).
                    b.MotionEffect.Path = String.Format(StringTable.GetString2(56094), (p.X - originP.X) / slideSize.Width, (p.Y - originP.Y) / slideSize.Height);
                    b.Timing.Duration = 1;
                }
                else
                {
                    b = enter.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                    b.MotionEffect.Path = String.Format(StringTable.GetString2(56132), (p.X - originP.X) / slideSize.Width, (p.Y - originP.Y) / slideSize.Height);
                    b.Timing.Duration = 1;

                    // This set behavior starts at 0.999 s and lasts 0.001 s, so the shape is
                    // hidden exactly when the one-second motion ends.
                    b = enter.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
                    b.Timing.TriggerDelayTime = 0.999f;
                    b.Timing.Duration = 0.001f;
                    b.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                    b.SetEffect.To = 0;
                }
                // Only the first dictionary entry waits for a click, and the rest start with it,
                // so all shapes move together.
                if (dic.ElementAt(0).Key != picpair.Key)
                {
                    enter.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }
            }
        }

        /// <summary>
        /// Shapes spread out from the range's center in the first pass and return in the second.
        /// </summary>
        public void AnimateRangeFromCenter(ShapeRange shapeRange)
        {
            // A single shape gets both phases at the slide center.
            if (shapeRange.Count == 1)
            {
                AddFadeZoomEffect(shapeRange[1], 0.5f, 0.5f);
                return;
            }

            var rect = GeometryHelper.GetShapeRangeBounds(shapeRange, 1f, 1f);
            var slideSize = PowerPointHelpers.GetSlideSize();

            var center = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            foreach (Shape shape in shapeRange)
            {
                var center2 = GeometryHelper.GetShapeCenter(shape);
                // Offsets from the range center are scaled by 1.5. For example, on a 960-wide
                // slide a center 160 to the right gives 0.25, so x is 0.75.
                var ratioX = (center2.X - center.X) / slideSize.Width * 1.5f;
                var ratioY = (center2.Y - center.Y) / slideSize.Height * 1.5f;
                // First pass: the first shape's effect waits for a click and the others start with
                // it.
                var effect = AddFadeZoomEffect(shape, 0.5f + ratioX, 0.5f + ratioY, 1);
                if (shape != shapeRange[1])
                {
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }
            }

            // The second pass runs after every first-pass effect has been added, so the return
            // phase is a separate click.
            foreach (Shape shape in shapeRange)
            {
                var center2 = GeometryHelper.GetShapeCenter(shape);
                var ratioX = (center2.X - center.X) / slideSize.Width * 1.5f;
                var ratioY = (center2.Y - center.Y) / slideSize.Height * 1.5f;
                var effect = AddFadeZoomEffect(shape, 0.5f + ratioX, 0.5f + ratioY, 2);
                if (shape != shapeRange[1])
                {
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }
            }
        }

        /// <summary>
        /// Lists the range's shapes through the shared ShapeArranger instance and returns the
        /// HRESULT from distributing them.
        /// </summary>
        public SyvoMex.HRESULT ProcessSelectedShapes(ShapeRange shapeRange, bool inScreen = true)
        {
            return DistributeShapesAnimated(ShapeArranger.GetInstance().ListShapes(shapeRange), inScreen);
        }
    }
}
