/*
 * Builds a looping colour-swap animation on a slide. The given shape gets a repeating rightward
 * motion path. Two recoloured copies, one in PrimaryColor and one in SecondaryColor, get repeating
 * downward paths, and all of these start with the previous animation. Ordinary shapes are copied
 * by pasting, while pictures get a tinted picture instead; each copy is then recoloured and placed
 * in z-order relative to the original. Finally every shape in the set is tagged and its colours
 * are registered with the SlideAnimation.SlideAnimator singleton before TagShapes runs over the
 * whole range, with failures in recolouring and tagging swallowed.
 */
using System;


using System.Linq;

using Microsoft.Office.Interop.PowerPoint;

using System.Collections.Generic;

using System.Windows.Forms;

using System.Drawing;

using System.Runtime.CompilerServices;

using Microsoft.Office.Core;



namespace PowerPointAnimation2

{
    internal partial class SlideAnimator

    {

        /// <summary>
        /// moveTimes becomes the RepeatCount of all three motion effects; with the default 9999 and
        /// a 0.5 s duration, each effect loops for about 9999 × 0.5 = 4999.5 s.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void AddColorSwapAnimation(Slide senderSlide, Shape shName, int moveTimes = 9999)

        {

            // Index -1 appends the effect to the end of the main sequence; the click trigger
            // passed here is replaced a few lines below.
            Effect eff1 = senderSlide.TimeLine.MainSequence.AddEffect(shName, MsoAnimEffect.msoAnimEffectPathRight, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

            // Motion path coordinates are fractions of the slide size, so this moves the shape
            // right by half the slide width.
            eff1.Behaviors[1].MotionEffect.Path = "M 0 0 L 0.5 0 E";

            // WithPrevious makes the movement start together with the preceding effect instead of
            // waiting for a click.
            eff1.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;

            eff1.Timing.RepeatCount = moveTimes;

            eff1.Timing.Duration = 0.5f;



            // The original sits at index 0 and the copies are appended after it; index 0 is read
            // again near the end to give the original its "PPA_background" Top tag.
            List<Shape> shNameStack = new List<Shape> { shName };

            int moveStackPos = 0;

            // Each entry pairs a copy colour with its downward path of 1.5 or 3 slide heights, so
            // the second copy travels twice as far in the same 0.5 s.
            Dictionary<Color, String> moveEffStack = new Dictionary<Color, String> { { PrimaryColor, "M 0 0 L 0 1.5 E" }, { SecondaryColor, "M 0 0 L 0 3 E" } };

            // Exactly two passes, each taking one colour and path entry by its position through
            // ElementAt(moveStackPos).
            while (moveStackPos < 2)

            {

                Shape shNameMove = null;

                if (shName.Type != MsoShapeType.msoPicture)

                {

                    // Size and rotation are set again after pasting, and the copy is centred on
                    // the original so that both start from the same spot.
                    shNameMove = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shName, false, true, true);

                    shNameMove.Width = shName.Width;

                    shNameMove.Rotation = shName.Rotation;

                    shNameMove.Height = shName.Height;

                    ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(shNameMove, shName);

                    // The pass's colour is also stored as a tag on the copy, under the name of the
                    // property it sets.
                    PowerPointTools2.PowerPointHelpers.SetShapeTag(shNameMove, "Fill.ForeColor.RGB", Conversion.ColorMatcher.ToBgrHex(moveEffStack.ElementAt(moveStackPos).Key).ToString());

                }

                else

                {

                    // Pictures take this branch, where a picture tinted in the pass's colour is
                    // added to the slide instead of a pasted copy.
                    shNameMove = ImageProcessing.ImageEffects.AddTintedPictureToSlide(senderSlide, shName, moveEffStack.ElementAt(moveStackPos).Key);

                }

                Effect eff2 = senderSlide.TimeLine.MainSequence.AddEffect(shNameMove, MsoAnimEffect.msoAnimEffectPathDown, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);

                eff2.Behaviors[1].MotionEffect.Path = moveEffStack.ElementAt(moveStackPos).Value;

                // Group items are paired by the same 1-based position in the original and the
                // copy. Fill is recoloured when the original item's fill is visible, while outline
                // and text are recoloured when the copy item's are.
                if (shName.Type == MsoShapeType.msoGroup)

                {

                    for (int shrangePos = 1; shrangePos <= shName.GroupItems.Count; shrangePos++)

                    {

                        Shape shItem = shNameMove.GroupItems[shrangePos];

                        if (shName.GroupItems[shrangePos].Fill.Visible == MsoTriState.msoTrue)

                        {

                            shItem.Fill.Solid();

                            shItem.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(moveEffStack.ElementAt(moveStackPos).Key);

                        }

                        if (shItem.Line.Visible == MsoTriState.msoTrue)

                        {

                            shItem.Line.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(moveEffStack.ElementAt(moveStackPos).Key);

                        }

                        if (shItem.HasTextFrame == MsoTriState.msoTrue)

                        {

                            if (shItem.TextFrame2.HasText == MsoTriState.msoTrue)

                            {

                                shItem.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(moveEffStack.ElementAt(moveStackPos).Key);

                            }

                        }

                    }

                }

                // Any exception while recolouring the copy itself is discarded, so the loop still
                // sets timing, records the copy and orders it.
                try

                {

                    if (shNameMove.Fill.Visible == MsoTriState.msoTrue)

                    {

                        shNameMove.Fill.Solid();

                        shNameMove.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(moveEffStack.ElementAt(moveStackPos).Key);

                    }

                    if (shNameMove.Line.Visible == MsoTriState.msoTrue)

                    {

                        shNameMove.Line.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(moveEffStack.ElementAt(moveStackPos).Key);

                    }

                    if (shNameMove.HasTextFrame == MsoTriState.msoTrue)

                    {

                        if (shNameMove.TextFrame2.HasText == MsoTriState.msoTrue)

                        {

                            shNameMove.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Conversion.ColorMatcher.ToBgrHex(moveEffStack.ElementAt(moveStackPos).Key);

                        }

                    }

                }

                catch { }

                // Same trigger, repeat count and duration as the original's effect, so all three
                // loops run in step.
                eff2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                eff2.Timing.RepeatCount = moveTimes;

                eff2.Timing.Duration = 0.5f;

                shNameStack.Add(shNameMove);

                // SetShapeZOrder receives the original's current index from FindShapeIndex minus
                // one.
                ShapeArrangement.ShapeArranger.GetInstance().SetShapeZOrder(shNameMove, PowerPointTools2.PowerPointHelpers.FindShapeIndex(shName) - 1);

                moveStackPos++;

            }

            // Tagging runs only after both copies exist; an exception anywhere here silently stops
            // the remaining tags and registrations.
            try

            {

                PowerPointTools2.PowerPointHelpers.SetShapeTag(shName, "Left", "0");

                Microsoft.Office.Interop.PowerPoint.ShapeRange shRange = PowerPointTools2.PowerPointHelpers.ToShapeRange(shNameStack);

                // One timestamp is taken once and written as the "opacity" tag of every shape, so
                // all three share the same value.
                var ticks = (DateTime.Now.Ticks).ToString();

                foreach (Shape shItem in shRange)

                {

                    // The original gets only the Left tag of "0" plus its Top tag after the loop;
                    // only the copies get Top "0".
                    if (shItem != shName)

                    {

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "Top", "0");

                    }

                    // Non-group shapes with non-empty text are tagged as font-colour shapes and
                    // have their text colour registered. Everything else, groups included, is
                    // tagged as a background group.
                    if (shItem.Type != MsoShapeType.msoGroup && shItem.HasTextFrame == MsoTriState.msoTrue && shItem.TextFrame2.HasText == MsoTriState.msoTrue && shItem.TextFrame2.TextRange.Text != string.Empty)

                    {

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "name", "PPA_font_color");

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "relationName", "PPA_font_color_Theme");

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "relationValue", "PPA_font_color");

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "opacity", ticks);

