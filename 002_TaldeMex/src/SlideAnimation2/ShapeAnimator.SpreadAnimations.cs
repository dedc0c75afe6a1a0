/*
 * Builds PowerPoint animation sequences for a shape range on its slide: repeated horizontal or
 * vertical sliding, peek-in and peek-out strips sized to the last shape, a grow-and-shrink chain
 * that pairs each shape with a picture snapshot, and motion paths that start at a shared center.
 * Every method appends effects to the slide's main sequence, so the order of calls decides the
 * order of playback. Within a group, the first effect usually triggers on click and the rest are
 * switched to run with the previous one, so one click plays the whole group. AddShapeEntrance
 * builds the grow and shrink effects, and AnimateShapeSequence calls it for each shape's entrance
 * and reversal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Layout;
using PowerPointTools2;
using ShapeArrangement;
using MotionPathEditing;
using App.Animation.Shared;

namespace SlideAnimation2
{
    partial class ShapeAnimator
    {
        /// <summary>
        /// 推入
        /// </summary>
        /// <param name="shs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateHorizontalSpread(ShapeRange shs)
        {
            // ShapeRange is indexed from 1, so shs[shs.Count] is the range's last shape, and its
            // center decides the direction of travel.
            var slide = shs.Parent as Slide;
            var slideSize = PowerPointHelpers.GetSlideSize();
            var centerP = Layout.GeometryHelper.GetShapeCenter(shs[shs.Count]);
            // left is true when the last shape's center is at or right of the slide's horizontal
            // middle; the end keyframe is then negated.
            var left = (centerP.X >= slideSize.Width / 2) ? true : false;
            var firstShape = shs[1];
            var lastShape = shs[1];

            // The scan keeps the shape with the greatest right edge as lastShape and the one with
            // the smallest left edge as firstShape. Because of the else-if, a shape that sets a
            // new right edge is not tested for a new left edge in the same pass.
            var lastPos = shs[1].Left + shs[1].Width;
            var firstPos = shs[1].Left;
            foreach (Shape shape in shs)
            {
                if (shape.Left + shape.Width > lastPos)
                {
                    lastPos = shape.Left + shape.Width;
                    lastShape = shape;
                }
                else if (shape.Left < firstPos)
                {
                    firstPos = shape.Left;
                    firstShape = shape;
                }
            }
            // around is the number of rounds, one click each, and speed scales the end keyframe;
            // when every extreme is the same shape they stay at 1 and 0.
            var around = 1;
            var speed = 0f;
            if (firstShape != lastShape)
            {
                if (left)
                {
                    // Example: lastShape at Left 600 with Width 200 on a 960-wide slide gives
                    // around = round(800 / 100) = 8 and speed = 200 / 960 / 2, about 0.104.
                    around = (int)Math.Round((lastShape.Left + lastShape.Width) / (lastShape.Width / 2d));
                    speed = lastShape.Width / slideSize.Width / 2f;
                }
                else
                {
                    // Mirrors the left case, measuring from firstShape's left edge to the slide's
                    // right edge in half-widths of firstShape.
                    around = (int)Math.Round((slideSize.Width - firstShape.Left) / (firstShape.Width / 2d));
                    speed = firstShape.Width / slideSize.Width / 2f;
                }
            }
            // Clamps to at least one round, so a zero or negative rounded count still yields a
            // single pass.
            around = around < 1 ? 1 : around;
            // Each pass adds one effect per shape; only the first effect of a pass keeps the
            // on-click trigger, so every pass plays on one click.
            while (around-- > 0)
            {
                var first = true;
                foreach (Shape shape in shs)
                {
                    var ani = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    var behavior = ani.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                    // The X property runs from Param(2) at time 0 to Param(0) times speed at time
                    // 1, negated when moving left.
                    var p0 = behavior.PropertyEffect.Points.Add();
                    p0.Time = 0f;
                    p0.Value = "Param(2)";
                    var p1 = behavior.PropertyEffect.Points.Add();
                    p1.Time = 1f;
                    p1.Value = left ? String.Format("-Param(0)*{0}", speed) : String.Format("Param(0)*{0}", speed);
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        ani.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                    // Behaviors[1] of the new effect is deleted, and any exception from that
                    // delete is swallowed so the loop carries on.
                    try
                    {
                        ani.Behaviors[1].Delete();
                    }
                    catch (Exception e)
                    {
                    }
                    // Every effect lasts one second, so one round takes one second after its
                    // click.
                    ani.Timing.Duration = 1f;
                }
            }
        }

        /// <summary>
        /// 推入Y轴
        /// </summary>
        /// <param name="shs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateVerticalSpread(ShapeRange shs)
        {
            // Vertical counterpart of AnimateHorizontalSpread, using Top and Height against the
            // slide height and animating the Y property.
            var slide = shs.Parent as Slide;
            var slideSize = PowerPointHelpers.GetSlideSize();
            var centerP = Layout.GeometryHelper.GetShapeCenter(shs[shs.Count]);
            // top is true when the last shape's center is at or below the slide's vertical middle;
            // it picks the "-" prefix for the end keyframe.
            var top = (centerP.Y >= slideSize.Height / 2) ? true : false;
            var firstShape = shs[1];
            var lastShape = shs[1];

            // Same else-if scan as the horizontal case, keeping the greatest bottom edge and the
            // smallest top edge.
            var lastPos = shs[1].Top + shs[1].Height;
            var firstPos = shs[1].Top;
            foreach (Shape shape in shs)
            {
                if (shape.Top + shape.Height > lastPos)
                {
                    lastPos = shape.Top + shape.Height;
                    lastShape = shape;
                }
                else if (shape.Top < firstPos)
                {
                    firstPos = shape.Top;
                    firstShape = shape;
                }
            }
            var around = 1;
            var speed = 0f;
            if (firstShape != lastShape)
            {
                if (top)
                {
                    // Example: lastShape at Top 300 with Height 120 on a 540-high slide gives
                    // around = round(420 / 60) = 7 and speed = 120 / 540 / 2, about 0.111.
                    around = (int)Math.Round((lastShape.Height + lastShape.Top) / (lastShape.Height / 2d));
                    speed = lastShape.Height / slideSize.Height / 2f;
                }
                else
                {
                    around = (int)Math.Round((slideSize.Height - firstShape.Top) / (firstShape.Height / 2d));
                    speed = firstShape.Height / slideSize.Height / 2f;
                }
            }
            around = around < 1 ? 1 : around;
            while (around-- > 0)
            {
                var first = true;
                foreach (Shape shape in shs)
                {
                    var ani = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    var behavior = ani.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                    var p0 = behavior.PropertyEffect.Points.Add();
                    p0.Time = 0f;
                    p0.Value = "Param(2)";
                    var p1 = behavior.PropertyEffect.Points.Add();
                    p1.Time = 1f;
                    // The sign prefix is the first format argument and speed is the second.
                    p1.Value = String.Format("{0}*Param(0)*{1}",top ? "-" : "", speed);
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        ani.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                    // As in the horizontal case, Behaviors[1] is deleted, and a failed delete is
                    // ignored.
                    try
                    {
                        ani.Behaviors[1].Delete();
                    }
                    catch (Exception e)
                    {
                    }
                    ani.Timing.Duration = 1f;
                }
            }
        }

        /// <summary>
        /// 百叶窗
        /// </summary>
        /// <param name="shs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MatchShapeSizes(ShapeRange shs, bool horizontal = false)
        {
            // Every shape is fitted to the last shape in the range, which also passes through the
            // loop with itself as the reference.
            var slide = shs.Parent as Slide;
            var lastSh = shs[shs.Count];
            foreach (Shape sh in shs)
            {
                // The original aspect lock is saved and the lock turned on, so setting one
                // dimension scales the other proportionally; the saved value is restored
                // afterwards.
                var lock_ratio = sh.LockAspectRatio;
                sh.LockAspectRatio = Microsoft.Office.Core.MsoTriState.msoTrue;
                // Horizontal strips copy the last shape's height, vertical ones its width.
                if (horizontal)
                    sh.Height = lastSh.Height;
                else
                    sh.Width = lastSh.Width;
                // Centers each resized shape on the last shape, so all shapes share one center.
                ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(sh, lastSh);
                sh.LockAspectRatio = lock_ratio;
            }

            //全部首先播放小变大
            foreach (Shape sh in shs)
            {
                // Each Peek entrance is switched to run with the previous effect. Since it is
                // appended after the prior shape's on-click exit, it plays together with that
                // exit.
                var ani = slide.TimeLine.MainSequence.AddEffect(sh, MsoAnimEffect.msoAnimEffectPeek, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                ani.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                if (horizontal)
                {
                    ani.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionLeft;
                    // Behaviors[2] and Behaviors[3] are taken by index, which relies on the Peek
                    // effect already holding at least three behaviors.
                    ani.Behaviors[2].PropertyEffect.Points[1].Value = "Param(0)";
                    ani.Behaviors[3].FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeRight;
                    // The exit Peek keeps its on-click trigger, so each shape leaves on its own
                    // click; horizontally it leaves to the right after entering with direction
                    // left.
                    var exit = slide.TimeLine.MainSequence.AddEffect(sh, MsoAnimEffect.msoAnimEffectPeek, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    exit.EffectParameters.Direction = MsoAnimDirection.msoAnimDirectionRight;
                    exit.Exit = MsoTriState.msoTrue;
                }
                else
                {
                    // The vertical branch leaves the direction as the default and uses a downward
                    // filter subtype for the entrance.
                    ani.Behaviors[2].PropertyEffect.Points[1].Value = "Param(0)";
                    ani.Behaviors[3].FilterEffect.Subtype = MsoAnimFilterEffectSubtype.msoAnimFilterEffectSubtypeDown;
                    var exit = slide.TimeLine.MainSequence.AddEffect(sh, MsoAnimEffect.msoAnimEffectPeek, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    exit.Exit = MsoTriState.msoTrue;
                }
            }
        }

        /// <summary>
        /// 推入
        /// </summary>
        /// <param name="sh"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Effect AddShapeEntrance(Shape sh, Shape lastSh = null, int fadeIndex = 0, bool fadein = true)
        {
            // AnimationStore.CurrentAnimation must not be null here, and the slide is
            // resolved from the shape itself.
            var slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide( sh);
            // ani is the effect returned to the caller; fadeInAni and fadeOutAni are only set up
            // on lastSh.
            Effect ani = null, fadeInAni = null, fadeOutAni = null;
            // In PowerPoint the main effect is a custom effect; for other application types it
            // starts as an Appear effect. Both branches then receive the same behaviors below.
            if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.PowerPoint)
            {
                ani = slide.TimeLine.MainSequence.AddEffect(sh, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                if (lastSh != null)
                {
                    if (fadein)
                    {
                        // The effect on lastSh gets no behaviors here and runs with the previous
                        // effect, so it plays on the same click as ani.
                        fadeInAni = slide.TimeLine.MainSequence.AddEffect(lastSh, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        fadeInAni.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                }
            }
            else
            {
                ani = slide.TimeLine.MainSequence.AddEffect(sh, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                if (lastSh != null)
                {
                    if (fadein)
                    {
                        fadeInAni = slide.TimeLine.MainSequence.AddEffect(lastSh, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        fadeInAni.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                }
            }

            // Four property behaviors of 0.5 seconds each are added. When fadein is false, each
            // keyframe pair is swapped, so the reverse plays the same motion backwards.
            var behavior = ani.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
            behavior.Timing.Duration = 0.5f;
            var point = behavior.PropertyEffect.Points.Add();
            point.Time = 0f;
            // With fadein, X goes from -Param(0)*2 to -Param(0) while Y goes from -Param(0) to
            // -Param(0)*2, so the two axes move in opposite senses.
            point.Value = fadein ? "-Param(0)*2" : "-Param(0)";
            point = behavior.PropertyEffect.Points.Add();
            point.Time = 1f;
            point.Value = fadein ? "-Param(0)" : "-Param(0)*2";

            behavior = ani.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
            behavior.Timing.Duration = 0.5f;
            point = behavior.PropertyEffect.Points.Add();
            point.Time = 0f;
            point.Value = fadein ? "-Param(0)" : "-Param(0)*2";
            point = behavior.PropertyEffect.Points.Add();
            point.Time = 1f;
            point.Value = fadein ? "-Param(0)*2" : "-Param(0)";

            //随便取2为倍数
            var slideSize = PowerPointHelpers.GetSlideSize();
            // w and h are the size multipliers for the end of the growth; they stay 2 unless the
            // shape is wider or taller than the slide.
            float w = 2f, h = 2f;
            if (slideSize.Width < sh.Width || slideSize.Height < sh.Height)
            {
                // The doubled size is fitted to the slide and turned back into ratios. Example: a
                // 1000x300 shape whose fitted result came back as 960x288 gives w = h = 0.96.
                var nextSz = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(slideSize, new SizeF(sh.Width * 2, sh.Height * 2), false);
                w = nextSz.Width / sh.Width;
                h = nextSz.Height / sh.Height;
            }

            behavior = ani.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
            behavior.Timing.Duration = 0.5f;
            point = behavior.PropertyEffect.Points.Add();
            point.Time = 0f;
            // With fadein, width grows from Param(1) to Param(0)*w; the height behavior below does
            // the same from Param(2) to Param(0)*h.
            point.Value = fadein ? "Param(1)" : String.Format("Param(0)*{0}", w);
            point = behavior.PropertyEffect.Points.Add();
            point.Time = 1f;
            point.Value = fadein ? String.Format("Param(0)*{0}", w) : "Param(1)";

            behavior = ani.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
            behavior.Timing.Duration = 0.5f;
            point = behavior.PropertyEffect.Points.Add();
            point.Time = 0f;
            point.Value = fadein ? "Param(2)" : String.Format("Param(0)*{0}", h);
            point = behavior.PropertyEffect.Points.Add();
            point.Time = 1f;
            point.Value = fadein ? String.Format("Param(0)*{0}", h) : "Param(2)";

            // Only a reversal paired with a snapshot hides the shape and removes the snapshot.
            if (!fadein && lastSh != null)
            {
                behavior = ani.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
                // The visibility step starts after the 0.5-second size and motion behaviors and
                // lasts 0.001 seconds, switching from visible (1) to hidden (0).
                behavior.Timing.Duration = 0.001f;
                behavior.Timing.TriggerDelayTime = 0.5f;
                point = behavior.PropertyEffect.Points.Add();
                point.Time = 0f;
                point.Value = 1;
                point = behavior.PropertyEffect.Points.Add();
                point.Time = 1f;
                point.Value = 0;
                // The snapshot gets an Appear exit with zero delay that runs with the previous
                // effect.
                fadeOutAni = slide.TimeLine.MainSequence.AddEffect(lastSh, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                fadeOutAni.Exit = MsoTriState.msoTrue;
                fadeOutAni.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                fadeOutAni.Timing.TriggerDelayTime = 0f;
            }

            // Only the main effect is returned, so callers can change its trigger; the effects on
            // lastSh keep the triggers set here.
            return ani;
        }

        /// <summary>
        /// 蜂拥
        /// </summary>
        /// <param name="shs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateShapeSequence(ShapeRange shs)
        {

            var slide = shs.Parent as Slide;
            // A single shape gets no snapshot: one entrance, then one reversal, each on its own
            // click.
            if (shs.Count == 1)
            {
                AddShapeEntrance(shs[1]);
                AddShapeEntrance(shs[1], null, -1, false);
                return;
            }

            // The order of the list from ListShapes drives both the snapshot pass and the hide-all
            // pass.
            var list = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shs);
            var dict = new Dictionary<Shape, Shape>();
            foreach (Shape sh in list)
            {
                // An invisible, unfilled rectangle covering the shape's bounds is added to the
                // slide.
                var rect = Layout.GeometryHelper.GetShapeBounds( sh, 1f, 1f);
                var tmp = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, rect.Left, rect.Top, rect.Width, rect.Height);
                tmp.Fill.Visible = MsoTriState.msoFalse;
                tmp.Line.Visible = MsoTriState.msoFalse;
                // Select() with no argument replaces the selection. Select(msoFalse) then adds
                // each other listed shape, so the selection is the rectangle plus every shape
                // except sh.
                tmp.Select();
                foreach (Shape tmpsh in list)
                {
                    if (sh != tmpsh)
                    {
                        tmpsh.Select(MsoTriState.msoFalse);
                    }
                }
                // PasteRangeAsPng turns that selection into the shape stored as sh's snapshot; the
                // helper rectangle is deleted right after.
                dict.Add(sh, ShapeArrangement.ShapeArranger.GetInstance().PasteRangeAsPng(PowerPointHelpers.GetSelectedShapeRange(), true));
                tmp.Delete();
            }

            // The first iteration of the loop also adds the exits that clear the slide before any
            // entrance.
            var first = true;
            Shape riseSh = null, fadeSh = null;
            var shsCnt = dict.Count;
            var index = 0;
            foreach (var kvp in dict)
            {
                var shape = kvp.Key;
                if (first)
                {
                    first = false;
                    foreach (Shape sh in list)
                    {
                        // Every original and its snapshot get an Appear exit. The first list
                        // shape's exit runs after the previous effect and all the rest run with
                        // it, so everything vanishes together.
                        var ani1 = slide.TimeLine.MainSequence.AddEffect(sh, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        ani1.Exit = MsoTriState.msoTrue;
                        if (list.IndexOf(sh) != 0)
                        {
                            ani1.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        }
                        else
                        {
                            ani1.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                        }
                        var ani3 = slide.TimeLine.MainSequence.AddEffect(dict[sh], MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        ani3.Exit = MsoTriState.msoTrue;
                        ani3.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                }

                // fadeIdx is 0 for the first entry, -1 for the last and the index otherwise; with
                // four shapes it is 0, 1, 2, -1.
                var fadeIdx = index == 0 ? 0 : (index == shsCnt - 1 ? -1 : index);
                // The current shape grows in on a click, with an effect on its snapshot running
                // alongside.
                AddShapeEntrance(shape, dict[shape], fadeIdx);
                if (fadeSh != null)
                {
                    // The previous shape's reversal, which also hides it and its snapshot, is set
                    // to run with the previous effect, so it shares the current shape's click.
                    var ani2 = AddShapeEntrance(fadeSh, riseSh, fadeIdx, false);
                    ani2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }

                // The shape and snapshot are kept so the next iteration can reverse them.
                fadeSh = shape;
                riseSh = dict[shape];
                index++;
            }
            // The last shape then reverses on its own click, without a snapshot.
            if (fadeSh != null)
                AddShapeEntrance(fadeSh, null, -1, false);
        }

        /// <summary>
        /// 补偿
        /// </summary>
        /// <param name="shs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateShapesOrbit(ShapeRange shs)
        {
            var slide = shs.Parent as Slide;
            var slideSize = PowerPointHelpers.GetSlideSize();
            // The shared center is the midpoint of the two shape centers when there are exactly
            // two shapes; otherwise it is the center of the range's bounds.
            var centerP = PointF.Empty;
            if (shs.Count == 2)
            {
                var p1 = Layout.GeometryHelper.GetShapeCenter(shs[1]);
                var p2 = Layout.GeometryHelper.GetShapeCenter(shs[2]);
                // Example: centers at (100, 200) and (300, 400) give a shared center of (200,
                // 300).
                centerP = new PointF((p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f);
            }

            else
            {
                var rect = Layout.GeometryHelper.GetShapeRangeBounds(shs, 1f, 1f);
                centerP = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            }


            var first = true;
            // around is the distance passed for the first waypoint; the other three use -18, 10
            // and -10.
            var around = 22f;
            foreach (Shape sh in shs)
            {
                var aroundPoint = Layout.GeometryHelper.GetShapeCenter(sh);
                // Each waypoint is computed from the shared center and this shape's center, with
                // the distance given as the third argument.
                var p1 = Layout.GeometryHelper.GetExtendedPoint(centerP, aroundPoint, around);
                var p2 = Layout.GeometryHelper.GetExtendedPoint(centerP, aroundPoint, -18);
                var p3 = Layout.GeometryHelper.GetExtendedPoint(centerP, aroundPoint, 10);
                var p4 = Layout.GeometryHelper.GetExtendedPoint(centerP, aroundPoint, -10);
                var ani = slide.TimeLine.MainSequence.AddEffect(sh, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                var behavior = ani.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                List<PointF> path;
                // The path starts at the shared center, passes the four waypoints and ends at the
                // shape's own center.
                path = new List<PointF> { centerP, p1, p2, p3, p4, aroundPoint };
                // The absolute points are turned into a path string relative to the shape, and the
                // motion lasts 0.5 seconds.
                behavior.MotionEffect.Path = MotionPathEditing.MotionPathEditor.ToRelativePathString(sh, path, true);
                behavior.Timing.TriggerDelayTime = 0f;
                behavior.Timing.Duration = 0.5f;
                // Only the first shape's effect keeps the on-click trigger, so all shapes move on
                // the same click.
                if (!first)
                    ani.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                if (first)
                    first = false;
            }
        }
    }
}
