/*
 * Builds one tall image of several slides stacked top to bottom and pastes it onto a single slide.
 * It then adds two click-triggered motion effects so the strip slides past the visible slide area.
 * ApplySlideAnimation reads the current slide selection and picks the scroll direction.
 * AnimateSlideStrip gathers the slides, renders each to a temporary file and draws it into the
 * strip. It positions the pasted picture, builds the effects and finally deletes the temporary
 * files. A few small accessors and a shape-plus-rectangle holder sit alongside.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SyvoMex;
using PowerPointTools2;
using Resources3;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPointAnimation2
{
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Runs once before any static member of the class is used, so the two shared colors are
        /// set before any animation code reads them.
        /// </summary>
        static SlideAnimator()
        {
            PrimaryColor = System.Drawing.Color.FromArgb(251, 43, 82);
            SecondaryColor = System.Drawing.Color.FromArgb(36, 244, 237);
        }

        /// <summary>
        /// Returns S_FAILED only when no slides are selected. With exactly one slide selected, the
        /// strip runs downward (up=false) if it is the presentation's only slide or its first
        /// slide, and upward otherwise. Any multi-slide selection always runs upward.
        /// </summary>
        public static SyvoMex.HRESULT ApplySlideAnimation(SlideAnimation.SlideAnimator.AnimationDirection direction)
        {
            PowerPoint.SlideRange sldR = PowerPointHelpers.GetSelectedSlides();

            if (sldR != null)
            {
                if (sldR.Count == 1)
                {
                    if (PowerPointHelpers.GetActivePresentation().Slides.Range().Count == 1)
                    {
                        AnimateSlideStrip(sldR, false);
                    }
                    else
                    {
                        if (sldR[1].SlideIndex == 1)
                            AnimateSlideStrip(sldR, false);
                        else
                            AnimateSlideStrip(sldR, true);
                    }
                }
                else
                {
                    AnimateSlideStrip(sldR, true);
                }
            }
            else
            {
                return SyvoMex.HRESULT.S_FAILED;
            }

            return SyvoMex.HRESULT.S_OK;
        }
        /// <summary>
        /// With a single slide, the strip holds every slide up to and including it (up) or from it
        /// onward (down), and the selected slide receives the picture. With several slides, the
        /// strip holds just those slides sorted by index, and the highest-indexed one receives it.
        /// With zero slides nothing is built.
        /// </summary>
        private static void AnimateSlideStrip(PowerPoint.SlideRange sldR, bool up)
        {
            PowerPoint.Application app = sldR.Parent;
            List<PowerPoint.Slide> sld = new List<PowerPoint.Slide>();
            PowerPoint.Slide mysld = null;

            if (sldR.Count == 1)
            {
                PowerPoint.Presentation pre = PowerPointHelpers.GetActivePresentation();
                PowerPoint.Slide ps = sldR[1];

                foreach (PowerPoint.Slide s in pre.Slides)
                {
                    if (up)
                    {
                        if (s.SlideIndex <= ps.SlideIndex)
                            sld.Add(s);
                    }
                    else
                    {
                        if (s.SlideIndex >= ps.SlideIndex)
                            sld.Add(s);
                    }
                }

                mysld = sldR[1];
            }
            else if (sldR.Count > 1)
            {
                foreach (PowerPoint.Slide s in sldR)
                {
                    sld.Add(s);
                }
                // Sorting fixes the stacking order so that strip row i matches slide i. It also
                // makes the last element the highest-indexed slide.
                sld = sld.OrderBy(xj => xj.SlideIndex).ToList();
                mysld = sld[sld.Count - 1];
            }

            if (sld.Count > 0)
            {

                System.Drawing.SizeF ssz = PowerPointHelpers.GetSlideSize();
                // The bitmap is one slide wide and N slides tall. For example, three slides at
                // 960x540 give a 960x1620 canvas, with slide i drawn starting at y = i*540.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap((int)ssz.Width, (int)(ssz.Height * sld.Count));
                System.Drawing.Graphics bgraphics = System.Drawing.Graphics.FromImage(bitmap);
                bitmap.SetResolution(300, 300);

                List<String> filenames = new List<string>();
                for (int i = 0; i < sld.Count; ++i)
                {

                    string savepath = Path.GetTempPath();
                    // Each export gets a name built from the current file time in the temp folder.
                    // The name is recorded before loading so the cleanup at the end deletes it.
                    string name = savepath + string.Format(StringTable.GetString2(60470),
                        System.DateTime.Now.ToFileTime());
                    sld[i].Export(name, StringTable.GetString2(63356), 0, 0);

                    filenames.Add(name);
                    // The image is disposed immediately, which releases the file handle so the
                    // temporary file can be deleted later.
                    using (System.Drawing.Image slideImage = System.Drawing.Image.FromFile(name))
                    {
                        bgraphics.DrawImage(slideImage, 0,
                            i * ssz.Height, ssz.Width, ssz.Height);
                    }
                }

                System.Windows.Forms.Clipboard.SetImage(bitmap);

                // Pasting from the clipboard creates the picture on the target slide, and the
                // first shape of the returned range is the strip.
                PowerPoint.Shape shp = mysld.Shapes.Paste()[1];
                // Size is set explicitly so each stacked slide image occupies exactly one slide
                // height.
                shp.Width = ssz.Width;
                shp.Height = ssz.Height * sld.Count;
                // Upward: with slide 3 of 5 selected, the strip holds slides 1 to 3. A Top of
                // -2*height leaves slide 3's row, at the bottom of the strip, over the visible
                // slide. Downward: Top 0 shows the first row.
                if (up)
                    shp.Top = -1 * ssz.Height * (sld.Count - 1);
                else
                    shp.Top = 0;

                shp.Left = 0;

                try
                {
                    // In each effect, the default first behavior is shrunk to 0.001 s with no
                    // delay, so the added 1 s motion behavior governs the timing.
                    PowerPoint.Effect ef = mysld.TimeLine.MainSequence.AddEffect(shp, MsoAnimEffect.msoAnimEffectCustom,
                        MsoAnimateByLevel.msoAnimateLevelNone,
                        MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                    ef.Timing.Duration = 1;
                    ef.Behaviors[1].Timing.Duration = (float)0.001;
                    ef.Behaviors[1].Timing.TriggerDelayTime = 0;
                    PowerPoint.AnimationBehavior beh =
                        ef.Behaviors.Add(MsoAnimType.msoAnimTypeMotion, -1);
                    // The motion path string is formatted with count minus one, the number of
                    // slide heights the strip spans beyond the visible one.
                    beh.MotionEffect.Path = 
                    string.Format(StringTable.GetString2(71578), sld.Count-1);

                    beh.Timing.Duration = 1f;


                    // Accelerate and Decelerate of 0.3 each give 30 percent of the effect's
                    // duration to speeding up and 30 percent to slowing down.
                    ef.Timing.SmoothStart = Microsoft.Office.Core.MsoTriState.msoTrue;
                    ef.Timing.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoFalse;
                    ef.Timing.Accelerate = (float)0.3;
                    ef.Timing.Decelerate = (float)0.3;

                    // The second click adds another motion effect, whose path is formatted with
                    // the same count.
                    ef = mysld.TimeLine.MainSequence.AddEffect(shp, MsoAnimEffect.msoAnimEffectCustom,
                        MsoAnimateByLevel.msoAnimateLevelNone,
                        MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                    ef.Timing.Duration =1;
                    ef.Behaviors[1].Timing.Duration = (float)0.001;
                    ef.Behaviors[1].Timing.TriggerDelayTime = 0;
                    beh =
                        ef.Behaviors.Add(MsoAnimType.msoAnimTypeMotion, -1);
                    beh.MotionEffect.Path = string.Format(StringTable.GetString2(71612), sld.Count-1);
                    beh.Timing.Duration = 1f;
                    // This set behavior targets visibility and fires at 0.999 s, right at the end
                    // of the 1 s motion.
                    beh = ef.Behaviors.Add(MsoAnimType.msoAnimTypeSet, -1);
                    beh.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                    beh.Timing.TriggerDelayTime = (float)0.999;
                    beh.Timing.Duration = (float)0.001;

                    ef.Timing.SmoothStart = Microsoft.Office.Core.MsoTriState.msoTrue;
                    ef.Timing.SmoothEnd = Microsoft.Office.Core.MsoTriState.msoFalse;
                    ef.Timing.Accelerate = (float)0.3;
                    ef.Timing.Decelerate = (float)0.3;

                }
                catch (SystemException)
                {
                }

                // Cleanup runs whether or not the effects were built, because any SystemException
                // from the effect setup is caught above.
                try
                {
                    foreach (string n in filenames)
                        if(System.IO.File.Exists(n))
                            System.IO.File.Delete(n);
                }
                catch
                {

                }
            }
        }

        private static float GetShapeTop(Shape shape)
        {
            return shape.Top;
        }

        private static float GetShapeLeft(Shape shape)
        {
            return shape.Left;
        }

        private static float GetShapeRight(Shape shape)
        {
            // Right edge is Left plus Width, in the same slide units as Left.
            return shape.Left + shape.Width;
        }

        private static float GetBoundsLeft(ShapeBounds bounds)
        {
            return bounds.Bounds.Left;
        }

        private static float GetBoundsTop(ShapeBounds bounds)
        {
            return bounds.Bounds.Top;
        }

        private static int GetSlideIndex(Slide slide)
        {
            return slide.SlideIndex;
        }

        private static int GetSortIndex(Slide slide)
        {
            // Returns the same value as GetSlideIndex: ordering uses the slide's position in the
            // presentation.
            return slide.SlideIndex;
        }

        /// <summary>
        /// Pairs a shape with a rectangle of bounds, so code can sort or compare by the rectangle's
        /// Left or Top while keeping the shape at hand.
        /// </summary>
        private class ShapeBounds
        {
            public Shape Shape;
            public System.Drawing.RectangleF Bounds;

            public ShapeBounds(Shape shared, System.Drawing.RectangleF recshared)
            {
                Shape = shared;
                Bounds = recshared;
            }
        }
    }
}
