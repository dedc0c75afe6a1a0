/*
 * Builds PowerPoint animation sequences for shapes on a slide, using the slide's main timeline
 * sequence. ApplyRandomEffects splits a selection into consecutive groups of random size and hands
 * each group to ApplyEffect with a direction drawn from a fixed pool, avoiding repeats until the
 * pool runs out. AnimateShape appends an entrance effect and an exit effect for one shape. Every
 * effect is set to start after the previous one, so the order in which shapes are passed is the
 * order they play. SplitTextAnimation and ApplyTextEffectToShape create copies of text shapes and
 * run them through AnimateShapes, so the order of their lists sets the playback order.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Microsoft.Office.Core;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using SyvoMex;
namespace PowerPointAnimation2
{
    using Office = Microsoft.Office.Core;
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Splits the range front to back into groups, then gives each group one direction from the
        /// pool. It always returns S_OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ApplyRandomEffects(ShapeRange shapeRange)
        {
            List<ShapeRange> slist = new List<ShapeRange>();
            List<Shape> shapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapeRange);

            // The random generator is seeded from the hash code of a new crypto provider object,
            // so each call gets a different seed.
            Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
            while (true)
            {
                // The group size is between 1 and Count/2 when more than one shape remains,
                // otherwise 1. For example, with 7 shapes it draws from 1 to 3; if it draws 2, the
                // first two shapes form a group and 5 remain, so the next draw is from 1 to 2.
                // With 0 shapes, Next(0) returns 0, so next is 1, the loop below adds nothing, and
                // an empty group is stored.
                int next = shapeRange.Count > 1 ? random.Next((shapeRange.Count / 2)) + 1 : random.Next((shapeRange.Count)) + 1;

                List<Shape> rshapes = new List<Shape>();
                List<Shape> yshapes = new List<Shape>();
                // ShapeRange indices are 1-based, so the first `next` shapes form the group and
                // the rest carry over to the next pass.
                for (int i = 1; i <= shapeRange.Count; i++)
                {
                    if (i <= next)
                    {
                        yshapes.Add(shapeRange[i]);
                    }
                    else
                    {
                        rshapes.Add(shapeRange[i]);
                    }

                }
                slist.Add(PowerPointTools2.PowerPointHelpers.ToShapeRange(yshapes));

                // Every pass takes at least one shape, because next is at least 1, so the loop
                // ends once nothing remains.
                if (rshapes.Count == 0)
                {
                    break;
                }

                shapeRange = PowerPointTools2.PowerPointHelpers.ToShapeRange(rshapes);
            }

            if (slist.Count > 0)
            {

                // The pool of directions to draw from. Its length bounds how many groups can get
                // distinct directions.
                SlideAnimation.SlideAnimator.AnimationDirection[] demos = { SlideAnimation.SlideAnimator.AnimationDirection.FlashSimplex,

                                                SlideAnimation.SlideAnimator.AnimationDirection.FlashScale,
                                                SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLite,SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteHide,
                                                SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteBig,SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteBigHide,
                                                SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleMove2,SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleMove3,
                                                SlideAnimation.SlideAnimator.AnimationDirection.FlashWipeLeft,SlideAnimation.SlideAnimator.AnimationDirection.FlashWipeRight,
												SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeUD,SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLR,SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeRand,SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLongUD,SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLongLR,SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeScale,SlideAnimation.SlideAnimator.AnimationDirection.FlashMFadeScale,
SlideAnimation.SlideAnimator.AnimationDirection.FlashKeyWord,SlideAnimation.SlideAnimator.AnimationDirection.FlashSplitWord,
SlideAnimation.SlideAnimator.AnimationDirection.FlashSplitChar,SlideAnimation.SlideAnimator.AnimationDirection.FlashSplitWordInScren,SlideAnimation.SlideAnimator.AnimationDirection.FlashSplitCharInScren,SlideAnimation.SlideAnimator.AnimationDirection.FlashBlackWhiteScren,
SlideAnimation.SlideAnimator.AnimationDirection.FlashShapeBig,SlideAnimation.SlideAnimator.AnimationDirection.FlashShapeSmall,

SlideAnimation.SlideAnimator.AnimationDirection.FlashPicScale,SlideAnimation.SlideAnimator.AnimationDirection.FlashPicSmall,
                                                SlideAnimation.SlideAnimator.AnimationDirection.FlashScalePage,
                                                    SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleShadow,SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleRotateShadow,SlideAnimation.SlideAnimator.AnimationDirection.FlashFloatDown,SlideAnimation.SlideAnimator.AnimationDirection.FlashFlaotUp,SlideAnimation.SlideAnimator.AnimationDirection.FlashBreakShake,     };

                // Holds the indexes into demos that are already used, so that groups do not share
                // a direction while unused ones remain.
                List<int> list = new List<int>();
                foreach (ShapeRange sr in slist)
                {
                    int next = random.Next(demos.Length);
                    // When every direction has been used, further groups get a freely drawn
                    // direction, and repeats are allowed.
                    if (list.Count == demos.Length)
                    {
                        ApplyEffect(demos[next], sr, false, "");
                        continue;
                    }
                    // This redraw always ends, because list.Count is less than demos.Length here,
                    // so at least one index is still free.
                    while (list.IndexOf(next) != -1)
                    {
                        next = random.Next(demos.Length);
                    }

                    if (list.IndexOf(next) == -1)
                    {
                        list.Add(next);
                        ApplyEffect(demos[next], sr, false, "");
                    }
                }
            }
            return HRESULT.S_OK;
        }
        /// <summary>
        /// Animates every shape in the range on the range's own slide, using the shape list
        /// returned by ShapeArranger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateShapeRange(ShapeRange shapeRange, int mode)
        {
            Slide slide = shapeRange.Parent as Slide;

            AnimateShapes(slide, ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapeRange), mode);

        }
        /// <summary>
        /// Applies the same mode to each shape in list order. Each call appends to the main
        /// sequence, so the list order becomes the play order, and each shape waits `delay` seconds
        /// after the one before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateShapes(Slide slide, List<Shape> shapes, int mode, float delay = 0)
        {
            foreach (Shape sp2 in shapes)
            {
                AnimateShape(slide, sp2, mode, delay);
            }
        }
        /// <summary>
        /// Each mode appends an entrance effect and then an exit effect for the shape. Both are
        /// switched to start after the previous effect, so the shape plays its whole visible span
        /// without a click. Mode values not handled here add nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AnimateShape(Slide slide, Shape sp, int mode, float delay = 0)
        {
            if (mode == 1)
            {
                // AddEffect with index -1 appends to the end of the sequence. The on-click trigger
                // is then replaced by after-previous, and the delay applies only to this entrance.
                var efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Timing.TriggerDelayTime = delay;

                // The exit is an Appear effect flagged as Exit and fired 0.1 s after the entrance,
                // so the shape flashes on for a moment.
                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Exit = MsoTriState.msoTrue;
                efft.Timing.TriggerDelayTime = 0.1f;

            }
            else if (mode == 2)
            {

                // Mode 2 zooms the shape in, then removes it as soon as the zoom ends.
                var efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectZoom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Timing.TriggerDelayTime = delay;

                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Exit = MsoTriState.msoTrue;
            }
            else if (mode == 3 || mode == 4)
            {

                // Modes 3 and 4 share a 0.1 s wipe entrance. Mode 3 wipes from the left and mode 4
                // from the right.
                var efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Timing.Duration = 0.1f;
                efft.Timing.TriggerDelayTime = delay;
                efft.EffectParameters.Direction = mode == 3 ? MsoAnimDirection.msoAnimDirectionLeft : MsoAnimDirection.msoAnimDirectionRight;

                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Exit = MsoTriState.msoTrue;
            }
            else if (mode == 5)
            {

                var efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Timing.TriggerDelayTime = delay;

                // The custom motion path runs 3 times at 0.25 s each, so the shape moves for 0.75
                // s before it exits.
                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectPathUp, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                efft.Behaviors[1].MotionEffect.Path = "M 0.00017 0.00023 C 0.00017 0.00139 -2.52778 -2.75255 -2.52778 -2.75324 " +
                    "C 0.00088 0.00092 2.52709 -2.74299 2.52873 -2.74392 " +
                    "C 0.00034 0.00115 0.00017 0.00023 0.00017 0.00023 E";
                efft.Timing.Duration = 0.25f;
                efft.Timing.RepeatCount = 3;
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;

                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Exit = MsoTriState.msoTrue;
                efft.Timing.TriggerDelayTime = 0.1f;


            }
            else if (mode == 6)
            {
                var efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Timing.TriggerDelayTime = delay;

                // Same sequence as mode 5, but with a different motion path.
                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectPathUp, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                efft.Behaviors[1].MotionEffect.Path = "M 0.00017 0.00023 C 0.00017 0.00139 -6.93564 -3.50069 -6.93564 -3.50139 " +
                    "C 0.00708 0.00208 6.93356 -3.49787 6.9352 -3.4988 " +
                    "C 0.00034 0.00115 0.00017 0.00023 0.00017 0.00023 E";
                efft.Timing.Duration = 0.25f;
                efft.Timing.RepeatCount = 3;
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;

                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Exit = MsoTriState.msoTrue;
                efft.Timing.TriggerDelayTime = 0.1f;
            }
            else if (mode == 7)
            {

                // Mode 7 takes its zoom entrance from ShapeAnimator, then shortens it to 0.25 s.
                var efft = SlideAnimation2.ShapeAnimator.GetInstance().AddZoomEffectWithPoints(slide, sp, false);
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Timing.Duration = 0.25f;

                efft.Timing.TriggerDelayTime = delay;


                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Exit = MsoTriState.msoTrue;
            }
            else if (mode == 8)
            {
                // These are scale factors that bring the longer side to 0.2 while keeping the
                // aspect ratio. For a 200x100 shape, width = 0.2 and height = 100*0.2/200 = 0.1.
                // For a 100x200 shape, the values swap.
                float width = 1f;
                float height = 1f;

                if (sp.Width > sp.Height)
                {
                    height = sp.Height * 0.2f / sp.Width;
                    width = 0.2f;
                }
                else
                {
                    width = sp.Width * 0.2f / sp.Height;
                    height = 0.2f;
                }

                var efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectZoom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);


                // Rewrites the keyframes of the zoom's second behavior. It starts at half of
                // #ppt_w, is at a third by 30 % of the duration, and ends at #ppt_w times
                // `height`. InvariantCulture keeps the decimal point, so the formula reads
                // "#ppt_w*0.1" and not "#ppt_w*0,1".
                var pt = efft.Behaviors[2].PropertyEffect.Points;
                pt[1].Value = "#ppt_w/2";
                var p = pt.Add(-1);
                p.Time = 0.3f;
                p.Value = "#ppt_w/3";

                p = pt.Add(-1);
                p.Time = 1;
                p.Value = String.Format(System.Globalization.CultureInfo.InvariantCulture, "#ppt_w*{0}", height);
                // Removes the second keyframe, leaving the start point and the two appended
                // points. An exception from the delete is ignored, and the added keyframes stay.
                try
                {
                    pt[2].Delete();
                }
                catch (SystemException)
                {

                }



                // Does the same for the third behavior, with a 3.5 divisor at 30 % and the `width`
                // factor at the end.
                pt = efft.Behaviors[3].PropertyEffect.Points;
                pt[1].Value = "#ppt_w/2";
                p = pt.Add(-1);
                p.Time = 0.3f;
                p.Value = "#ppt_w/3.5";

                p = pt.Add(-1);
                p.Time = 1;
                p.Value = String.Format(System.Globalization.CultureInfo.InvariantCulture, "#ppt_w*{0}", width);
                try
                {
                    pt[2].Delete();
                }
                catch (SystemException)
                {

                }


                // An extra property behavior whose value holds at 1 until 30 % of the duration and
                // then falls to 0 at the end. The whole effect lasts 0.25 s.
                var propertyEffect = efft.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);


                p = propertyEffect.PropertyEffect.Points.Add(-1);
                p.Time = 0;
                p.Value = 1f;

                p = propertyEffect.PropertyEffect.Points.Add(-1);
                p.Time = 0.3f;
                p.Value = 1f;

                p = propertyEffect.PropertyEffect.Points.Add(-1);
                p.Time = 1f;
                p.Value = 0f;
                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Timing.Duration = 0.25f;




                // The exit runs right after the shrink, so the shape is gone once the zoom
                // finishes.
                efft = slide.TimeLine.MainSequence.AddEffect(sp, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                efft.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                efft.Exit = MsoTriState.msoTrue;
            }
        }
        /// <summary>
        /// For each shape, creates one textbox per word (isText) or per character, placed over that
        /// text's bounds. It flashes the textboxes one after another, then either wipes the
        /// original in or leaves the pieces scattered at random positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SplitTextAnimation(ShapeRange shapeRange, bool isText, bool isRandomMove)
        {
            Slide slide = shapeRange.Parent as Slide;
            List<Shape> shapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapeRange);
            // The first shape always plays its pieces in text order. Later shapes pick their order
            // at random at the end of each pass.
            bool isOrderIndex = true;
            foreach (Shape sp in shapes)
            {
                List<TextRange> trs = isText ? ShapeArrangement.ShapeArranger.GetInstance().GetWordRanges(sp) : ShapeArrangement.ShapeArranger.GetInstance().GetCharacterRanges(sp, 1);
                List<Shape> cpshapes = new List<Shape>();
                // PickUp copies the shape's formatting, and Apply at the end of the inner loop
                // pastes it onto each new textbox.
                sp.PickUp();
                // The bounds of the shape's whole text are added to each piece's size as padding.
                // This gives the textbox room, so the piece is less likely to wrap.
                var x1charheight = sp.TextFrame2.TextRange.get_Characters(1, -1).BoundHeight;
                var x1charWidth = sp.TextFrame2.TextRange.get_Characters(1, -1).BoundWidth;
                foreach (TextRange tr in trs)
                {

                    var cpshape = slide.Shapes.AddTextbox(Office.MsoTextOrientation.msoTextOrientationHorizontal, tr.BoundLeft, tr.BoundTop, tr.BoundWidth + x1charWidth, tr.BoundHeight + x1charheight);

                    cpshape.TextFrame2.TextRange.Text = tr.Text;
                    // Widens the textbox 5 pt at a time until its text fits on one line. It stops
                    // after at most 2000 steps, so a piece that never fits cannot loop forever.
                    int toit = 2000;
                    var lines = ShapeArrangement.ShapeArranger.GetInstance().CountLines(cpshape);
                    while (lines > 1 && toit > 0)
                    {
                        cpshape.Width += 5;
                        toit--;
                        lines = ShapeArrangement.ShapeArranger.GetInstance().CountLines(cpshape);
                    }
                    cpshape.Apply();
                    cpshapes.Add(cpshape);
                }

                Random random = new Random(new RNGCryptoServiceProvider().GetHashCode());
                if (isRandomMove)
                {
                    // Each piece gets a random spot in which it stays fully inside the slide's
                    // width and height, plus a random rotation from 0 to 360 degrees.
                    var ppt = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                    foreach (Shape s in cpshapes)
                    {
                        s.Left = (float)(random.NextDouble()) * (ppt.Width - s.Width);
                        s.Top = (float)(random.NextDouble()) * (ppt.Height - s.Height);
                        s.Rotation = (float)(random.NextDouble()) * 360;
                    }
                }
                // A reversed list makes the pieces flash in reverse text order.
                if (!isOrderIndex)
                {
                    cpshapes.Reverse();
                }


                // The pieces are animated before the original shape, so their flashes come first
                // in the sequence.
                AnimateShapes(slide, cpshapes, 1);

                // The wipe side matches the piece order: mode 3 (left) after in-order pieces, mode
                // 4 (right) after reversed ones.
                if (!isRandomMove)
                {



                    AnimateShape(slide, sp, isOrderIndex ? 3 : 4, 0.1f);
                }
                // Draws the order for the next shape. Five of the ten values 0–9 are even, so each
                // order is equally likely.
                isOrderIndex = random.Next(10) % 2 == 0;
            }
        }
        /// <summary>
        /// Applies the text effect mode to each shape in the range, on the range's slide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyTextEffectToRange(ShapeRange shapeRange, int mode)
        {
            Slide slide = shapeRange.Parent as Slide;

            ApplyTextEffectToShapes(slide, ShapeArrangement.ShapeArranger.GetInstance().ListShapes(shapeRange), mode);

        }
        /// <summary>
        /// Applies the mode to each shape in list order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyTextEffectToShapes(Slide slide, List<Shape> shapes, int mode)
        {
            foreach (Shape sp2 in shapes)
            {
                ApplyTextEffectToShape(slide, sp2, mode);
            }
        }
        /// <summary>
        /// Modes 1 and 2 replace the shape with ten stacked copies of growing size, which then
        /// flash one after another, largest first in mode 1 and smallest first in mode 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyTextEffectToShape(Slide slide, Shape sp, int mode)
        {

            if (mode == 1 || mode == 2)
            {
                List<Shape> shapes = new List<Shape>();
                // A shape with a visible line or fill is copied and then grown by its box.
                // Otherwise only the font of each copy is enlarged.
                if (ShapeArrangement.ShapeArranger.GetInstance().HasVisibleLineOrFill(sp, true) || ShapeArrangement.ShapeArranger.GetInstance().HasVisibleLineOrFill(sp, false))
                {
                    int index = 10;
                    sp.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;

                    // index runs from 9 down to 0. Each copy is taken before sp grows by index*10
                    // in width, with its height grown by the same ratio. So widths step up by 90,
                    // 80, …, 0, and each copy is centered on the grown shape.
                    while (index-- > 0)
                    {
                        var cpShape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(sp, false, true, true);
                        sp.Width += index * 10;
                        sp.Height += (index * 10) * (sp.Height / sp.Width);
                        shapes.Add(cpShape);

                        ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(cpShape, sp);

                    }
                }
                else
                {
                    int index = 10;
                    sp.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeShapeToFitText;
                    sp.TextFrame2.WordWrap = MsoTriState.msoFalse;

                    // Each copy's font grows by index*8. For a 20 pt font the copies get 92, 84,
                    // …, 20 pt, all centered on the original.
                    while (index-- > 0)
                    {
                        var cpShape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(sp, false, true, true);

                        shapes.Add(cpShape);

                        cpShape.TextFrame2.TextRange.Font.Size += index * 8;



                        ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(cpShape, sp);
                    }
                }


                // Sorting by font size gives smallest to largest. Mode 1 reverses this so the
                // largest copy flashes first.
                shapes = shapes.OrderBy(r => r.TextFrame2.TextRange.Font.Size).ToList();
                if (mode == 1)
                {
                    shapes.Reverse();
                }

                // The original is deleted before animation, so only the copies appear in the
                // sequence, 0.1 s apart.
                sp.Delete();

                AnimateShapes(slide, shapes, 1, 0.1f);




            }
            else if (mode == 3)
            {

                // Mode 3 reads the current text selection and returns without adding effects.
                var textRange = PowerPointTools2.PowerPointHelpers.GetSelectedTextRange();


                if (textRange != null)
                {

                    return;
                }
            }



        }
    }
}