                        var index = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(senderSlide, PowerPointTools2.PowerPointHelpers.ResolveCoreColorRgb(shItem.TextFrame2.TextRange.Font.Fill.ForeColor), "");

                        // When RegisterShapeId returns -1, the colour tags are left unwritten.
                        if (index != -1)

                        {

                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "relationColor", SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());

                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "indexColor", index.ToString());

                        }

                    }

                    else

                    {

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "name", "PPA_group");

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "relationName", "PPA_background_color");

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "relationValue", "PPA_background_color");

                        PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "opacity", ticks);

                    }

                    // Fill is registered only when it is both solid and visible. Its index goes in
                    // "index", separate from "indexColor" for text and "lineIndex" for the
                    // outline, while "relationColor" is rewritten with the same value each time.
                    if (shItem.Fill.Type == MsoFillType.msoFillSolid)

                    {

                        if (shItem.Fill.Visible == MsoTriState.msoTrue)

                        {

                            var index = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(senderSlide, PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shItem.Fill.ForeColor), "");

                            if (index != -1)

                            {

                                PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "relationColor", SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());

                                PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "index", index.ToString());

                            }

                        }

                    }

                    if (shItem.Line.Visible == MsoTriState.msoTrue)

                    {

                        var index = SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(senderSlide, PowerPointTools2.PowerPointHelpers.ResolveColorRgb(shItem.Line.ForeColor), "");

                        if (index != -1)

                        {

                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "relationColor", SlideAnimation.SlideAnimator.ColorChoice.ColorKind.Color_Theme.ToString());

                            PowerPointTools2.PowerPointHelpers.SetShapeTag(shItem, "lineIndex", index.ToString());

                        }

                    }

                }

                // Both swap colours are registered as background colours whether or not any shape
                // in the range ended up using them.
                foreach (KeyValuePair<Color, String> moveEff in moveEffStack)

                {

                    SlideAnimation.SlideAnimator.GetInstance().RegisterShapeId(senderSlide, Conversion.ColorMatcher.ToBgrHex(moveEff.Key), "PPA_background_color");

                }

                PowerPointTools2.PowerPointHelpers.SetSlideTag(senderSlide, "name", "PPA_ripper_move_to_positon");

                // shNameStack[0] is the original shape, which was skipped by the Top "0" tag in
                // the loop.
                PowerPointTools2.PowerPointHelpers.SetShapeTag(shNameStack[0], "Top", "PPA_background");

                SlideAnimation.SlideAnimator.GetInstance().TagShapes(shRange, "");

            }

            catch

            {

            }

        }

    }

}
