/*
 * Builds PowerPoint animation sequences that lead the eye along a chain of selected shapes, adding
 * effects to the owning slide's main timeline. The public methods walk a ShapeRange pair by pair,
 * keeping the previous shape in a local, and either hand each pair to ConnectShapeGroup or build
 * the effects inline. Both routes use AddZoomEffectWithPoints for the shape being arrived at and
 * AddFadeMotionScaleEffect for a shape that flies toward or away from another. In the connector
 * variants a drawn line is carried between calls through ref parameters, so each new line is wiped
 * in while the previous one is wiped out. Motion paths use slide-relative units from GetSlideSize,
 * and triggers are changed after creation to chain effects with or after the previous one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.IO;
using System.Linq;
using Layout;
using PowerPointTools2;
using ShapeArrangement;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;


namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        /// <summary>
        /// Links each shape to the one after it in range order. For every consecutive pair,
        /// ConnectShapeGroup zooms the later shape in and makes the earlier one fade out while
        /// moving and scaling onto it. A null connector and a default direction are passed each
        /// time with isFirstLevelDown false, so no lines are drawn. With shapes A, B and C, A flies
        /// into B, then B flies into C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConnectShapesInSequence(ShapeRange PH) { 
            Shape redoShape = PH[1];
            PowerPointHelpers.StartUndoEntry();
            foreach (Shape toShape in PH) {
                // Skips PH[1] on the first pass, since it is the starting shape; after that it
                // skips only a shape equal to the one just handled.
                if (!redoShape.Equals(toShape))
                {
                    List<Shape> list = new List<Shape> { redoShape, toShape };
                    Shape newShape = null;
                    MsoAnimDirection direction = MsoAnimDirection.msoAnimDirectionBottomLeft;
                    ConnectShapeGroup(list, ref newShape, ref direction);
                    // The target becomes the source of the next pair, which makes this a chain
                    // rather than a star around PH[1].
                    redoShape = toShape;
                }
            }
        }

        /// <summary>
        /// Makes every shape except the last zoom in while moving toward the last shape's centre.
        /// Without isFirstLevelDown, the last shape gets one zoom on a click and the others join it
        /// WithPrevious, so all of them play together. With isFirstLevelDown, each other shape is
        /// preceded by a further zoom of the last shape whose first keyframe is set to min min, and
        /// everything runs AfterPrevious as one chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddZoomMotionSequence(ShapeRange PH, bool isFirstLevelDown = false) { 
            // PH.Parent is cast with as, so a range whose parent is not a Slide leaves slide null
            // and the first effect call on it fails.
            Slide slide = PH.Parent as Slide;
            // COM ranges are 1-based, so PH[PH.Count] is the last shape; it is the destination
            // every other shape moves toward.
            Shape endShape = PH[PH.Count];
            PowerPointHelpers.StartUndoEntry();
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            PointF toPoint = GeometryHelper.GetShapeCenter(endShape);

            Effect endEffect = null;
            if (!isFirstLevelDown)
            {
                endEffect = AddZoomEffectWithPoints(slide, endShape);
                endEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
            }
            foreach (Shape shape in PH) {
                if (!endShape.Equals(shape))
                {
                    if (isFirstLevelDown)
                    {
                        endEffect = AddZoomEffectWithPoints(slide, endShape, true);
                        endEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                    }
                    PointF point = GeometryHelper.GetShapeCenter(shape);
                    // Motion paths use slide-relative units: the offset from this shape's centre
                    // to the last shape's centre, divided by slide width and height. A 192-point
                    // move on a 960-wide slide becomes 0.2. The numbers are written with the
                    // invariant culture, so the decimal separator is always a period.
                    string path = string.Format(CultureInfo.InvariantCulture, "M 0 0 E {0} {1}", (toPoint.X - point.X) / slideSize.Width, (toPoint.Y - point.Y) / slideSize.Height);
                    // Each moving shape gets its own Zoom entrance, created with a click trigger
                    // and re-timed below. The motion behaviour is appended to that same effect, so
                    // the zoom and the movement share one timeline entry.
                    var efd = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectZoom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    if (isFirstLevelDown)
                    {
                        efd.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                    }
                    else
                    {
                        efd.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                    // Index -1 appends the behaviour after the preset ones. Its delay and duration
                    // are copied from the effect, so the move starts and ends with the zoom.
                    var path1 = efd.Behaviors.Add(MsoAnimType.msoAnimTypeMotion, -1);
                    path1.MotionEffect.Path = path;
                    path1.Timing.TriggerDelayTime = 0f;
                    path1.Timing.Duration = efd.Timing.Duration;
                    path1.Timing.TriggerDelayTime = 0f;
                    path1.Timing.Duration = efd.Timing.Duration;
                }
            }
        }

        /// <summary>
        /// Chains the shapes like ConnectShapesInSequence, but with isFirstLevelDown true, so
        /// ConnectShapeGroup also draws a line from each shape to the next and wipes it in.
        /// endShape and direction are shared across calls: each call first wipes out the line from
        /// the previous pair, in that line's own direction, and then draws its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExitWithConnectorWipe(ShapeRange PH) { 
            Shape redoShape = PH[1];
            PowerPointHelpers.StartUndoEntry();
            Shape endShape = null;

            MsoAnimDirection direction = MsoAnimDirection.msoAnimDirectionLeft;
            foreach (Shape toShape in PH) {
                if (!redoShape.Equals(toShape))
                {
                    List<Shape> list = new List<Shape> { redoShape, toShape };
                    ConnectShapeGroup(list, ref endShape, ref direction, true);
                    redoShape = toShape;
                }
            }

            // The last line drawn has no later call to remove it, so it gets its own exit wipe
            // after the final step. With fewer than two distinct shapes no line exists and nothing
            // is added.
            if (endShape != null)
            {
                Effect endEffect = PowerPointHelpers.GetOwningSlide(endShape).TimeLine.MainSequence.AddEffect(endShape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                endEffect.Exit = MsoTriState.msoTrue;
                endEffect.EffectParameters.Direction = direction;
                endEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
            }
        }

        /// <summary>
        /// For each consecutive pair, zooms the earlier shape and makes the later one fade in. The
        /// later shape starts at the earlier shape's centre and relative size, then settles at its
        /// own place and size, while a line between the two centres is wiped in partway through.
        /// PH[1] is the source only at the start: redoShape then advances to each shape in turn, so
        /// every shape links to the one before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConnectShapesToFirst(ShapeRange PH) { 
            Slide slide = PH.Parent as Slide;
            Shape redoShape = PH[1];
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            foreach (Shape toShape in PH) {
                if (!toShape.Equals(redoShape))
                {
                    // Because redoShape advances, each shape except the last is zoomed once, when
                    // it acts as the source.
                    AddZoomEffectWithPoints(slide, redoShape);
                    var redoPoint = GeometryHelper.GetShapeCenter(redoShape);
                    var toPoint = GeometryHelper.GetShapeCenter(toShape);
                    // Source size over target size, in percent, used as the scale start. A 50-wide
                    // source and a 100-wide target give 50, so the target grows from half size to
                    // full size.
                    float width = redoShape.Width / toShape.Width * 100;
                    float height = redoShape.Height / toShape.Height * 100;

                    // Path from the first shape's centre back to the target's centre. Used with
                    // isExit false, so the target appears out of the first shape and comes back to
                    // its own place.
                    string path = string.Format(CultureInfo.InvariantCulture, "M {0} {1} L 0 0 E", (redoPoint.X - toPoint.X) / slideSize.Width, (redoPoint.Y - toPoint.Y) / slideSize.Height);
                    var effect = AddFadeMotionScaleEffect(slide, toShape, path, width, height, false);
                    var connector = slide.Shapes.AddLine(redoPoint.X, redoPoint.Y, toPoint.X, toPoint.Y);
                    // The line's angle picks the wipe direction by sector: from -135 up to -45
                    // gives Down, from -45 up to 45 gives Left, from 45 up to 135 gives Up, and
                    // the rest of the circle gives Right. For example, 0 gives Left and 170 gives
                    // Right. An angle in no sector keeps the Left default.
                    var d = (float)GeometryHelper.GetAngleDegrees(redoPoint,toPoint);
                    MsoAnimDirection direction = MsoAnimDirection.msoAnimDirectionLeft;
                    if (d >= -180 && d < -135 || d >= 135 && d <= 180)
                    {
                        direction = MsoAnimDirection.msoAnimDirectionRight;
                    }
                    else if (d >= -135 && d < -45)
                    {
                        direction = MsoAnimDirection.msoAnimDirectionDown;
                    }
                    else if (d >= -45 && d < 45)
                    {
                        direction = MsoAnimDirection.msoAnimDirectionLeft;
                    }
                    else if (d >= 45 && d < 135)
                    {
                        direction = MsoAnimDirection.msoAnimDirectionUp;
                    }

                    Effect eff = slide.TimeLine.MainSequence.AddEffect(connector, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    eff.EffectParameters.Direction = direction;
                    // Delaying by half the wipe's own duration starts the line partway through the
                    // target's fade, which was added just before and also runs WithPrevious.
                    eff.Timing.TriggerDelayTime = eff.Timing.Duration / 2;
                    eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    // Styling failures are swallowed, so the line keeps its animation even if the
                    // z-order or arrowhead settings are rejected.
                    try
                    {
                        connector.ZOrder(MsoZOrderCmd.msoSendToBack);
                        connector.Line.Weight = 3;
                        connector.Line.BeginArrowheadStyle = MsoArrowheadStyle.msoArrowheadOval;
                        connector.Line.EndArrowheadStyle = MsoArrowheadStyle.msoArrowheadOval;
                    }
                    catch
                    {

                    }
                }
                // Runs on every pass, including the skipped first one, so the next target is
                // measured from the shape just handled.
                redoShape = toShape;
            }
        }

        /// <summary>
        /// Plays the chain forward and then back. The forward pass matches ExitWithConnectorWipe,
        /// and it records each drawn line together with the wipe direction it was given. The return
        /// pass walks the shapes from last to first: each earlier shape fades in from the centre
        /// and size of the shape after it, while the line between them is wiped in again from the
        /// opposite side. The first return step waits for a click, and the rest follow
        /// AfterPrevious.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateShapeChainReversed(ShapeRange PH) { 
            Shape temShape = PH[1];
            PowerPointHelpers.StartUndoEntry();
            Shape exitShape = null;
            List<KeyValuePair<Shape, MsoAnimDirection>> directions = new List<KeyValuePair<Shape, MsoAnimDirection>>();
            // The return pass uses this list, but the forward pass iterates PH. directions[i - 1]
            // matches shapes[i] only when ListShapes returns the shapes in that same order.
            List<Shape> shapes = ShapeArranger.GetInstance().ListShapes(PH);

            MsoAnimDirection direction = MsoAnimDirection.msoAnimDirectionLeft;
            foreach (Shape chanShape in PH) {
                if (!temShape.Equals(chanShape))
                {
                    List<Shape> list = new List<Shape> { temShape, chanShape };
                    ConnectShapeGroup(list, ref exitShape, ref direction, true);
                    // exitShape now holds the line just drawn for this pair, and direction holds
                    // the wipe it used. Both are recorded before the next call replaces them.
                    directions.Add(new KeyValuePair<Shape, MsoAnimDirection>(exitShape, direction));
                    temShape = chanShape;
                }
            }

            if (exitShape != null)
            {
                Effect endEffect = PowerPointHelpers.GetOwningSlide(exitShape).TimeLine.MainSequence.AddEffect(exitShape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                endEffect.Exit = MsoTriState.msoTrue;
                endEffect.EffectParameters.Direction = direction;
                endEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
            }

            // Taken before the reversal, so the slide comes from the list's original first shape.
            Slide slide = PowerPointHelpers.GetOwningSlide(shapes[0]);
            // Both lists are reversed together. With shapes A, B and C, the reversed shapes are C,
            // B, A and the reversed lines are B–C, A–B, so the loop handles B with line B–C and
            // then A with line A–B.
            shapes.Reverse();
            directions.Reverse();

            temShape = shapes[0];
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            for (int i = 1; i < shapes.Count; i++) {
                var toPoint = GeometryHelper.GetShapeCenter(temShape);
                var point = GeometryHelper.GetShapeCenter(shapes[i]);
                float width = temShape.Width / shapes[i].Width * 100;
                float height = temShape.Height / shapes[i].Height * 100;
                // The path starts at the later shape's centre, given relative to this one, so the
                // shape travels back from where the chain ended to its own place.
                string path = string.Format(CultureInfo.InvariantCulture, "M {0} {1} L 0 0 E", (toPoint.X - point.X) / slideSize.Width, (toPoint.Y - point.Y) / slideSize.Height);
                var effect = AddFadeMotionScaleEffect(slide, shapes[i], path, width, height, false);
                if (i == 1)
                {
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                }
                else
                {
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                }

                // Re-animates a recorded line as a new entrance. The forward pass has already
                // wiped each of these lines out.
                Effect eff = slide.TimeLine.MainSequence.AddEffect(directions[i - 1].Key, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                direction = directions[i - 1].Value;
                // Each recorded direction is swapped for its opposite, Left with Right and Up with
                // Down. Any other value passes through unchanged.
                if (direction == MsoAnimDirection.msoAnimDirectionLeft)
                {
                    direction = MsoAnimDirection.msoAnimDirectionRight;
                }
                else if (direction == MsoAnimDirection.msoAnimDirectionUp)
                {
                    direction = MsoAnimDirection.msoAnimDirectionDown;
                }
                else if (direction == MsoAnimDirection.msoAnimDirectionRight)
                {
                    direction = MsoAnimDirection.msoAnimDirectionLeft;
                }
                else if (direction == MsoAnimDirection.msoAnimDirectionDown)
                {
                    direction = MsoAnimDirection.msoAnimDirectionUp;
                }
                eff.EffectParameters.Direction = direction;
                eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                temShape = shapes[i];
            }
        }

        /// <summary>
        /// Highlights shapes one click at a time: each click grows the current shape from 100 to
        /// 150 percent while the previous one shrinks back from 150 to 100, and a final click
        /// shrinks the last shape. With A, B and C that makes four clicks: A grows; A shrinks as B
        /// grows; B shrinks as C grows; C shrinks. An empty range adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddGrowShrinkSequence(ShapeRange PH) { 
            Slide slide = PH.Parent as Slide;
            Shape redoShape = null;
            foreach (Shape perentShape in PH) {
                if (redoShape != null)
                {
                    var revealEffectOpacity = slide.TimeLine.MainSequence.AddEffect(redoShape, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    // Behaviors is 1-based, so this relies on the first behaviour of the
                    // GrowShrink preset being a scale.
                    revealEffectOpacity.Behaviors[1].ScaleEffect.FromX = 150;
                    revealEffectOpacity.Behaviors[1].ScaleEffect.FromY = 150;
                    revealEffectOpacity.Behaviors[1].ScaleEffect.ToX = 100;
                    revealEffectOpacity.Behaviors[1].ScaleEffect.ToY = 100;
                }

                var endEffect = slide.TimeLine.MainSequence.AddEffect(perentShape, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                // Only the first shape keeps its own click. Later shapes ride on the click of the
                // shrink added just above.
                endEffect.Timing.TriggerType = redoShape != null ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                endEffect.Behaviors[1].ScaleEffect.FromX = 100;
                endEffect.Behaviors[1].ScaleEffect.FromY = 100;
                endEffect.Behaviors[1].ScaleEffect.ToX = 150;
                endEffect.Behaviors[1].ScaleEffect.ToY = 150;
                redoShape = perentShape;
            }
            // The last shape is still enlarged after the loop, so it is shrunk back on one more
            // click.
            if (redoShape != null)
            {
                var revealEffectOpacity = slide.TimeLine.MainSequence.AddEffect(redoShape, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                revealEffectOpacity.Behaviors[1].ScaleEffect.FromX = 150;
                revealEffectOpacity.Behaviors[1].ScaleEffect.FromY = 150;
                revealEffectOpacity.Behaviors[1].ScaleEffect.ToX = 100;
                revealEffectOpacity.Behaviors[1].ScaleEffect.ToY = 100;
            }
        }

        /// <summary>
        /// Adds a Zoom entrance on a click and rewrites the key points of its second and third
        /// behaviours. Their values pass through 50% at mid-time, overshoot the time-0.9 value by 5
        /// at time 0.8, settle at 0.9, and end at min or max at time 1. With isFirstLevelDown the
        /// first point is also set to that end value, so the first and last keyframes match. The
        /// effect is returned so callers can change its trigger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Effect AddZoomEffectWithPoints(Slide atSlide, Shape atShape, bool isFirstLevelDown = false)
        {
            var revealEffectOpacity = atSlide.TimeLine.MainSequence.AddEffect(atShape, MsoAnimEffect.msoAnimEffectZoom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
            var points = revealEffectOpacity.Behaviors[2].PropertyEffect.Points;
            if (isFirstLevelDown)
            {
                points[1].Value = "min min";
            }
            // Add with no index appends, so these points land after whatever points the preset
            // already has.
            var p = points.Add();
            p.Time = 0.5f;
            p.Value = "50% 50%";
            p = points.Add();
            p.Time = 0.8f;
            p.Value = "105% 100%";
            p = points.Add();
            p.Time = 0.9f;
            p.Value = "100% 100%";
            p = points.Add();
            p.Time = 1;
            p.Value = "min min";

            // Removes whatever point sits at index 2 after the additions. Only SystemException is
            // caught here, while the matching delete below catches everything; either way a failed
            // delete leaves the point in place.
            try
            {
                points[2].Delete();
            }
            catch (SystemException)
            {
            }

            // Same pattern for the third behaviour: max max at the ends, and -5% then 0% where the
            // second behaviour had 105% then 100%.
            points = revealEffectOpacity.Behaviors[3].PropertyEffect.Points;
            if (isFirstLevelDown)
            {
                points[1].Value = "max max";
            }
            p = points.Add();
            p.Time = 0.5f;
            p.Value = "50% 50%";
            p = points.Add();
            p.Time = 0.8f;
            p.Value = "-5% 0%";
            p = points.Add();
            p.Time = 0.9f;
            p.Value = "0% 0%";
            p = points.Add();
            p.Time = 1;
            p.Value = "max max";
            try
            {
                points[2].Delete();
            }
            catch
            {
            }
            return revealEffectOpacity;
        }

        /// <summary>
        /// Builds one Fade effect that also moves along aPath and scales, with all three starting
        /// together and sharing the fade's duration. isExit sets the direction: as an exit the
        /// shape scales from 100 to toWidth and toHeight, and as an entrance it starts at those
        /// percentages and returns to 100. The effect is set WithPrevious, and callers that need a
        /// click or AfterPrevious change the trigger on the returned effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Effect AddFadeMotionScaleEffect(Slide aSlide, Shape aShape, string aPath, float toWidth, float toHeight, bool isExit = true)
        {
            var aEffect = aSlide.TimeLine.MainSequence.AddEffect(aShape, MsoAnimEffect.msoAnimEffectFade, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
            aEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            aEffect.Exit = isExit ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            // Index -1 appends after the fade's own behaviours. The zero delay and copied duration
            // keep the motion and the scale in step with the fade.
            var path1 = aEffect.Behaviors.Add(MsoAnimType.msoAnimTypeMotion, -1);
            path1.MotionEffect.Path = aPath;
            path1.Timing.TriggerDelayTime = 0f;
            path1.Timing.Duration = aEffect.Timing.Duration;
            var path2 = aEffect.Behaviors.Add(MsoAnimType.msoAnimTypeScale, -1);
            if (isExit)
            {
                path2.ScaleEffect.FromX = 100f;
                path2.ScaleEffect.FromY = 100f;
                path2.ScaleEffect.ToX = toWidth;
                path2.ScaleEffect.ToY = toHeight;
            }
            else
            {
                path2.ScaleEffect.FromX = toWidth;
                path2.ScaleEffect.FromY = toHeight;
                path2.ScaleEffect.ToX = 100f;
                path2.ScaleEffect.ToY = 100f;
            }
            path2.Timing.TriggerDelayTime = 0f;
            path2.Timing.Duration = aEffect.Timing.Duration;
            return aEffect;
        }

        /// <summary>
        /// Makes every shape in list except the last fade out while moving onto the last shape's
        /// centre and scaling to its size, as the last shape zooms in on a click. With
        /// isFirstLevelDown, a line is also drawn from list[0]'s centre to the target. The line
        /// held in exitShape is wiped out, the new line replaces it and is wiped in, and direction
        /// is updated, so callers can pass both back in on the next call. Without isFirstLevelDown,
        /// exitShape and direction are left untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectShapeGroup(List<Shape> list, ref Shape exitShape, ref MsoAnimDirection direction, bool isFirstLevelDown = false)
        {
            // The list must not be empty: list[0] supplies the slide and the last entry is the
            // target.
            Slide slide = PowerPointHelpers.GetOwningSlide(list[0]);
            Shape endShape = list[list.Count - 1];
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            PointF toPoint = GeometryHelper.GetShapeCenter(endShape);

            AddZoomEffectWithPoints(slide, endShape);
            bool flag = false;
            for (int i = 0; i < list.Count - 1; i++)
            {
                PointF point = GeometryHelper.GetShapeCenter(list[i]);
                // Target size over this shape's size, in percent. A 200-wide shape moving onto a
                // 100-wide target scales to 50.
                float width = endShape.Width / list[i].Width * 100;
                float height = endShape.Height / list[i].Height * 100;
                // Same slide-relative offset as in AddZoomMotionSequence, measured from this shape
                // toward the target.
                string path = string.Format(CultureInfo.InvariantCulture, "M 0 0 E {0} {1}", (toPoint.X - point.X) / slideSize.Width, (toPoint.Y - point.Y) / slideSize.Height);
                var effect = AddFadeMotionScaleEffect(slide, list[i], path, width, height);
                // flag limits the line to the first shape of the list, so with more than two
                // shapes only list[0] is connected; the later shapes still fly into the target.
                if (!flag)
                {
                    if (isFirstLevelDown)
                    {
                        flag = true;
                        if (exitShape != null)
                        {
                            // The previous line exits WithPrevious, so it disappears together with
                            // the new pair's animation. It uses the direction it entered with,
                            // because direction is overwritten only after this.
                            var erEffect = slide.TimeLine.MainSequence.AddEffect(exitShape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                            erEffect.Exit = MsoTriState.msoTrue;
                            erEffect.EffectParameters.Direction = direction;
                            erEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        }

                        // The new line replaces exitShape through the ref parameter, which is how
                        // the caller knows which line to remove on the next call.
                        exitShape = slide.Shapes.AddLine(point.X, point.Y, toPoint.X, toPoint.Y);
                        // Same sector mapping as in ConnectShapesToFirst. If the angle falls in no
                        // sector, the direction from the previous call is kept.
                        var d = (float)GeometryHelper.GetAngleDegrees(point, toPoint);
                        if (d >= -180 && d < -135 || d >= 135 && d <= 180)
                        {
                            direction = MsoAnimDirection.msoAnimDirectionRight;
                        }
                        else if (d >= -135 && d < -45)
                        {
                            direction = MsoAnimDirection.msoAnimDirectionDown;
                        }
                        else if (d >= -45 && d < 45)
                        {
                            direction = MsoAnimDirection.msoAnimDirectionLeft;
                        }
                        else if (d >= 45 && d < 135)
                        {
                            direction = MsoAnimDirection.msoAnimDirectionUp;
                        }

                        Effect eff = slide.TimeLine.MainSequence.AddEffect(exitShape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        eff.EffectParameters.Direction = direction;
                        eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        try
                        {
                            exitShape.ZOrder(MsoZOrderCmd.msoSendToBack);
                            exitShape.Line.Weight = 3;
                            exitShape.Line.BeginArrowheadStyle = MsoArrowheadStyle.msoArrowheadOval;
                            exitShape.Line.EndArrowheadStyle = MsoArrowheadStyle.msoArrowheadOval;
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flies every shape of the list into the list's last shape, which zooms in on one click
        /// while all the fades run WithPrevious. isFirstLevelDown stays false, so no line is drawn
        /// and exitShape stays null. The order, and so which shape is the target, comes from
        /// ShapeArranger.ListShapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ConnectShapesFromRange(ShapeRange PH)
        {
            List<Shape> shapes = ShapeArranger.GetInstance().ListShapes(PH);
            PowerPointHelpers.StartUndoEntry();
            Shape exitShape = null;
            MsoAnimDirection direction = MsoAnimDirection.msoAnimDirectionBottomLeft;
            ConnectShapeGroup(shapes, ref exitShape, ref direction);
        }
    }
}
