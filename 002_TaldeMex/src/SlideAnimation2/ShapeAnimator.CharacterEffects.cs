/*
 * Builds PowerPoint main-sequence animations for the shapes on a slide, either animating the given
 * shapes directly or first making new shapes from their text or from enlarged copies.
 * PlatformAnimation picks one effect family from an AnimationDirection value and chains most of
 * the effects it adds with "with previous" triggers, so one click or the previous item starts the
 * whole group. CharFlicker and CharBlinkPerShape make word, character or scaled copies of a shape
 * and pass the new list to ApplyFlashEffectToSlide. CharBlink and CharHide each take a ShapeRange,
 * turn it into a slide and a shape list, then go through a kernel that handles one shape at a
 * time. Shape splitting, counting, centring and layering all go through the singleton returned by
 * ShapeArranger.GetInstance().
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using b = Microsoft.Office.Interop.PowerPoint;
using p = Microsoft.Office.Core;
using AnimationDirection = SlideAnimation.SlideAnimator.AnimationDirection;
using System.Drawing;
using Layout;
using PowerPointTools2;
using ShapeArrangement;
using PowerPointClipboard;
namespace SlideAnimation2
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    partial class ShapeAnimator
    {
        /// <summary>
        /// Adds one family of effects to the slide's main sequence and returns the last Effect
        /// added. It returns null when shapes is empty or the type matches no case here. Only
        /// FlashCharScaleFade reads para, and only when a single transparent text shape is split
        /// into pieces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public b::Effect PlatformAnimation(b::Slide slide, List<b::Shape> shapes, AnimationDirection type,string para = "")
        {
            // Only the FlashPicApear case uses ss, the slide size.
            SizeF ss = PowerPointHelpers.GetSlideSize();
            b::Effect eff = null;
            // The generator is seeded from the hash code of a newly created provider object
            // instead of from the default seed.
            Random rdm = new Random(new RNGCryptoServiceProvider().GetHashCode());
            switch (type)
            {
                // Gives each shape a short straight motion path with a random end point. The H
                // variant moves only horizontally, the V variant only vertically, and the plain
                // Rand variant moves on both axes.
                case AnimationDirection.FlashPathRand:
                case AnimationDirection.FlashPathHRand:
                case AnimationDirection.FlashPathVRand:
                    {
                        // Holds the first effect added, so that only that effect keeps its
                        // on-click trigger.
                        b::Effect myEff = null;
                        foreach (b::Shape shape in shapes)
                        {
                            eff = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectPathLeft,
                            MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                            if (type == AnimationDirection.FlashPathHRand)
                            {
                                // The offset is NextDouble times 0.05, in the path's
                                // slide-relative units, with a random sign. Next(10) > 5 is true
                                // only for 6 to 9, so the result is positive 4 times in 10. For
                                // example, 0.4 and then 3 give -0.02.
                                eff.Behaviors[1].MotionEffect.Path = string.Format(CultureInfo.InvariantCulture, "M 0 0 L {0} 0 E", (float)(rdm.NextDouble() * 0.05f * (rdm.Next(10) > 5 ? 1f : -1f)));

                            }
                            else if (type == AnimationDirection.FlashPathVRand)
                            {
                                eff.Behaviors[1].MotionEffect.Path = string.Format(CultureInfo.InvariantCulture, "M 0 0 L 0 {0} E", (float)(rdm.NextDouble() * 0.05f * (rdm.Next(10) > 5 ? 1f : -1f)));
                            }
                            else
                            {
                                eff.Behaviors[1].MotionEffect.Path = string.Format(CultureInfo.InvariantCulture, "M 0 0 L {0} {1} E", (float)(rdm.NextDouble() * 0.05f * (rdm.Next(10) > 5 ? 1f : -1f)),
                    (float)(rdm.NextDouble() * 0.05f * (rdm.Next(10) > 5 ? 1f : -1f)));
                            }

                            // The motion lasts half a second.
                            eff.Behaviors[1].Timing.Duration = 0.5f;
                            if (myEff == null)
                            {
                                myEff = eff;
                            }
                            else
                            {

                                // Every shape after the first starts with the first, so a single
                                // click moves the whole group.
                                eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            }
                        }
                        break;
                    }
                // Moves each shape along a Bézier path either away from the group's centre (Out),
                // in towards its own place from outside (In), or from the group centre to its own
                // place (Moved).
                case AnimationDirection.FlashMoveOut:
                case AnimationDirection.FlashMoveIn:
                case AnimationDirection.FlashMoved:
                    {
                        // Builds the bounding rectangle of all the shapes. Its centre and half its
                        // diagonal give a circle around the group.
                        var rect = GeometryHelper.GetBoundsExcluding(shapes, 1f, 1f, null);
                        PointF centerPt = new PointF(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                        float radius = (float)GeometryHelper.GetPointDistance(new PointF(rect.Left, rect.Top), new PointF(rect.Left + rect.Width, rect.Top + rect.Height)) / 2f;
                        foreach (b::Shape shape in shapes)
                        {
                            PointF zerozero = GeometryHelper.GetShapeCenter(shape);
                            List<PointF> points = new List<PointF>();
                            // mag is the distance from the group centre to this shape's centre.
                            // rectmag is the length of this shape's own diagonal.
                            float mag = (float)GeometryHelper.GetPointDistance(zerozero, centerPt);
                            var rectmag = (float)GeometryHelper.GetPointDistance(new PointF(shape.Left, shape.Top), new PointF(shape.Left + shape.Width, shape.Top + shape.Height));
                            if (type == AnimationDirection.FlashMoveOut)
                            {
                                // Asks for a point along the line from the group centre through
                                // the shape's centre, at distance radius - mag + rectmag. For a
                                // 200x150 group, radius is 125. A 40x30 shape lying 50 from the
                                // centre then gives 125 - 50 + 50 = 125.
                                PointF subzz = GeometryHelper.GetExtendedPoint(centerPt, zerozero, radius - mag + rectmag);
                                points = GeometryHelper.GetArrowPoints(zerozero, subzz, 0);
                            }
                            else if (type == AnimationDirection.FlashMoveIn)
                            {
                                PointF subzz =GeometryHelper.GetExtendedPoint(centerPt, zerozero, radius - mag + rectmag);
                                // This uses the same far point as Out, but the arrow runs from
                                // that point to the shape's centre, so the shape comes in.
                                points = GeometryHelper.GetArrowPoints(subzz, zerozero, 0);
                            }
                            else
                            {
                                points = GeometryHelper.GetArrowPoints(centerPt, zerozero, 0);
                            }

                            // Turns the arrow points into a motion path string for this shape.
                            String path = BuildBezierPath(points, shape);
                            eff = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectPathLeft,
                            MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                            // Even the first effect here runs with the previous item; none of them
                            // waits for a click.
                            eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            eff.Behaviors[1].MotionEffect.Path = path;
                            eff.Behaviors[1].Timing.Duration = 1;
                            // Each shape starts after a random delay of 0 to 0.5 s, so the moves
                            // are staggered.
                            eff.Behaviors[1].Timing.TriggerDelayTime = (float)(rdm.NextDouble() * 0.5);

                        }
                        break;
                    }
                // Resizes each shape to the rectangle that ComputeFitRectangle returns for 1.2
                // times the slide size. Each shape then appears in turn with a quick random jolt.
                case AnimationDirection.FlashPicApear:
                    {
                        float delay = 0;
                        foreach (b::Shape shape in shapes)
                        {
                            var pp = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(ss.Width*1.2f, ss.Height*1.2f), new SizeF(shape.Width, shape.Height), true);
                            // Text shapes are set to shrink their text to fit before the shape is
                            // resized.
                            if (shape.HasTextFrame == MsoTriState.msoTrue)
                                shape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;
                            shape.Left = pp.Left;
                            shape.Top = pp.Top;
                            shape.Width = pp.Width;
                            shape.Height = pp.Height;
                            eff = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear,
                                    MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                    eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                            // Adds a motion behaviour to the Appear effect, and the code then
                            // addresses it as Behaviors[2].
                            eff.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                            // The jump starts 0.09 s in and lasts 0.01 s, so it is close to
                            // instant. Its offset is drawn the same way as in the FlashPath cases.
                            eff.Behaviors[2].Timing.TriggerDelayTime = 0.09f;
                            eff.Behaviors[2].Timing.Duration = 0.01f;
                            eff.Behaviors[2].MotionEffect.Path = string.Format(CultureInfo.InvariantCulture, "M 0 0 L {0} {1} E", (float)(rdm.NextDouble() * 0.05f * (rdm.Next(10) > 5 ? 1f : -1f)),
                            (float)(rdm.NextDouble() * 0.05f * (rdm.Next(10) > 5 ? 1f : -1f)));
                            eff.Timing.Duration = 0.1f;
                            // The delay grows by 0.1 s per shape, so the fourth shape appears at
                            // 0.3 s.
                            eff.Timing.TriggerDelayTime = delay;
                            delay += 0.1f;
                        }
                        break;
                    }
                // Each target exit-fades while scaling from frm percent to `to` percent, over 0.25
                // s. The defaults are 100, 400 and 4.
                case AnimationDirection.FlashCharScaleFade:
                    {
                        float gap = 0f;
                        float frm = 100;
                        float to = 400;
                        int negativeWidth = 4;
                        if (shapes.Count == 1)
                        {
                            // A single shape with transparent text is split into pieces, and the
                            // pieces are animated one after another.
                            if (ShapeArranger.GetInstance().IsTransparentTextShape(shapes[0]))
                            {
                                List<b::Shape> moreShapes = new List<b::Shape>();
                                // para is read as "from,to,negativeWidth". A value is parsed only
                                // when every value before it parsed. "80,300,2" sets all three.
                                // "x,300" keeps every default. "80,300,2.7" gives negativeWidth 2,
                                // because the cast truncates.
                                if (!string.IsNullOrEmpty(para))
                                {
                                    var pa = para.Split(',');
                                    float did = 0;
                                    if (pa.Length > 0 &&
                                        float.TryParse(pa[0], out did))
                                    {
                                        frm = did;
                                        if (pa.Length > 1 &&
                                            float.TryParse(pa[1], out did))
                                        {
                                            to = did;
                                            if (pa.Length > 2 &&
                                            float.TryParse(pa[2], out did))
                                            {
                                                negativeWidth = (int)did;
                                            }
                                        }
                                    }
                                }
                                // negativeWidth goes to SplitTextIntoShapes together with two
                                // fixed flags. The pieces it returns are animated in the order of
                                // the list.
                                moreShapes = ShapeArranger.GetInstance().SplitTextIntoShapes(shapes[0], negativeWidth, false, true);
                                foreach (var sp in moreShapes)
                                {
                                    eff = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectFade,
                                    MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                    eff.Exit = MsoTriState.msoTrue;
                                    eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                    var scaleEff = eff.Behaviors.Add(MsoAnimType.msoAnimTypeScale);
                                    scaleEff.ScaleEffect.FromX = frm;
                                    scaleEff.ScaleEffect.FromY = frm;
                                    scaleEff.ScaleEffect.ToX = to;
                                    scaleEff.ScaleEffect.ToY = to;
                                    eff.Timing.Duration = 0.25f;
                                    // Each piece starts 0.25 s after the one before it, so each
                                    // fade ends just as the next one begins.
                                    eff.Timing.TriggerDelayTime = gap;
                                    gap += 0.25f;
                                }
                            }
                            else
                            {
                                // A single shape without transparent text gets one fade-and-scale
                                // exit with no delay, and the parsed para values are not used.
                                eff = slide.TimeLine.MainSequence.AddEffect(shapes[0], MsoAnimEffect.msoAnimEffectFade,
                                      MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                eff.Exit = MsoTriState.msoTrue;
                              
                                eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                var scaleEff = eff.Behaviors.Add(MsoAnimType.msoAnimTypeScale);
                                scaleEff.ScaleEffect.FromX = frm;
                                scaleEff.ScaleEffect.FromY = frm;
                                scaleEff.ScaleEffect.ToX = to;
                                scaleEff.ScaleEffect.ToY = to;
                                eff.Timing.Duration = 0.25f;
                                eff.Timing.TriggerDelayTime = gap;
                            }
                        }
                        else
                        {
                            // With several shapes, each one fades and scales out in list order,
                            // 0.25 s apart, using the default scale values.
                            foreach (b::Shape shape in shapes)
                            {
                               
                                eff = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectFade,
                                      MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                                eff.Exit = MsoTriState.msoTrue;
                              
                                eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                var scaleEff = eff.Behaviors.Add(MsoAnimType.msoAnimTypeScale);
                                scaleEff.ScaleEffect.FromX = frm;
                                scaleEff.ScaleEffect.FromY = frm;
                                scaleEff.ScaleEffect.ToX = to;
                                scaleEff.ScaleEffect.ToY = to;
                                eff.Timing.Duration = 0.25f;
                                eff.Timing.TriggerDelayTime = gap;
                                gap += 0.25f;
                            }
                        }

                        break;
                    }
            }
            return eff;
        }


        /// <summary>
        /// Builds one custom effect with three 0.5 s property behaviours. Height and width both
        /// shrink from heightRatio times their size back to normal, and rotation returns from
        /// -rotate degrees to 0. The defaults give "#ppt_h*1.5" and "#ppt_w*1.5", so the shape
        /// starts at 150 percent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private b::Effect AddSpin(b::Slide slide, b::Shape shape,
            float heightRatio = 1.5f, float rotate = 10)
        {
            var eff = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectCustom,
                    MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
            eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
            var heightAff = eff.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
            heightAff.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
            heightAff.Timing.Duration = 0.5F;
            heightAff.Timing.TriggerDelayTime = 0F;
            var heightPoint = heightAff.PropertyEffect.Points.Add();
            heightPoint.Time = 0;
            // The invariant culture keeps the decimal point in the formula string, whatever the
            // machine's locale.
            heightPoint.Value = "#ppt_h*" + heightRatio.ToString(CultureInfo.InvariantCulture);
            heightPoint = heightAff.PropertyEffect.Points.Add();
            heightPoint.Time = 1;
            heightPoint.Value = "#ppt_h";



            var widthAff = eff.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
            widthAff.Timing.Duration = 0.5F;
            widthAff.Timing.TriggerDelayTime = 0F;
            widthAff.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
            var widthPoint = widthAff.PropertyEffect.Points.Add();
            widthPoint.Time = 0;
            // The width also uses heightRatio, so both dimensions scale by the same factor and the
            // aspect ratio is kept.
            widthPoint.Value = "#ppt_w*" + heightRatio.ToString(CultureInfo.InvariantCulture);
            widthPoint = widthAff.PropertyEffect.Points.Add();
            widthPoint.Time = 1;
            widthPoint.Value = "#ppt_w";

            var rotAff = eff.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
            rotAff.Timing.Duration = 0.5F;
            rotAff.Timing.TriggerDelayTime = 0F;
            rotAff.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
            var rotPoint = rotAff.PropertyEffect.Points.Add();
            rotPoint.Time = 0;
            // The start angle is written as a formula, "0-10" with the default. It is held from
            // time 0 to 0.01 so that the tilt shows before the turn back to 0 begins.
            rotPoint.Value = "0-" + rotate.ToString();
            rotPoint = rotAff.PropertyEffect.Points.Add();
            rotPoint.Time = 0.01f;
            rotPoint.Value = "0-" + rotate.ToString();
            rotPoint = rotAff.PropertyEffect.Points.Add();
            rotPoint.Time = 1;
            rotPoint.Value = "0";
            return eff;
        }

        /// <summary>
        /// For each shape in the range, makes a textbox for each word (when maINTAIN is true) or
        /// for each character, copies the shape's formatting onto it, and flashes the new boxes.
        /// Shapes with no text get a plain FlashSimplex effect. When centre is true the pieces are
        /// scattered over the slide; otherwise the original shape also floats up or down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CharFlicker(PowerPoint.ShapeRange shapeRange, bool maINTAIN,bool centre)
        {
            // down starts false, so the first shape's pieces are always reversed and that shape
            // floats up. Each later shape's direction is chosen at random.
            bool down = false;
            var slide = shapeRange.Parent as PowerPoint.Slide;
            var shapes = ShapeArranger.GetInstance().ListShapes(shapeRange);
            foreach (PowerPoint.Shape sp in shapes)
            {
                if (sp.HasTextFrame == MsoTriState.msoFalse ||
                    sp.TextFrame2.HasText == MsoTriState.msoFalse)
                {
                    BuildEffect(slide, sp, AnimationDirection.FlashSimplex, 0f, false, "");
                    continue;
                }
                // Word or character ranges are measured in the original shape before any new
                // textboxes are added.
                List<PowerPoint.TextRange> removeTrs = maINTAIN
                    ? ShapeArranger.GetInstance().GetWordRanges(sp) : ShapeArranger.GetInstance().GetCharacterRanges(sp, 1);
                List<PowerPoint.Shape> shapes2 = new List<PowerPoint.Shape>();
                // Copies the source formatting so that each new textbox can take it through Apply.
                // This must come before the loop.
                sp.PickUp();
                // The first character's height and width are added to every box as padding.
                var shift = sp.TextFrame2.TextRange.get_Characters(1).BoundHeight;
                var widthShift = sp.TextFrame2.TextRange.get_Characters(1).BoundWidth;
                foreach (var range in removeTrs)
                {
                    var shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                        range.BoundLeft, range.BoundTop, range.BoundWidth + widthShift, range.BoundHeight + shift);
                    shape.TextFrame2.TextRange.Text = range.Text;
                    int max = 2000;
                    var line = ShapeArranger.GetInstance().CountLines(shape);
                    // Widens the box by 5 points until its text fits on one line. The loop stops
                    // after 2000 steps, which is at most 10000 points.
                    while (line > 1 && max > 0)
                    {
                        shape.Width += 5;
                        max--;
                        line = ShapeArranger.GetInstance().CountLines(shape);
                    }
                    shape.Apply();
                    shapes2.Add(shape);
                }
                Random ramRd = new Random(new RNGCryptoServiceProvider().GetHashCode());
                if (centre)
                {
                    SizeF pRect = PowerPointHelpers.GetSlideSize();
                    foreach (PowerPoint.Shape sp2 in shapes2)
                    {
                        // Places each piece at a random point that keeps it inside the slide, with
                        // a random rotation from 0 to 360 degrees.
                        sp2.Left = (float)ramRd.NextDouble() * (pRect.Width - sp2.Width);
                        sp2.Top = (float)ramRd.NextDouble() * (pRect.Height - sp2.Height);
                        sp2.Rotation = (float)ramRd.NextDouble() * 360;
                    }
                }
                if (!down)
                {
                    // Reversing the list flips the order in which the pieces flash.
                    shapes2.Reverse();
                }
                ApplyFlashEffectToSlide(slide, shapes2, AnimationDirection.FlashSimplex, 0f, false, "");
                if (!centre)
                {
                    BuildEffect(slide, sp, down ? AnimationDirection.FlashFloatDown : AnimationDirection.FlashFlaotUp, 0.1f, false, "");
                }
                // Next(10) is even for 5 of its 10 values, so the next shape floats down about
                // half the time.
                down = ramRd.Next(10) % 2 == 0;
            }
        }
        /// <summary>
        /// Resolves the slide and shapes from the selection range, then blinks each shape with the
        /// same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CharBlink(PowerPoint.ShapeRange shapeRange, int type)
        {
            var slide = shapeRange.Parent as PowerPoint.Slide;
            var shapes = ShapeArranger.GetInstance().ListShapes(shapeRange);
            CharBlinkKernel(slide, shapes, type);
        }

        /// <summary>
        /// Applies CharBlinkPerShape to each shape in list order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CharBlinkKernel(PowerPoint.Slide slide, List<b::Shape> shapes, int type)
        {
            foreach (PowerPoint.Shape shape in shapes)
            {
                CharBlinkPerShape(slide, shape, type);

            }
        }

        /// <summary>
        /// Types 1 and 2 replace the shape with ten centred copies of different sizes and flash
        /// them, type 1 largest first and type 2 smallest first. Type 4 adds a full-slide black
        /// rectangle that blinks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CharBlinkPerShape(PowerPoint.Slide slide, PowerPoint.Shape sp, int type)
        {
            if (type == 1
                || type == 2)
            {
                List<PowerPoint.Shape> shapes2 = new List<PowerPoint.Shape>();
                // A shape with a visible line or fill is copied at larger sizes. Otherwise only
                // its text is enlarged.
                if (ShapeArranger.GetInstance().HasVisibleLineOrFill(sp, true) || ShapeArranger.GetInstance().HasVisibleLineOrFill(sp, false))
                {
                    int max = 10;
                    sp.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;
                    // max-- > 0 runs the body ten times, with max going from 9 down to 0. The
                    // first copy of a 200x100 shape therefore gains 90 points in width and 45 in
                    // height, keeping its aspect ratio, and the last copy is the original size.
                    while (max-- > 0)
                    {
                        var shape = PowerPointHelper2.PasteShapeCopy(sp, false, true, true);
                        shape.Width += (max * 10);
                        shape.Height += (max * 10) * (sp.Height / sp.Width);
                        shapes2.Add(shape);
                        ShapeArranger.GetInstance().CenterOnShape(shape, sp);
                    }
                }
                else
                {
                    int max = 10;
                    // The shape is sized to its text with wrapping off, so each copy's box can
                    // grow with its font. Font sizes go up by 72, 64 and so on down to 0 points.
                    sp.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
                    sp.TextFrame2.WordWrap = MsoTriState.msoFalse;
                    while (max-- > 0)
                    {
                        var shape = PowerPointHelper2.PasteShapeCopy(sp, false, true, true);
                        shapes2.Add(shape);
                        shape.TextFrame2.TextRange.Font.Size += (max * 8);
                        ShapeArranger.GetInstance().CenterOnShape(shape, sp);

                    }
                }

                // Sorting by height puts the copies smallest first. Type 1 then reverses them, so
                // they run from large to small.
                shapes2 = shapes2.OrderBy(x => x.Height).ToList();
                if (type == 1)
                {
                    shapes2.Reverse();
                }
                // The original is deleted only after all its copies exist, because every copy is
                // made from it and centred on it.
                sp.Delete();
                ApplyFlashEffectToSlide(slide, shapes2, AnimationDirection.FlashSimplex, 0.1f, false, "");
            }
            else if (type == 3)
            {
                var tr = PowerPointHelpers.GetSelectedTextRange();
                if (tr != null)
                {
                    return;
                }
            }
            else if (type == 4)
            {
                SizeF ss = PowerPointHelpers.GetSlideSize();
                // Covers the whole slide with a black rectangle (RGB 0) that has no outline, then
                // layers it with SetShapeZOrder(-1).
                var shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, ss.Width, ss.Height);
                shape.Fill.ForeColor.RGB = 0;
                shape.Line.Visible = MsoTriState.msoFalse;
                ShapeArranger.GetInstance().SetShapeZOrder(shape, -1);
                var eff = slide.TimeLine.MainSequence.AddEffect(shape, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                var alphaEff = eff.Behaviors.Add(MsoAnimType.msoAnimTypeProperty);
                alphaEff.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
                // The opacity keyframes 1, 0, 1, 0, 1 give two dips in each 0.25 s cycle. Three
                // repeats make six blinks in 0.75 s.
                var alphaPoint = alphaEff.PropertyEffect.Points.Add();
                alphaPoint.Time = 0;
                alphaPoint.Value = 1;
                alphaPoint = alphaEff.PropertyEffect.Points.Add();
                alphaPoint.Time = 0.25f;
                alphaPoint.Value = 0;
                alphaPoint = alphaEff.PropertyEffect.Points.Add();
                alphaPoint.Time = 0.5f;
                alphaPoint.Value = 1;
                alphaPoint = alphaEff.PropertyEffect.Points.Add();
                alphaPoint.Time = 0.75f;
                alphaPoint.Value = 0;
                alphaPoint = alphaEff.PropertyEffect.Points.Add();
                alphaPoint.Time = 1f;
                alphaPoint.Value = 1;
                eff.Timing.Duration = 0.25f;
                eff.Timing.RepeatCount = 3;
            }
        }

        /// <summary>
        /// Resolves the slide and shapes from the selection range, then passes each shape to
        /// AddPulseZoomAnimation with the given type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CharHide(PowerPoint.ShapeRange shapeRange, int type)
        {
            var slide = shapeRange.Parent as PowerPoint.Slide;
            var shapes = ShapeArranger.GetInstance().ListShapes(shapeRange);
            CharHideKernel(slide, shapes, type);
        }

        /// <summary>
        /// Calls AddPulseZoomAnimation once per shape, in list order, passing the same type each
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CharHideKernel(PowerPoint.Slide slide, List<b::Shape> shapes, int type)
        {
            foreach (PowerPoint.Shape shape in shapes)
            {
                AddPulseZoomAnimation(slide, shape, type);

            }
        }
    }
}
