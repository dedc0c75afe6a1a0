/*
 * Builds PowerPoint animation sequences that morph shapes into text or into target shapes and
 * back, draws a labelled reference grid on the selected slide, and copies one shape's animation to
 * another. The two morph methods follow the same steps. A forward pass adds morph effects, and
 * only the first of them plays after the previous animation. A reverse pass adds the opposite
 * morphs plus exit effects, RandomizeTriggerDelays staggers that reverse group, and
 * PlaceEffectsAtIndex moves all morphs to position 1 of slide0's sequence. DrawGridOverlay reuses
 * a tagged grid group whose column and row tags match instead of building a new one, while
 * CopyShapeAnimation tries PowerPoint's pickup and apply before copying effect by effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using PowerPointTools2;
using ShapeArrangement;
using Conversion;
using Resources3;
using App.Animation.Shared;

namespace SlideAnimation2
{
    internal partial class ShapeAnimator
    {
        /// <summary>
        /// Gives each effect in queue a trigger delay in seconds from 0 up to just under 1, walking
        /// the list from last to first; an empty list leaves nothing changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RandomizeTriggerDelays(List<Effect> queue)
        {
            int index = queue.Count;
            Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            float minDelay = 0f;
            float maxDelay = 1f;
            while (index-- > 0)
            {
                int milliseconds = random.Next(0, 1000);
                // milliseconds is 0 to 999 and NextDouble adds a fraction below 1, so 437 plus
                // 0.25 gives 437.25 / 1000 = 0.43725 seconds.
                float delay = System.Convert.ToSingle(milliseconds + random.NextDouble()) / 1000f;
                // Clamps the delay to [minDelay, maxDelay], that is 0 to 1 second. With the range above
                // this only guards against float rounding at the upper end.
                delay = ((delay > maxDelay) ? maxDelay : ((delay < minDelay) ? minDelay : delay));
                queue[index].Timing.TriggerDelayTime = delay;
            }
        }

        /// <summary>
        /// Morphs every shape in sdList toward text and back. morphEffects collects both directions
        /// so they are placed together, while reverseEffects holds the reverse morphs and exit
        /// effects whose delays get randomized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateShapesOnSlide(Slide slide0, List<Shape> sdList, Slide currentSlide, TextRange text)
        {
            bool isFirst = true;
            List<Effect> morphEffects = new List<Effect>();
            foreach (Shape item in sdList)
            {
                Effect effect = AddTextMorphEffect(item, text, true);
                // Only the first forward morph waits for the previous animation; the others start
                // with it, so all shapes morph at once.
                if (isFirst)
                {
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                    isFirst = false;
                }
                else
                {
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }
                morphEffects.Add(effect);
            }
            List<Effect> reverseEffects = new List<Effect>();
            isFirst = true;
            foreach (Shape shape in sdList)
            {
                Effect reverseEffect = AddTextMorphEffect(shape, text, false);
                // The first reverse morph keeps the trigger type AddTextMorphEffect gave it, which
                // separates the reverse group from the forward one; later reverse morphs play with
                // it.
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    reverseEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }
                // When currentSlide differs from slide0, its entry transition is cleared instead
                // of adding an exit effect; this runs once per shape with the same result.
                if (currentSlide != slide0)
                {
                    currentSlide.SlideShowTransition.EntryEffect = PpEntryEffect.ppEffectNone;
                }
                else
                {
                    // On slide0 the shape holding text gets an Appear effect flagged as Exit, so
                    // it disappears along with the reverse morphs; one such effect is added per
                    // shape in sdList.
                    Shape textShape = ShapeArranger.GetInstance().GetShapeFromTextRange(text);
                    Effect exitEffect = currentSlide.TimeLine.MainSequence.AddEffect(textShape, MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                    exitEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    exitEffect.Exit = MsoTriState.msoTrue;
                    reverseEffects.Add(exitEffect);
                }
                morphEffects.Add(reverseEffect);
                reverseEffects.Add(reverseEffect);
            }
            // Delays are randomized over exits and reverse morphs together, so shapes return at
            // scattered times within one second.
            RandomizeTriggerDelays(reverseEffects);
            // Only morphEffects, the forward and reverse morphs, is moved to position 1 of slide0's
            // sequence. The exit effects stay where AddEffect put them.
            GetInstance().PlaceEffectsAtIndex(slide0, morphEffects, 1);
        }

        /// <summary>
        /// Same flow as AnimateShapesOnSlide, but each source shape morphs into a target shape
        /// chosen by cycling through tarShapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AnimateShapesWithCycledTargets(Slide slide0, List<Shape> souShapes, Slide currentSlide, List<Shape> tarShapes)
        {
            int targetCount = tarShapes.Count;
            bool isFirst = true;
            List<Effect> morphEffects = new List<Effect>();
            int i;
            for (i = 0; i < souShapes.Count; i++)
            {
                // With 5 sources and 2 targets, targetIndex runs 0, 1, 0, 1, 0; an empty tarShapes
                // makes this throw DivideByZeroException as soon as there is a source.
                int targetIndex = i % targetCount;
                Effect effect = AddShapeMorphEffect(souShapes[i], tarShapes[targetIndex], true);
                if (isFirst)
                {
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                    isFirst = false;
                }
                else
                {
                    effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }
                morphEffects.Add(effect);
            }
            List<Effect> reverseEffects = new List<Effect>();
            isFirst = true;
            int j;
            for (j = 0; j < souShapes.Count; j++)
            {
                int targetIndex = j % targetCount;
                Effect reverseEffect = AddShapeMorphEffect(souShapes[j], tarShapes[targetIndex], false);
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    reverseEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                }
                if (currentSlide != slide0)
                {
                    currentSlide.SlideShowTransition.EntryEffect = PpEntryEffect.ppEffectNone;
                }
                else
                {
                    // The exit effect goes on the cycled target, so a target shared by several
                    // sources receives one exit effect per source.
                    Effect exitEffect = currentSlide.TimeLine.MainSequence.AddEffect(tarShapes[targetIndex], MsoAnimEffect.msoAnimEffectAppear, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                    exitEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    exitEffect.Exit = MsoTriState.msoTrue;
                    reverseEffects.Add(exitEffect);
                }
                morphEffects.Add(reverseEffect);
                reverseEffects.Add(reverseEffect);
            }
            RandomizeTriggerDelays(reverseEffects);
            GetInstance().PlaceEffectsAtIndex(slide0, morphEffects, 1);
        }

        /// <summary>
        /// Shows a col by row grid of lines and fractional position labels on the first selected
        /// slide, doing nothing when no slide is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawGridOverlay(int col = 20, int row = 20)
        {
            if (PowerPointHelpers.HasSelectedSlides(null))
            {
                Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                bool foundGrid = false;
                int gridNumber = 1;
                Shape existingGrid = null;
                foreach (Shape shape in slide.Shapes)
                {
                    // Only groups carrying the grid tag count as earlier grids. gridNumber ends as one
                    // more than the number found and becomes the suffix of the new grid's name.
                    if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(58462)) && shape.Type == MsoShapeType.msoGroup)
                    {
                        // A grid matches only if both its column and row tag values equal the
                        // requested numbers as strings; every other tagged grid is hidden, and if
                        // several match, the last one is kept.
                        if (PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(58484)) && PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(58484)) == col.ToString() && PowerPointHelpers.ShapeHasTag(shape, StringTable.GetString2(58510)) && PowerPointHelpers.GetShapeTagValue(shape, StringTable.GetString2(58510)) == row.ToString())
                        {
                            shape.Visible = MsoTriState.msoTrue;
                            foundGrid = true;
                            existingGrid = shape;
                        }
                        else
                        {
                            shape.Visible = MsoTriState.msoFalse;
                        }
                        gridNumber++;
                    }
                }
                if (foundGrid)
                {
                    ShapeArranger.GetInstance().SetShapeZOrder(existingGrid, 1);
                    return;
                }
                SizeF sizeF = PowerPointHelpers.GetSlideSize();
                // Clamping comes after the search, so a call with 0 looks for a grid tagged 0 and,
                // finding none, builds one tagged 1; clamping also keeps the cell sizes below from
                // dividing by zero.
                if (col < 1)
                {
                    col = 1;
                }
                if (row < 1)
                {
                    row = 1;
                }
                // For a 960 by 540 slide and a 20 by 20 grid, cells are 48 by 27 points.
                float cellWidth = sizeF.Width / (float)col;
                float cellHeight = sizeF.Height / (float)row;
                List<Shape> gridShapes = new List<Shape>();
                // col + 1 vertical lines cover both edges: for col 20 they sit at x = 0, 48, ...,
                // 960, each running from 20 points above the slide to 40 below its bottom edge,
                // with a label at the top.
                IEnumerator<int> enumerator = Enumerable.Range(0, col + 1).GetEnumerator();
                while (enumerator.MoveNext())
                {
                    int lineIndex = enumerator.Current;
                    Shape verticalLine = slide.Shapes.AddLine((float)lineIndex * cellWidth, -20f, (float)lineIndex * cellWidth, sizeF.Height + 40f);
                    verticalLine.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(105, 253, 91, 72));
                    Shape columnLabel = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, (float)lineIndex * cellWidth, 0f, 50f, 20f);
                    // The label is the line's fraction of the width, such as 5 / 20 = 0.25,
                    // formatted with a format string from StringTable.
                    columnLabel.TextFrame2.TextRange.Text = ((float)lineIndex / (float)col).ToString(StringTable.GetString2(56786));
                    columnLabel.TextFrame2.TextRange.Font.Size = 12f;
                    gridShapes.Add(verticalLine);
                    gridShapes.Add(columnLabel);
                }
                IEnumerator<int> enumerator2 = Enumerable.Range(0, row + 1).GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    int lineIndex = enumerator2.Current;
                    // Horizontal lines mirror the vertical ones, with row + 1 lines and their
                    // labels along the left edge.
                    Shape horizontalLine = slide.Shapes.AddLine(-20f, (float)lineIndex * cellHeight, sizeF.Width + 40f, (float)lineIndex * cellHeight);
                    horizontalLine.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(105, 253, 91, 72));
                    Shape rowLabel = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, (float)lineIndex * cellHeight, 50f, 20f);
                    rowLabel.TextFrame2.TextRange.Text = ((float)lineIndex / (float)row).ToString(StringTable.GetString2(56786));
                    rowLabel.TextFrame2.TextRange.Font.Size = 12f;
                    gridShapes.Add(horizontalLine);
                    gridShapes.Add(rowLabel);
                }
                // Two heavier, less transparent center lines cross at the slide middle; the first
                // FromArgb argument is alpha, 175 here against 105 for the grid lines.
                Shape centerLine = slide.Shapes.AddLine(sizeF.Width / 2f, -20f, sizeF.Width / 2f, sizeF.Height + 40f);
                centerLine.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(175, 253, 91, 72));
                centerLine.Line.Weight = 3f;
                gridShapes.Add(centerLine);
                centerLine = slide.Shapes.AddLine(-20f, sizeF.Height / 2f, sizeF.Width + 40f, sizeF.Height / 2f);
                centerLine.Line.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.FromArgb(175, 253, 91, 72));
                centerLine.Line.Weight = 3f;
                gridShapes.Add(centerLine);
                // All lines and labels are grouped into one shape of 2*(col+1) + 2*(row+1) + 2
                // items, which is 86 for a 20 by 20 grid.
                Shape grid = PowerPointHelpers.ToShapeRange(gridShapes).Group();
                grid.Name = StringTable.GetString2(58536) + gridNumber.ToString();
                // These three tags are what the search loop above reads, and they store the
                // clamped col and row, so a later call with the same values reuses this group.
                PowerPointHelpers.SetShapeTag(grid, StringTable.GetString2(58462), StringTable.GetString2(57888));
                PowerPointHelpers.SetShapeTag(grid, StringTable.GetString2(58484), col.ToString());
                PowerPointHelpers.SetShapeTag(grid, StringTable.GetString2(58510), row.ToString());
                ShapeArranger.GetInstance().SetShapeZOrder(grid, 1);
            }
        }

        /// <summary>
        /// Copies icon1's animation to icon2 and returns S_OK. It returns S_FAILED when icon1 has
        /// no effects or when a SystemException is thrown, which includes COMException from the
        /// interop calls. addm and reve choose how icon2's main-sequence effects are repositioned
        /// afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT CopyShapeAnimation(Shape icon1, Shape icon2, bool addm = false, bool reve = false)
        {
            if (!PowerPointHelpers.HasAnyEffect(icon1))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            SyvoMex.HRESULT hresult;
            try
            {
                Slide sourceSlide = PowerPointHelpers.GetOwningSlide(icon1);
                bool sourceHasInteractive = PowerPointHelpers.HasInteractiveEffect(icon1);
                // Each source effect is marked as main-sequence or not before anything changes,
                // because the fallback copy needs that split.
                Dictionary<Effect, bool> inMainSequence = new Dictionary<Effect, bool>();
                List<Effect> sourceEffects = PowerPointHelpers.GetAllEffects(icon1);
                foreach (Effect effect in sourceEffects)
                {
                    inMainSequence.Add(effect, (Sequence)effect.Parent == sourceSlide.TimeLine.MainSequence);
                }
                List<int> targetPositions = new List<int>();
                // icon2's original main-sequence positions are captured up front so reve can put
                // the new effects back at them after the old ones are deleted.
                List<Effect> oldTargetMainEffects = PowerPointHelpers.GetMainEffects(icon2);
                if (oldTargetMainEffects.Count > 0)
                {
                    foreach (Effect oldEffect in oldTargetMainEffects)
                    {
                        targetPositions.Add(oldEffect.Index);
                    }
                }
                int lastSourceIndex = -1;
                // When icon1's main effects are not the last in the sequence, lastSourceIndex holds the
                // highest index among them, ordered by EffectSlot. It stays -1 otherwise.
                if (PowerPointHelpers.HasMainSequenceEffect(icon1) && !PowerPointHelpers.IsLastMainEffectOf(icon1))
                {
                    List<Effect> sourceMainEffects = PowerPointHelpers.GetMainEffects(icon1);
                    // The EffectSlot selector is cached in a field on first use.
                    if (effectOrderSelector2 == null)
                    {
                        effectOrderSelector2 = new Func<Effect, int>(EffectSlot);
                    }
                    sourceMainEffects = Enumerable.OrderBy<Effect, int>(sourceMainEffects, effectOrderSelector2).ToList<Effect>();
                    lastSourceIndex = sourceMainEffects[sourceMainEffects.Count - 1].Index;
                }
                bool copiedNatively = false;
                // The native pickup and apply path runs only for AppType 0, appVersion at least 3
                // and no interactive effects on icon1. It counts as success only when icon2 ends
                // with as many effects as icon1 had.
                if ((int)AnimationStore.CurrentAnimation.AppType == 0 && (int)AnimationStore.CurrentAnimation.appVersion >= 3 && !sourceHasInteractive)
                {
                    icon1.PickupAnimation();
                    icon2.ApplyAnimation();
                    List<Effect> targetEffects = PowerPointHelpers.GetAllEffects(icon2);
                    copiedNatively = sourceEffects.Count == targetEffects.Count;
                }
                if (!copiedNatively)
                {
                    // In the fallback, every effect now on icon2 is deleted before copying one by
                    // one, including any that an unsuccessful native apply left behind.
                    List<Effect> oldTargetEffects = PowerPointHelpers.GetAllEffects(icon2);
                    foreach (Effect oldEffect in oldTargetEffects)
                    {
                        oldEffect.Delete();
                    }
                    Slide targetSlide = PowerPointHelpers.GetOwningSlide(icon2);
                    bool sameSlide = targetSlide == sourceSlide;
                    foreach (KeyValuePair<Effect, bool> keyValuePair in inMainSequence)
                    {
                        Effect sourceEffect = keyValuePair.Key;
                        if (!keyValuePair.Value)
                        {
                            // Each interactive effect gets a new interactive sequence of its own
                            // on the target slide.
                            Sequence sequence = targetSlide.TimeLine.InteractiveSequences.Add(-1);
                            Effect copiedEffect = AnimationTools.AnimationEffectManager.GetInstance().AddEffectCopy(sequence, sourceEffect, icon2, -1, true);
                            // A self-triggered effect is retriggered by icon2, and a trigger shape
                            // on the same slide is kept. When the slides differ, icon2 becomes the
                            // trigger.
                            if (sourceEffect.Timing.TriggerShape == icon1)
                            {
                                copiedEffect.Timing.TriggerShape = icon2;
                            }
                            else if (sameSlide)
                            {
                                copiedEffect.Timing.TriggerShape = sourceEffect.Timing.TriggerShape;
                            }
                            else
                            {
                                copiedEffect.Timing.TriggerShape = icon2;
                            }
                        }
                        else
                        {
                            AnimationTools.AnimationEffectManager.GetInstance().AddEffectCopy(targetSlide.TimeLine.MainSequence, sourceEffect, icon2, -1, false);
                        }
                    }
                }
                if (addm)
                {
                    if (PowerPointHelpers.HasMainSequenceEffect(icon2) && lastSourceIndex != -1)
                    {
                        List<Effect> targetMainEffects = PowerPointHelpers.GetMainEffects(icon2);
                        targetPositions.Clear();
                        int i = 0;
                        while (i < targetMainEffects.Count)
                        {
                            // With addm, icon2's main effects are moved to the slots right after
                            // icon1's last one, so lastSourceIndex = 7 with three effects gives positions 8,
                            // 9, 10.
                            targetPositions.Add(i++ + 1 + lastSourceIndex);
                        }
                        GetInstance().MoveEffectsToPositions(targetMainEffects, targetPositions);
                    }
                }
                else if (reve && targetPositions.Count > 0 && PowerPointHelpers.HasMainSequenceEffect(icon2))
                {
                    List<Effect> sortedTargetEffects = PowerPointHelpers.GetMainEffects(icon2);
                    if (effectOrderSelector == null)
                    {
                        effectOrderSelector = new Func<Effect, int>(EffectRank);
                    }
                    sortedTargetEffects = Enumerable.OrderBy<Effect, int>(sortedTargetEffects, effectOrderSelector).ToList<Effect>();
                    // Effects sorted by EffectRank take the saved positions pairwise, stopping at
                    // the shorter list, so saved positions 3 and 5 go to the first two sorted
                    // effects.
                    for (int index = 0; index < sortedTargetEffects.Count && index < targetPositions.Count; index++)
                    {
                        Effect targetEffect = sortedTargetEffects[index];
                        targetEffect.MoveTo(targetPositions[index]);
                    }
                }
                hresult = SyvoMex.HRESULT.S_OK;
            }
            catch (SystemException)
            {
                hresult = SyvoMex.HRESULT.S_FAILED;
            }
            return hresult;
        }
    }
}
