/*
 * Builds PowerPoint animations on the slide that owns a given shape, adding every shape and effect
 * through that slide's main timeline sequence. Digits in text become new text boxes that flash
 * through every value up to or down from each number. A numeric text shape can be refilled with a
 * sorted list of random values that flash word by word. Highlight pulses and ripples draw unfilled
 * rings around shapes and animate their width, height and opacity. The range versions call the
 * single-shape methods and then change triggers so one click plays the whole set, and the ripple
 * rings are passed through GroupConsecutiveEffects, which splits effects into runs of adjacent,
 * chained entries before retiming each run.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Animation2;
using AnimationTools2;
using Conversion;
using EffectSequencing;
using Layout;
using PowerPointTools2;
using Resources3;
using ShapeArrangement;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateNumberSequence(Shape s, TextRange tr, bool yZPositionDir)
        {
            Slide thisSlide = PowerPointHelpers.GetOwningSlide(s);

            // Each maximal run of digits is recorded with the index just past its last digit. For
            // example, "Score 42 pts" yields ("42", 8), because the run starts at index 6 and the
            // space at index 8 closes it.
            string oriText = tr.Text;
            string tmpNumStr = "";
            List<KeyValuePair<string, int>> numbers = new List<KeyValuePair<string, int>>();
            int oriStrI = 0;

            foreach (char ch in oriText)
            {
                // Character codes 48 to 57 are the ASCII digits '0' to '9', so signs, decimal
                // points and group separators split or end a run.
                if (System.Convert.ToInt32(ch) >= 48 &&
                    System.Convert.ToInt32(ch) <= 57 )
                {
                    tmpNumStr += ch;
                }
                else if ( tmpNumStr != "" )
                {
                    numbers.Add(new KeyValuePair<string, int>(tmpNumStr, oriStrI));
                    tmpNumStr = "";
                }
                oriStrI++;
            }

            // A run that reaches the end of the text is never closed by a non-digit, so it is
            // added here with the text length as its end index.
            if (tmpNumStr != "")
            {
                numbers.Add(new KeyValuePair<string, int>(tmpNumStr, oriStrI));
                tmpNumStr = "";
            }

            foreach (KeyValuePair<string, int> kvp in numbers)
            {
                // A digit run above int.MaxValue cannot be converted and is skipped.
                int curInt;
                if (!int.TryParse(kvp.Key, out curInt))
                {
                    continue;
                }
                // Padding width equals the digit count for values below 1,000,000. Larger values
                // pad to 10, the digit count of int.MaxValue. Leading zeros in the source do not
                // count: "007" parses to 7, so its entries have width 1, although the box still
                // spans all three characters.
                int intMaxLength = 1;

                if (curInt < 10)
                {
                    intMaxLength = 1;
                }
                else if (curInt < 100)
                {
                    intMaxLength = 2;
                }
                else if (curInt < 1000)
                {
                    intMaxLength = 3;
                }
                else if (curInt < 10000)
                {
                    intMaxLength = 4;
                }
                else if (curInt < 100000)
                {
                    intMaxLength = 5;
                }
                else if (curInt < 1000000)
                {
                    intMaxLength = 6;
                }
                else
                {
                    intMaxLength = 10;
                }


                // Turns the exclusive end back into a 0-based start. For "42" ending at 8, this
                // gives start 6 and end 8.
                int startIndex = kvp.Value - kvp.Key.Length;
                int endIndex = kvp.Value;

                
                // The surrounding text is copied into separate boxes only when exactly one number
                // is found. With several numbers, only the number boxes are created.
                if (numbers.Count == 1)
                {
                    if (startIndex > 0)
                    {
                        // The text before the number gets its own box over the same bounds, with
                        // the same text and language.
                        TextRange mergedTr = tr.Characters(0, startIndex);

                        Shape sp = thisSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                                mergedTr.BoundLeft, mergedTr.BoundTop, mergedTr.BoundWidth, mergedTr.BoundHeight);

                        sp.TextFrame2.TextRange.Text = mergedTr.Text;
                        sp.TextFrame2.TextRange.LanguageID = mergedTr.LanguageID;

                        // The range is selected, then the source shape's formatting is picked up
                        // and applied to the new box.
                        mergedTr.Select();
                        s.PickUp();
                        sp.Apply();
                    }

                    if (endIndex < oriText.Length)
                    {
                        // PowerPoint character positions are 1-based, so end + 1 is the first
                        // character after the digits. The length is whatever remains of the text.
                        TextRange mergedTr = tr.Characters(kvp.Value + 1, oriText.Length - endIndex);

                        Shape sp = thisSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                                mergedTr.BoundLeft, mergedTr.BoundTop, mergedTr.BoundWidth, mergedTr.BoundHeight);

                        sp.TextFrame2.TextRange.Text = mergedTr.Text;
                        sp.TextFrame2.TextRange.LanguageID = mergedTr.LanguageID;

                        mergedTr.Select();
                        s.PickUp();
                        sp.Apply();
                    }
                }
                
                
                
                // Construct Distracting Strings with Numbers
                string mixedUpIntString = "";

                // The entry count is always curInt + 1. With yZPositionDir true and curInt 12, the
                // text is "00", "01", … "12" joined by the table separator. With false, it runs
                // from "12" down to "00".
                if (yZPositionDir)
                {
                    for (int i = 0; i <= curInt; i++)
                    {
                        if (mixedUpIntString == "")
                        {
                            mixedUpIntString = i.ToString().PadLeft(intMaxLength, '0');
                        }
                        else
                        {
                            mixedUpIntString += StringTable.GetString2(56770) + i.ToString().PadLeft(intMaxLength, '0');
                        }
                        
                    }
                }
                else
                {
                    for (int i = curInt; i >= 0; i--)
                    {
                        if (mixedUpIntString == "")
                        {
                            mixedUpIntString = i.ToString().PadLeft(intMaxLength, '0');
                        }
                        else
                        {
                            mixedUpIntString += StringTable.GetString2(56770) + i.ToString().PadLeft(intMaxLength, '0');
                        }
                    }
                }
                
                
                // Copy the Current Position of the Numbers
                TextRange curTr = tr.Characters(startIndex + 1, endIndex - startIndex);

                // The centre of the original digits is kept so the box can be recentred after it
                // is resized.
                PointF curPt = new PointF(
                         (curTr.BoundLeft + (float)(curTr.BoundWidth / 2)),
                         (curTr.BoundTop + (float)(curTr.BoundHeight / 2)));

                
                // Construct the New Shape inside the Same Position
                Shape curSp = thisSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                        curTr.BoundLeft, curTr.BoundTop, curTr.BoundWidth, curTr.BoundHeight);

                curSp.TextFrame2.TextRange.Text = mixedUpIntString;
                // The language of the number box is fixed to English (Australia) rather than
                // copied from the source range.
                curSp.TextFrame2.TextRange.LanguageID = MsoLanguageID.msoLanguageIDEnglishAUS;
                
                // Any failure while formatting or animating is swallowed. The box added above
                // stays on the slide with its text, but may have no effect or final size.
                try
                {
                    curSp.TextFrame2.TextRange.Font.Size = tr.Font.Size;
                    curSp.TextFrame2.TextRange.Font.Name = tr.Font.Name;
                    curSp.TextFrame2.TextRange.Font.Bold = tr.Font.Bold;

                    // The source shape's formatting is applied after the explicit font settings,
                    // so the applied formatting wins wherever the two overlap.
                    s.TextFrame2.TextRange.Select();
                    s.PickUp();
                    curSp.Apply();

                    // Spacing is set after Apply so the copied formatting cannot overwrite it. A
                    // false line rule makes SpaceWithin an absolute point value, here 0.
                    curSp.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
                    curSp.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = (float)0;

                    Effect curEff = thisSlide.TimeLine.MainSequence.AddEffect(
                                                curSp,
                                                Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashOnce,
                                                Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                                                Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

                    // The flash becomes a by-word text effect, so each entry in the sequence
                    // flashes in turn rather than the box flashing once as a whole.
                    curEff = thisSlide.TimeLine.MainSequence.ConvertToTextUnitEffect(
                                    curEff,
                                    Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord
                                    );

                    curEff.Timing.Duration = (float)0.5;

                    // With several numbers, every box starts with the previous effect, so they
                    // play together. A lone number keeps its on-click trigger.
                    if (numbers.Count > 1)
                    {
                        curEff.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }

                    float intervalTime = (float)50;

                    // A 50 interval for the character-separation duration property is handed to
                    // the shared copier for this effect.
                    AnimationCopier.GetInstance().CopyEffectAnimation(
                            AnimationCopier.AnimationProperty.AnimCharSepDur,
                            curSp,
                            curEff,
                            intervalTime);

                    // The box is widened to the full source shape and given the digits' line
                    // height, then moved so its centre is back on the original digits.
                    curSp.Width = s.Width;
                    curSp.Height = curTr.BoundHeight;
                    
                    ShapeArranger.GetInstance().MoveShapeCenterTo(curSp, curPt);

                }
                catch
                {
                    // ignored
                }
                
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillRandomNumbers(Shape s, bool yZPositionDir, bool decimalPlace, int numOfInt = 10, float lowBound = 0)
        {
            // Shapes without a text frame, and text that does not parse as a single float after
            // trimming, leave the shape untouched.
            if (ShapeArranger.GetInstance().HasTextFrameShape(s) == false)
            {
                return;
            }

            Slide thisSlide = PowerPointHelpers.GetOwningSlide(s);
            string shapeTxt = s.TextFrame2.TextRange.Text;

            float dblValue = 0;

            if (float.TryParse(shapeTxt.Trim(), out dblValue) != true)
            {
                return;
            }

            string result = "";
            // The shape's own value is always in the list, so it appears exactly once in the
            // result.
            List<float> numbers = new List<float> { dblValue };

            // set random
            Random rand = new Random(new RNGCryptoServiceProvider().GetHashCode());

            // Draws until numOfInt values exist. If the value equals lowBound the range is empty
            // and the loop never runs, leaving the single value. Each draw is uniform between
            // lowBound and the value. For value 100 and the defaults, nine draws fall in [0, 100).
            // A value below lowBound gives a range between the two in the same way.
            while (numbers.Count < numOfInt && dblValue != lowBound)
            {
                float rndV =
                    (float)rand.NextDouble() * (dblValue - lowBound) + lowBound;

                // Exact repeats are dropped, and the loop simply draws again.
                if (numbers.IndexOf(rndV) == -1)
                {
                    numbers.Add(rndV);
                }

            }

            // Ascending order puts the original value last when it is the maximum. With
            // yZPositionDir false the list is reversed, so it comes first.
            numbers.Sort();

            if (yZPositionDir == false)
            {
                numbers.Reverse();
            }

            foreach (float num in numbers)
            {
                float curNum = (float)num;

                // Every value, including the first, is preceded by the table separator.
                // decimalPlace chooses between the two table format strings.
                result +=
                StringTable.GetString2(56770) +
                    (decimalPlace ? curNum.ToString(StringTable.GetString2(56786)) : curNum.ToString(StringTable.GetString2(56778)));
            }

            // The shape's original text is replaced by the generated sequence.
            s.TextFrame2.TextRange.Text = result;
            s.TextFrame2.TextRange.LanguageID = MsoLanguageID.msoLanguageIDEnglishAUS;
            // An absolute 0-point line spacing is applied, the same as on the number boxes above.
            s.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoFalse;
            s.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = (float)0;

            // Same per-word flash as the number boxes, but applied to the source shape itself.
            Effect curEff = thisSlide.TimeLine.MainSequence.AddEffect(
                                            s,
                                            Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashOnce,
                                            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                                            Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

            curEff = thisSlide.TimeLine.MainSequence.ConvertToTextUnitEffect(
                                curEff,
                                Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord
                                );

            curEff.Timing.Duration = (float)0.5;
            // Every filled shape chains to the previous effect instead of waiting for its own
            // click.
            curEff.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Effect AddHighlightPulse(Shape s)
        {
            PointF currLocation = GeometryHelper.GetShapeCenter(s);
            
            float currDist = (float)5;
            // The full diagonal is used as the ring's inner diameter. A 100 x 60 shape gives about
            // 116.6, so the oval is 116.6 + 2 * 5 = 126.6 wide. A square uses its own width instead,
            // so 100 x 100 gives a 110 oval.
            float radius = (float)(
                Math.Sqrt(
                    Math.Pow(s.Width, 2) +
                    Math.Pow(s.Height, 2)));

            if (s.Width == s.Height)
            {
                radius = s.Width;
            }

            Slide curSlide = PowerPointHelpers.GetOwningSlide(s);

            // The ring is centred on the shape. For a 100 x 60 shape with centre (200, 150), the
            // oval is 126.6 wide with its left edge at about 200 − 58.3 − 5 = 136.7.
            Shape newBound = curSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval,
                                currLocation.X - (float)(radius / 2) - currDist,
                                currLocation.Y - (float)(radius / 2) - currDist,
                                (float)(radius) + (float)(2 * currDist),
                                (float)(radius) + (float)(2 * currDist));

            // Only the outline is drawn: a 2-point orange-red line with no fill.
            newBound.Fill.Visible = MsoTriState.msoFalse;
            newBound.Line.Visible = MsoTriState.msoTrue;
            newBound.Line.Weight = (float)2;
            newBound.Line.ForeColor.RGB =
                ColorMatcher.ToBgrHex(System.Drawing.Color.OrangeRed);

            // A custom effect triggered on click. Its built-in first behavior has its delay
            // cleared before the property behaviors are appended.
            Effect curEff = curSlide.TimeLine.MainSequence.AddEffect(
                                            newBound,
                                            Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom,
                                            Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                                            Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick);

            curEff.Behaviors[1].Timing.TriggerDelayTime = (float)0;

            // Two Types of Behaviors Required for the Visualization
            AnimationBehavior sizeAb = curEff.Behaviors.Add(
                                       Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);

            sizeAb.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth;
            // A 0.01 delay plus a 0.49 duration makes each behavior end at 0.5 seconds.
            sizeAb.Timing.TriggerDelayTime = 0.01F;
            sizeAb.Timing.Duration = (float)0.49;

            // a bit horizontal
            AnimationPoint sizeAp = sizeAb.PropertyEffect.Points.Add();
            // Width grows from 0 to 102% of the final width by 85% of the behavior, then settles
            // back to 100%.
            sizeAp.Time = 0.0F;
            sizeAp.Value = 0;
            sizeAp = sizeAb.PropertyEffect.Points.Add();
            sizeAp.Time = 0.85F;
            sizeAp.Value = "#ppt_w*1.02";
            sizeAp = sizeAb.PropertyEffect.Points.Add();
            sizeAp.Time = 1.0F;
            sizeAp.Value = "#ppt_w";

            sizeAb = curEff.Behaviors.Add(
                                       Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);

            // Height uses the same keyframes as width, so the oval grows evenly.
            sizeAb.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimHeight;
            sizeAb.Timing.TriggerDelayTime = 0.01F;
            sizeAb.Timing.Duration = (float)0.49;

            // a bit vertical
            sizeAp = sizeAb.PropertyEffect.Points.Add();
            sizeAp.Time = 0.0F;
            sizeAp.Value = 0;
            sizeAp = sizeAb.PropertyEffect.Points.Add();
            sizeAp.Time = 0.85F;
            sizeAp.Value = "#ppt_h*1.02";
            sizeAp = sizeAb.PropertyEffect.Points.Add();
            sizeAp.Time = 1.0F;
            sizeAp.Value = "#ppt_h";

            sizeAb = curEff.Behaviors.Add(
                                       Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);

            // Opacity eases from fully opaque to 0.9 at 80% of the behavior, then fades to
            // transparent by its end.
            sizeAb.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimOpacity;
            sizeAb.Timing.TriggerDelayTime = 0.01F;
            sizeAb.Timing.Duration = (float)0.49;

            // Fading Time!
            sizeAp = sizeAb.PropertyEffect.Points.Add();
            sizeAp.Time = 0.0F;
            sizeAp.Value = 1;
            sizeAp = sizeAb.PropertyEffect.Points.Add();
            sizeAp.Time = 0.8F;
            sizeAp.Value = 0.9F;
            sizeAp = sizeAb.PropertyEffect.Points.Add();
            sizeAp.Time = 1.0F;
            sizeAp.Value = 0;

            // The effect is returned so a caller can change its trigger, as AddHighlightPulses
            // does.
            return curEff;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHighlightPulses(ShapeRange sr)
        {
            bool isFirstPass = true;

            // Shapes are processed in range order. An empty range adds nothing.
            foreach (Shape s in sr)
            {
                Effect curEff = AddHighlightPulse(s);

                // The first pulse keeps its on-click trigger. Every later pulse plays after the
                // previous one, so a single click runs them in sequence.
                if (isFirstPass)
                {
                    isFirstPass = false;
                    continue;
                }

                curEff.Timing.TriggerType =
                    Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
               
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Microsoft.Office.Interop.PowerPoint.Effect> GroupConsecutiveEffects(
                            List<Effect> effs, int speedColor = 10)
        {
            // Effects are ordered by their position in the timeline, so adjacency can be judged
            // from consecutive Index values.
            List<Microsoft.Office.Interop.PowerPoint.Effect> effsSortedByShapeOrderIndex =
                   effs.OrderBy(e => e.Index).ToList();

            int lastEffIndex = -1;
            List<EffectTimeline> vLoop = new List<EffectTimeline>();
            EffectTimeline cGroup = null;

            foreach (Microsoft.Office.Interop.PowerPoint.Effect e in effsSortedByShapeOrderIndex)
            {
                // The first effect always opens the first group.
                if (lastEffIndex == -1)
                {
                    cGroup = new EffectTimeline(e);
                    lastEffIndex = e.Index;
                }
                else
                {
                    // An effect joins the current group only if it sits directly after the last
                    // one and chains to it (with or after previous). Indices 3, 4 and 6, with 4
                    // set to with previous, give groups {3, 4} and {6}. An on-click effect always
                    // starts a new group.
                    if (lastEffIndex == (e.Index - 1) &&
                            (e.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious ||
                             e.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious))
                    {
                        if (cGroup != null)
                        {
                            cGroup.AddEffect(e);
                            lastEffIndex = e.Index;
                            continue;
                        }
                    }

                    // The finished group is stored as a new timeline built from its effect groups,
                    // and the current effect starts the next group.
                    vLoop.Add(new EffectTimeline(cGroup.EffectGroups));
                    cGroup = new EffectTimeline(e);
                    lastEffIndex = e.Index;
                }
            }

            // The last group is added as it stands, since no later effect closes it.
            vLoop.Add(cGroup);

            List<Microsoft.Office.Interop.PowerPoint.Effect> temp =
                new List<Microsoft.Office.Interop.PowerPoint.Effect>();

            // Each group is retimed with speedColor and zero offsets. Only non-empty results are
            // appended, in group order, to the flat list returned.
            foreach (EffectTimeline g in vLoop)
            {
                List<Microsoft.Office.Interop.PowerPoint.Effect> tmp =
                    g.GetRetimedEffects(
                         speedColor,
                         0.0f, 0.0f,
                         false, false, false);

                if (tmp != null && tmp.Count > 0)
                {
                    temp.AddRange(tmp.ToArray());
                }
            }

            return temp;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRippleEffect(Shape s, bool runOver)
       {
            PointF currLocation = GeometryHelper.GetShapeCenter(s);
            
            float currDist = (float)1;
            float incStep = (float)40;
            // The half diagonal is used here, unlike the full diagonal in AddHighlightPulse. A 100
            // x 60 shape gives about 58.3. A square uses its full width, so 100 x 100 gives 100.
            float radius = (float)(
                Math.Sqrt(
                    Math.Pow(s.Width, 2) +
                    Math.Pow(s.Height, 2)) / 2);

            if (s.Width == s.Height)
            {
                radius = s.Width;
            }

            Slide curSlide = PowerPointHelpers.GetOwningSlide(s);

            List<Effect> effects = new List<Effect>();

            // Three concentric rings are drawn.
            for (int loopCounter = 0; loopCounter < 3; loopCounter++)
            {
                Shape newBound = curSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval,
                                currLocation.X - (float)(radius / 2) - currDist,
                                currLocation.Y - (float)(radius / 2) - currDist,
                                (float)(radius) + (float)(2 * currDist),
                                (float)(radius) + (float)(2 * currDist));

                // The margin grows by 40 after each ring, giving 1, 41 and 81. The oval widths are
                // radius + 2, radius + 82 and radius + 162.
                currDist += incStep;

                // Rings are a 2-point light grey outline with no fill.
                newBound.Fill.Visible = MsoTriState.msoFalse;
                newBound.Line.Visible = MsoTriState.msoTrue;
                newBound.Line.Weight = (float)2;
                newBound.Line.ForeColor.RGB =
                    ColorMatcher.ToBgrHex(System.Drawing.Color.FromArgb(217, 217, 217));

                // Each ring gets an on-click effect from the shared helper.
                Effect curEff = AnimationHelper.AddShapeEffect(
                                                curSlide.TimeLine.MainSequence,
                                                newBound,
                                                Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,
                                                Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick,
                                                -1);

                // Each ring's effect lasts 2 seconds.
                curEff.Timing.Duration = (float)2;

                effects.Add(curEff);

                curEff.Behaviors[1].Timing.TriggerDelayTime = (float)0;
            
                // When runOver is true, the first ring keeps its on-click trigger. The other
                // rings, or every ring when runOver is false, start with the previous effect at
                // delays of 0, 0.75 and 1.5 seconds, so the rings spread outward one after
                // another.
                if ((loopCounter != 0) || (runOver == false))
                {
                    curEff.Timing.TriggerType =
                        Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;

                    curEff.Timing.TriggerDelayTime = (float)(loopCounter * (float)0.75);
                }

                // Two Types of Behaviors Required for the Visualization
                AnimationBehavior sizeAb = curEff.Behaviors.Add(
                                           Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);

                // The width, height and opacity behaviors repeat the pulse pattern over 2 seconds.
                // The size peaks at 102% at 70% of the behavior.
                sizeAb.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimWidth;
                sizeAb.Timing.TriggerDelayTime = 0.01F;
                sizeAb.Timing.Duration = (float)2;

                // a bit horizontal
                AnimationPoint sizeAp = sizeAb.PropertyEffect.Points.Add();
                sizeAp.Time = 0.0F;
                sizeAp.Value = 0;
                sizeAp = sizeAb.PropertyEffect.Points.Add();
                sizeAp.Time = 0.7F;
                sizeAp.Value = "#ppt_w*1.02";
                sizeAp = sizeAb.PropertyEffect.Points.Add();
                sizeAp.Time = 1.0F;
                sizeAp.Value = "#ppt_w";

                sizeAb = curEff.Behaviors.Add(
                                           Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);

                sizeAb.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimHeight;
                sizeAb.Timing.TriggerDelayTime = 0.01F;
                sizeAb.Timing.Duration = (float)2;

                // a bit vertical
                sizeAp = sizeAb.PropertyEffect.Points.Add();
                sizeAp.Time = 0.0F;
                sizeAp.Value = 0;
                sizeAp = sizeAb.PropertyEffect.Points.Add();
                sizeAp.Time = 0.7F;
                sizeAp.Value = "#ppt_h*1.02";
                sizeAp = sizeAb.PropertyEffect.Points.Add();
                sizeAp.Time = 1.0F;
                sizeAp.Value = "#ppt_h";

                sizeAb = curEff.Behaviors.Add(
                                           Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty);

                sizeAb.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimOpacity;
                sizeAb.Timing.TriggerDelayTime = 0.01F;
                sizeAb.Timing.Duration = (float)2;

                // Fading Time!
                sizeAp = sizeAb.PropertyEffect.Points.Add();
                sizeAp.Time = 0.0F;
                sizeAp.Value = 1;
                sizeAp = sizeAb.PropertyEffect.Points.Add();
                // Ripples fade further than pulses, to 0.6 at the 70% point, before vanishing.
                sizeAp.Time = 0.7F;
                sizeAp.Value = 0.6F;
                sizeAp = sizeAb.PropertyEffect.Points.Add();
                sizeAp.Time = 1.0F;
                sizeAp.Value = 0;
            
            }
                        
            // The three ring effects go through the grouping and retiming step, and the returned
            // list is not kept.
            GroupConsecutiveEffects(effects);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRippleEffects(ShapeRange sr)
        {
            bool isFirstPass = true;

            foreach (Shape s in sr)
            {
                // Only the first shape's ripple starts on a click. Every later shape's rings start
                // with the previous effect, so all ripples follow from that one click.
                AddRippleEffect(s, isFirstPass);
                if (isFirstPass)
                {
                    isFirstPass = false;
                }
            }
        }

    }
}
