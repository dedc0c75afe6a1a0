/*
 * Builds PowerPoint animation sequences that reveal a line shape with a wipe, plus the point
 * shapes placed along it and each point's grouped text shapes, in three timing styles. In the
 * first, points are timed by position along one long wipe; in the second, each point and its text
 * take separate clicks; in the third, points and texts are revealed in batches. Each effect is
 * looked up through the shared reader: in the stream when one is given, otherwise in the file when
 * its name is non-empty. The lookup is keyed by role (line, point, or text with index 0 for
 * unflagged and 1 for flagged), and a default effect is added to the slide's main sequence only
 * when the lookup yields nothing. Candidates are sorted in place, so the caller's list is
 * reordered. Each method returns S_OK when it finishes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using System.IO;
using AnimationGroup = SlideAnimation.SlideAnimator.AnimationGroup;

namespace PowerPointAnimation2
{
    partial class SlideAnimator
    {
        #region NoInlining 方法

        /// <summary>
        /// Plays one wipe over the line on a click and starts every point together with it, delayed
        /// in proportion to the point's SortKey over totalLength, so a point appears as the wipe
        /// passes it. The wipe lasts 1.2 s per candidate plus 0.6 s: for 3 candidates it is 1.2 ×
        /// 3.5 = 4.2 s, and a candidate with SortKey 50 on a totalLength of 200 gets 50 / 200 × 4.2
        /// = 1.05 s. Text shapes follow their point shortly after, unflagged ones ascending and
        /// flagged ones descending.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static SyvoMex.HRESULT AddWipeSequence(Shape lineShape, float totalLength, List<SlideAnimation2.ShapeAnimator.ShapeCandidate> candidates, MsoAnimDirection direction, string effectFile = "", Stream effectStream = null,
    bool delayFlagged = false)
        {
            float stepDuration = 1.2F, lineDuration = stepDuration * (candidates.Count + 0.5F); Microsoft.Office.Interop.PowerPoint.Effect lineEffect = null; var slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(lineShape);
            // A stream takes precedence over a file; with neither, lineEffect stays null and the
            // default wipe below is added instead.
            if (effectStream != null) { lineEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeLine, 0), 1, lineShape); }
            else if (effectFile != "") { lineEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeLine, 0), 1, lineShape); }
            try
            {
                // An exception from adding the default wipe or from setting its direction is
                // swallowed here, so an imported effect whose direction cannot be set keeps its
                // own.
                if (lineEffect == null) { lineEffect = slide.TimeLine.MainSequence.AddEffect(lineShape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick); }
                lineEffect.EffectParameters.Direction = direction;
            }
            catch { }
            // The computed wipe length replaces any duration the imported effect carried, so the
            // point delays below stay in step with the wipe.
            lineEffect.Timing.Duration = lineDuration;
            // Sorting uses the candidates' own comparison; the delays come from SortKey rather
            // than from list position, so the order only decides the order in which effects are
            // appended.
            candidates.Sort();
            foreach (var candidate in candidates)
            {
                float delay = candidate.SortKey / totalLength * lineDuration; Microsoft.Office.Interop.PowerPoint.Effect pointEffect = null;
                if (effectStream != null) { pointEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimePoint, 0), 1, candidate.Shape); }
                else if (effectFile != "") { pointEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimePoint, 0), 1, candidate.Shape); }
                // When neither lookup nor the zoom fallback yields an effect, this candidate's
                // text shapes get no effects at all.
                if (pointEffect == null) { pointEffect = AddZoomWithKeyframes(slide, candidate.Shape); }
                if (pointEffect != null)
                {
                    // WithPrevious ties every point to the wipe's click, so the whole line plays
                    // on one click; each point lasts 0.6 s.
                    pointEffect.Timing.Duration = stepDuration * 0.5f; pointEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    pointEffect.Timing.TriggerDelayTime = delay;
                    // VisibleFlags is read in parallel with GroupedShapes, one flag per text shape
                    // in the same order, so it needs at least as many entries as there are grouped
                    // shapes.
                    int index = 0; foreach (Shape textShape in candidate.GroupedShapes)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect textEffect = null; bool flagged = candidate.VisibleFlags[index++];
                        if (effectStream != null) { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, flagged ? 1 : 0), 1, textShape); }
                        else if (effectFile != "") { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, flagged ? 1 : 0), 1, textShape); }
                        // Flagged text defaults to a descend effect and unflagged text to an
                        // ascend, matching the 1 and 0 lookup keys above.
                        if (textEffect == null) { textEffect = slide.TimeLine.MainSequence.AddEffect(textShape, flagged ? MsoAnimEffect.msoAnimEffectDescend : MsoAnimEffect.msoAnimEffectAscend, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick); }
                        if (textEffect != null)
                        {
                            // Text starts 20% into its point's zoom: with the 0.6 s point duration
                            // that is delay + 0.12 s.
                            textEffect.Timing.TriggerDelayTime = delay + pointEffect.Timing.Duration * 0.2f;
                            // With delayFlagged, flagged text also waits out its own duration.
                            // Duration is read here before the next line overwrites it, so the
                            // wait uses the imported or default effect's length rather than 0.6 s.
                            if (flagged) { if (delayFlagged) { textEffect.Timing.TriggerDelayTime = delay + pointEffect.Timing.Duration * 0.2f + textEffect.Timing.Duration; } }
                            textEffect.Timing.Duration = stepDuration * 0.5f; textEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        }
                    }
                }
            }
            return SyvoMex.HRESULT.S_OK;
        }
        #endregion
        #region NoInlining 方法

        /// <summary>
        /// Spreads the reveal over many clicks. The line wipes for 0.5 s on the first click. Then,
        /// for each candidate in sorted order, its point zooms in on its own click and its
        /// unflagged text shapes ascend one after another without further clicks. Finally its
        /// flagged text shapes descend together on one more click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static SyvoMex.HRESULT AddAscendDescendSequence(Shape lineShape, float totalLength, List<SlideAnimation2.ShapeAnimator.ShapeCandidate> candidates, MsoAnimDirection direction, string effectFile = "", Stream effectStream = null)
        {
            float duration = 0.5f;
            Microsoft.Office.Interop.PowerPoint.Effect lineEffect = null; var slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(lineShape);
            if (effectStream != null) { lineEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeLine, 0), 1, lineShape); }
            else if (effectFile != "") { lineEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeLine, 0), 1, lineShape); }
            try
            {
                if (lineEffect == null) { lineEffect = slide.TimeLine.MainSequence.AddEffect(lineShape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick); }
                lineEffect.EffectParameters.Direction = direction;
            }
            catch { }
            lineEffect.Timing.Duration = duration;
            // Trigger and delay are reset as well as the duration, so an imported line effect also
            // starts on its own click with no wait.
            lineEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
            lineEffect.Timing.TriggerDelayTime = 0f;
            candidates.Sort();
            foreach (var candidate in candidates)
            {
                Microsoft.Office.Interop.PowerPoint.Effect pointEffect = null;
                if (effectStream != null) { pointEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimePoint, 0), 1, candidate.Shape); }
                else if (effectFile != "") { pointEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimePoint, 0), 1, candidate.Shape); }
                if (pointEffect == null) { pointEffect = AddZoomWithKeyframes(slide, candidate.Shape); }
                if (pointEffect != null)
                {
                    pointEffect.Timing.Duration = duration;
                    // Each point takes its own click, so the number of clicks grows with the
                    // number of candidates.
                    pointEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                    pointEffect.Timing.TriggerDelayTime = 0f;
                    int index = 0; foreach (Shape textShape in candidate.GroupedShapes)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect textEffect = null; bool flagged = candidate.VisibleFlags[index++];
                        // Flagged text is skipped in this first pass and handled in the second, so
                        // within a candidate all unflagged text is appended before any flagged
                        // text.
                        if (flagged) { continue; }
                        if (effectStream != null) { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, 0), 1, textShape); }
                        else if (effectFile != "") { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, 0), 1, textShape); }
                        if (textEffect == null)
                        {
                            textEffect = slide.TimeLine.MainSequence.AddEffect(textShape, MsoAnimEffect.msoAnimEffectAscend, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        }
                        if (textEffect != null)
                        {
                            textEffect.Timing.TriggerDelayTime = 0f;
                            textEffect.Timing.Duration = duration;
                            // AfterPrevious chains the unflagged texts: each starts when the prior
                            // effect ends, e.g. three texts finish 1.5 s after the point's zoom.
                            textEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                        }
                    }
                    // The second pass restarts the flag index so it stays aligned with the grouped
                    // shapes, and isFirst makes only one click per candidate.
                    index = 0; bool isFirst = true; foreach (Shape textShape in candidate.GroupedShapes)
                    {
                        Microsoft.Office.Interop.PowerPoint.Effect textEffect = null; bool flagged = candidate.VisibleFlags[index++];
                        if (flagged)
                        {
                            if (effectStream != null) { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, 1), 1, textShape); }
                            else if (effectFile != "") { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, 1), 1, textShape); }
                            if (textEffect == null)
                            {
                                textEffect = slide.TimeLine.MainSequence.AddEffect(textShape, MsoAnimEffect.msoAnimEffectDescend, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                            }
                            if (textEffect != null)
                            {
                                textEffect.Timing.TriggerDelayTime = 0f;
                                textEffect.Timing.Duration = duration;
                                // The first flagged text takes a click and the rest play with it;
                                // a candidate with no flagged text adds no extra click.
                                textEffect.Timing.TriggerType = isFirst ? MsoAnimTriggerType.msoAnimTriggerOnPageClick : MsoAnimTriggerType.msoAnimTriggerWithPrevious; if (isFirst) { isFirst = false; }
                            }
                        }
                    }
                }
            }
            return SyvoMex.HRESULT.S_OK;
        }
        #endregion

        #region NoInlining 方法

        /// <summary>
        /// Reveals points and texts in batches around the line's 0.5 s wipe. With pointsFirst,
        /// every point zooms in together on one click before the wipe's click; otherwise the points
        /// are appended after the line and play with its wipe. Next, each candidate's unflagged
        /// text shapes play as one batch after the previous effect ends. Last, each candidate's
        /// flagged text shapes get one click per candidate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static SyvoMex.HRESULT AddStaggeredAnimation(Shape lineShape, float totalLength, List<SlideAnimation2.ShapeAnimator.ShapeCandidate> candidates, MsoAnimDirection direction, string effectFile = "", Stream effectStream = null, bool pointsFirst = false)
        {
            float duration = 0.5f;
            candidates.Sort();
            var slide2 = PowerPointTools2.PowerPointHelpers.GetOwningSlide(lineShape);
            // Only the first point waits for a click; the rest play with it, so all points appear
            // at once ahead of the line.
            if (pointsFirst)
            {
                Boolean isFirst = true;
                foreach (var candidate in candidates)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect pointEffect = null;
                    if (effectStream != null) { pointEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimePoint, 0), 1, candidate.Shape); }
                    else if (effectFile != "") { pointEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimePoint, 0), 1, candidate.Shape); }
                    if (pointEffect == null) { pointEffect = AddZoomWithKeyframes(slide2, candidate.Shape); }
                    if (pointEffect != null)
                    {
                        pointEffect.Timing.Duration = duration;
                        pointEffect.Timing.TriggerType = isFirst ? MsoAnimTriggerType.msoAnimTriggerOnPageClick : MsoAnimTriggerType.msoAnimTriggerWithPrevious; pointEffect.Timing.TriggerDelayTime = 0f; if (isFirst) { isFirst = false; }
                    }
                }
            }
            Microsoft.Office.Interop.PowerPoint.Effect lineEffect = null;
            if (effectStream != null) { lineEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeLine, 0), 1, lineShape); }
            else if (effectFile != "") { lineEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeLine, 0), 1, lineShape); }
            try
            {
                if (lineEffect == null) { lineEffect = slide2.TimeLine.MainSequence.AddEffect(lineShape, MsoAnimEffect.msoAnimEffectWipe, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick); }
                lineEffect.EffectParameters.Direction = direction;
            }
            catch { }
            // The direction is set a second time, and a failure to set it here is swallowed as
            // well.
            try { lineEffect.EffectParameters.Direction = direction; } catch { }
            // Duration, trigger and delay are reset so an imported line effect still takes its own
            // click and the 0.5 s length.
            lineEffect.Timing.Duration = duration;
            lineEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
            lineEffect.Timing.TriggerDelayTime = 0f;
            // Appended right after the line with WithPrevious, the points appear during the wipe
            // instead of on a separate click.
            if (!pointsFirst)
            {
                foreach (var candidate in candidates)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect pointEffect = null;
                    if (effectStream != null) { pointEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimePoint, 0), 1, candidate.Shape); }
                    else if (effectFile != "") { pointEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimePoint, 0), 1, candidate.Shape); }
                    if (pointEffect == null) { pointEffect = AddZoomWithKeyframes(slide2, candidate.Shape); }
                    if (pointEffect != null)
                    {
                        pointEffect.Timing.Duration = duration;
                        pointEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        pointEffect.Timing.TriggerDelayTime = 0f;
                    }
                }
            }

            // isFirst resets per candidate: its first unflagged text starts after the previous
            // effect and the rest play with it. For example, two candidates with two texts each
            // play A1 and A2 together, then B1 and B2 together 0.5 s later.
            foreach (var candidate in candidates)
            {
                int index = 0; bool isFirst = true;
                foreach (Shape textShape in candidate.GroupedShapes)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect textEffect = null; bool flagged = candidate.VisibleFlags[index++];
                    if (!flagged)
                    {
                        if (effectStream != null) { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, 0), 1, textShape); }
                        else if (effectFile != "") { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, 0), 1, textShape); }
                        if (textEffect == null)
                        {
                            textEffect = slide2.TimeLine.MainSequence.AddEffect(textShape, MsoAnimEffect.msoAnimEffectAscend, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        }
                        if (textEffect != null)
                        {
                            textEffect.Timing.TriggerDelayTime = 0f;
                            textEffect.Timing.Duration = duration;
                            textEffect.Timing.TriggerType = isFirst ? MsoAnimTriggerType.msoAnimTriggerAfterPrevious : MsoAnimTriggerType.msoAnimTriggerWithPrevious; if (isFirst) { isFirst = false; }
                        }
                    }
                }
            }
            // Flagged text is appended only after every candidate's unflagged text, so all
            // descends come after all ascends, one click per candidate that has flagged text.
            foreach (var candidate in candidates)
            {
                int index = 0; bool isFirst = true;
                foreach (Shape textShape in candidate.GroupedShapes)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect textEffect = null; bool flagged = candidate.VisibleFlags[index++];
                    if (flagged)
                    {
                        if (effectStream != null) { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(effectStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, 1), 1, textShape); }
                        else if (effectFile != "") { textEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(effectFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_TimeText, 1), 1, textShape); }
                        if (textEffect == null)
                        {
                            textEffect = slide2.TimeLine.MainSequence.AddEffect(textShape, MsoAnimEffect.msoAnimEffectDescend, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                        }
                        if (textEffect != null)
                        {
                            textEffect.Timing.TriggerDelayTime = 0f;
                            textEffect.Timing.Duration = duration;
                            textEffect.Timing.TriggerType = isFirst ? MsoAnimTriggerType.msoAnimTriggerOnPageClick : MsoAnimTriggerType.msoAnimTriggerWithPrevious; if (isFirst) { isFirst = false; }
                        }
                    }
                }
            }
            return SyvoMex.HRESULT.S_OK;
        }
        #endregion

    }
}
