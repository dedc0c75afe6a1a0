/*
 * Supports PowerPoint animation work through static helpers over the interop Effect, Sequence and
 * Slide objects. Effects are sorted into enter, exit, emphasis, path or custom classes by where
 * their MsoAnimEffect value falls. Slide timings are summed by walking each slide's main sequence.
 * New effects are added with a Custom-then-Appear fallback, while default effect orderings,
 * display groups and per-effect parameter choices come from fixed tables, two of them memoized in
 * static dictionaries. Per-class usage counts are kept as delimited text in an encrypted XML data
 * file, read by LoadEffectUsage and written back by SaveEffectUsage, IncrementEffectUsage or
 * SaveAllEffectUsage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerPointTools2;
using AnimationModels;
using System.Runtime.CompilerServices;

namespace AnimationTools2
{
    /// <summary>
    /// All methods and fields here are static, so every caller in the process shares the same
    /// effect lists and display-group lookups once they have been built.
    /// </summary>
    class AnimationHelper
    {
        /// <summary>
        /// Two-level memo for GetEffectShow: the outer key is the effect class and the inner key is
        /// the effect value. An inner dictionary is created the first time a class is asked for. An
        /// entry is stored only when the effect hits a switch case, so unmatched effects are
        /// recomputed on each call. Nothing ever removes entries.
        /// </summary>
        private static Dictionary<SyvoMex.EffectTypeClassType, Dictionary<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect, SyvoMex.EffectTypeShow>> effectShowCache = new Dictionary<SyvoMex.EffectTypeClassType, Dictionary<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect, SyvoMex.EffectTypeShow>>();

        /// <summary>
        /// Map from class to ordered effects, built lazily by GetAllEffectLists or
        /// GetEffectListForClass the first time either runs while it is empty. Both hand out this
        /// same dictionary or its lists rather than copies, so a caller that edits what it receives
        /// changes what every later caller gets.
        /// </summary>
        private static Dictionary<SyvoMex.EffectTypeClassType, List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>> effectListMap = new Dictionary<SyvoMex.EffectTypeClassType, List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>>();

        /// <summary>
        /// Pairs an effect with the number of times it was used, as stored in the data file's usage
        /// text. Sorting a list of these with the default comparer puts the highest count first,
        /// and a caller can sort that way before calling SaveEffectUsage.
        /// </summary>
        public class EffectUsage:IComparable
        {
            /// <summary>
            /// Written to the file as its integer value and restored in LoadEffectUsage by casting
            /// that integer back to the enum.
            /// </summary>
            public Microsoft.Office.Interop.PowerPoint.MsoAnimEffect EffectType;
            /// <summary>
            /// Usage count. IncrementEffectUsage adds one to it in place, which works because
            /// EffectUsage is a class and the list holds references to its instances.
            /// </summary>
            public Int32 Count;

            /// <summary>
            /// Stores both values as given, with no range check, so zero or negative counts pass
            /// through unchanged.
            /// </summary>
            public EffectUsage(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect Data,Int32 Num)
            {
                this.EffectType=Data;
                this.Count=Num;
            } 

            /// <summary>
            /// Orders by Count, highest first. Any failure inside the try, such as obj not being an
            /// EffectUsage or being null, is swallowed and reported as equal.
            /// </summary>
            public int CompareTo(object obj)
            {
                try
                {
                    // A null obj casts without error, so for null the failure comes from reading
                    // ef.Count. An object of the wrong type throws here instead. Either way,
                    // control reaches the empty catch.
                    EffectUsage ef=(EffectUsage)obj;

                    // Negating the ascending comparison reverses the order. For counts 5 and 2,
                    // 5.CompareTo(2) is 1, and multiplying by -1 gives -1, so the item with 5
                    // sorts before the one with 2.
                    return this.Count.CompareTo(ef.Count) * -1;
                }
                catch (Exception)
                {
                }

                // Reached only when the cast or the field read threw. Because no exception leaves
                // the method, a sort that meets such a pair carries on and treats the two as
                // equal.
                return 0;
            }
        }

        /// <summary>
        /// Tests whether the effect's class, as computed by GetEffectClass, shares at least one set
        /// bit with mask. Mask therefore acts as a bit set over class values and can select several
        /// classes at once. If reading the effect fails, the method instead tests the bit of mask
        /// with value 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean MatchesEffectMask(Int32 mask,Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            try
            {
                // Reads EffectType once before classifying. If this COM call throws, control skips
                // the class test and goes straight to the fallback below.
                Microsoft.Office.Interop.PowerPoint.MsoAnimEffect Temp= effect.EffectType;

                // The class enum value is cast to an integer and ANDed with mask, and any non-zero
                // overlap counts as a match. GetEffectClass can itself throw from its Exit read,
                // and that exception also lands in this catch.
                return (mask & (Int32)(AnimationHelper.GetEffectClass(effect))) > 0;
            }
            catch
            {
            }

            // Fallback for an effect that could not be read. The result then depends only on mask,
            // not on the effect.
            return (mask & 4)>0;            
        }

        /// <summary>
        /// Classifies a raw effect value without touching any Effect object. It uses the same value
        /// ranges as GetEffectClass, but the exit flag comes from the caller. Custom is checked
        /// first. Values below ChangeFillColor split into enter or exit by isExit, values from
        /// PathCircle upward are paths, and everything in between is emphasis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.EffectTypeClassType ClassifyEffectId(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectType,Boolean isExit)
        {
            try
            {
                // Custom has to be tested before the range checks, because its value lies below
                // ChangeFillColor and would otherwise be classed as enter or exit.
                if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom)
                {
                    return SyvoMex.EffectTypeClassType.anim_Custom;
                }
                else if (effectType < Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor)
                {
                    // Only in this lowest range does isExit matter. The path and emphasis results
                    // ignore it.
                    if (isExit == false)
                    {
                        return SyvoMex.EffectTypeClassType.anim_Enter;
                    }
                    else
                    {
                        return SyvoMex.EffectTypeClassType.anim_Exit;
                    }
                }
                else if (effectType >= Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCircle)
                {
                    // The test has no upper bound, so every value at or above PathCircle is
                    // classed as a path.
                    return SyvoMex.EffectTypeClassType.anim_Path;
                }
                else
                {
                    // Emphasis is whatever remains: values from ChangeFillColor up to, but not
                    // including, PathCircle.
                    return SyvoMex.EffectTypeClassType.anim_Emphasize;
                }
            }
            catch
            {
            }

            // Emphasis is the result if the classification block throws.
            return SyvoMex.EffectTypeClassType.anim_Emphasize;
        }

        /// <summary>
        /// Classifies a live Effect the same way ClassifyEffectId classifies a raw value, but takes
        /// the exit flag from the effect itself. Exit is read only for effects that
        /// IsSupportedEffect accepts. For any other effect the flag stays false, so an unsupported
        /// effect in the lowest range is reported as enter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.EffectTypeClassType GetEffectClass(Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            Boolean isExit=false;

            if (AnimationHelper.IsSupportedEffect(effect) == false)
            {
                isExit = false;
            }
            else
            {
                // This read sits outside the try below, so a COM failure here propagates to the
                // caller instead of yielding emphasis. MatchesEffectMask catches it.
                isExit = (effect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue);
            }
            
            try
            {
                // EffectType is read again here after IsSupportedEffect has already read it. A
                // failure at this point returns emphasis through the catch.
                Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectType = effect.EffectType;

                if (effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom)
                {
                    return SyvoMex.EffectTypeClassType.anim_Custom;
                }
                else if (effectType < Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor)
                {
                    if (isExit == false)
                    {
                        return SyvoMex.EffectTypeClassType.anim_Enter;
                    }
                    else
                    {
                        return SyvoMex.EffectTypeClassType.anim_Exit;
                    }
                }
                else if (effectType >= Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCircle)
                {
                    return SyvoMex.EffectTypeClassType.anim_Path;
                }
                else
                {
                    return SyvoMex.EffectTypeClassType.anim_Emphasize;
                }
            }
            catch
            {
            }

            // Fallback when EffectType cannot be read: such an effect counts as emphasis.
            return SyvoMex.EffectTypeClassType.anim_Emphasize;
        }

        /// <summary>
        /// Accepts effects whose value lies in the inclusive range Appear through Flip, plus Fold
        /// as an explicit extra. Custom, the path range and every other value return false, as does
        /// an effect whose type cannot be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean IsSupportedEffect(Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectType = effect.EffectType;

                return  ((effectType >= Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear && effectType <= Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlip) ||
                    effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFold);
            }
            catch
            {
            }

            // Any exception while reading the effect counts as unsupported.
            return false;
        }

        /// <summary>
        /// True only for an effect that passes the same type test as IsSupportedEffect and whose
        /// Exit flag is msoTrue. Any other tri-state value, or any read failure, gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean IsSupportedExitEffect(Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectType = effect.EffectType;

                if ((effectType >= Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear && effectType <= Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlip) ||
                    effectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFold)
                {
                    return effect.Exit == Microsoft.Office.Core.MsoTriState.msoTrue;
                }
            }
            catch
            {
            }

            // Reached for types outside the accepted set and after any exception.
            return false;
        }

        /// <summary>
        /// 计算指定的动画效果，在它所在的时间轴中，被开始执行让过的时间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Single GetEffectStartTime(Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
                // Result stays 0 unless the effect is found in its slide's main sequence. So an
                // effect that is not there, one whose shape's parent is not a Slide, and any
                // failure before the match all give 0.
                Single Result = 0;

                try
                {
                    //获取动画所在的幻灯片
                    Microsoft.Office.Interop.PowerPoint.Slide slide = effect.Shape.Parent as Microsoft.Office.Interop.PowerPoint.Slide;
                    // Running finish time of the effects already passed. It is built up the same
                    // way GetSlideDuration builds its total, but without the repeat, auto-reverse
                    // or text-unit multipliers.
                    Single elapsed = 0;
                    // Walks the main sequence in order. Interactive trigger sequences on the slide
                    // are not visited, so effects that live only there always give 0.
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect item in slide.TimeLine.MainSequence)
                    {
                        // Compares the loop item with the requested effect object. On a match, the
                        // target's own trigger delay is added to the time already elapsed before
                        // it.
                        if (effect == item)
                        {
                            //记录该动画开始前已经过的时间
                            Result = elapsed + effect.Timing.TriggerDelayTime;
                            // Stops at the target so that effects after it do not change the
                            // result.
                            break;
                        }

                        // On-click and after-previous effects both run after what came before, so
                        // their duration plus delay is appended to elapsed. Example: an on-click
                        // effect of 2 s with a 0.5 s delay moves elapsed from 0 to 2.5.
                        if (item.Timing.TriggerType != Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                        {
                            elapsed += item.Timing.Duration + item.Timing.TriggerDelayTime;
                        }
                        else
                        {
                            // A with-previous effect starts together with the one before it, so it
                            // can only extend elapsed, and only when its own duration plus delay
                            // exceeds elapsed. Example: with elapsed at 2.5, a 1 s with-previous
                            // effect leaves it at 2.5, while a 4 s one raises it to 4. A target
                            // reached next with a 0.3 s delay then starts at 4.3.
                            if (elapsed < (item.Timing.Duration + item.Timing.TriggerDelayTime))
                            {
                                elapsed = (item.Timing.Duration + item.Timing.TriggerDelayTime);
                            }
                        }
                    }
                }
                catch
                {
                }

            // The value is in the same seconds unit as the Timing durations and delays it was
            // summed from.
            return Result;
        }

        /// <summary>
        /// 计算指定幻灯片上已经设置的动画效果的时间长度
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Single GetSlideDuration(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            // Total playing time of the main sequence, with each effect's duration scaled by
            // repeats, auto-reverse and text units. Result is set only after the loop, so a
            // failure on any effect discards the partial total and returns 0.
            Single Result = 0;

            try
            {
                // Needed only for the slide count used to test how long a media effect keeps
                // playing.
                Microsoft.Office.Interop.PowerPoint.Presentation presentation = slide.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;

                // Running total in seconds, grown by sequential steps and raised by with-previous
                // effects.
                Single totalTime = 0;

                // Effects are summed in main-sequence order. Interactive trigger sequences are not
                // included.
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in slide.TimeLine.MainSequence)
                {
                        if (effect.EffectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPlay
                            || effect.EffectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPause
                            || effect.EffectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPlayFromBookmark
                            || effect.EffectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaStop)
                        {
                            // Media effects that loop until stopped, or that keep playing across
                            // at least as many slides as the presentation has, have no finite end
                            // on this slide, so they are left out of the total. Other media
                            // effects are timed like any other effect.
                            if (effect.EffectInformation.PlaySettings.LoopUntilStopped == Microsoft.Office.Core.MsoTriState.msoTrue || effect.EffectInformation.PlaySettings.StopAfterSlides >= presentation.Slides.Count)
                            {
                                continue;
                            }

                        }

                        // Multiplier for how many times the effect's duration is played. It starts
                        // at a single play.
                        Int32 nReatCount = 1;
                        // A RepeatCount of zero or less is treated as a single play.
                        if (effect.Timing.RepeatCount > 0)
                        {
                            nReatCount = effect.Timing.RepeatCount;
                        }

                        // Auto-reverse plays the animation forward and then back, so the
                        // multiplier doubles. Example: RepeatCount 3 with auto-reverse gives 6.
                        if (effect.Timing.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            nReatCount *= 2;
                        }

                        //按字符或单词播放时，乘以文本单元的数量
                        if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(effect.Shape) && effect.EffectInformation.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter)
                        {
                            // For character-by-character animation on a shape with editable text,
                            // the multiplier is scaled by the character count that ShapeArranger
                            // reports for the shape.
                            Int32 unitCount = ShapeArrangement.ShapeArranger.GetInstance().GetCharactersOfShape(effect.Shape, 1).Count;

                            // A count of zero would make the effect's duration zero, so only a
                            // positive count is applied.
                            if (unitCount > 0)
                            {
                                nReatCount *= unitCount;
                            }
                        }
                        else if (effect.EffectInformation.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord)
                        {
                            // By-word effects scale by the shape's word count. Example: a 0.5 s
                            // duration with RepeatCount 2 and auto-reverse gives a multiplier of
                            // 4; with three words it becomes 12, so the effect spans 6 s plus its
                            // delay.
                            Int32 unitCount = ShapeArrangement.ShapeArranger.GetInstance().GetWordsOfShape(effect.Shape).Count;

                            if (unitCount > 0)
                            {
                                nReatCount *= unitCount;
                            }
                        }

                        // On-click and after-previous effects extend the running total by their
                        // full scaled span. This is the same step GetEffectStartTime takes, but
                        // with the multiplier applied.
                        if (effect.Timing.TriggerType != Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                        {
                            totalTime += effect.Timing.Duration * nReatCount + effect.Timing.TriggerDelayTime;
                        }
                        else
                        {
                            // A with-previous effect only raises the total. The test and the
                            // value written both include all plays.
                            if (totalTime < (effect.Timing.Duration * nReatCount + effect.Timing.TriggerDelayTime))
                            {
                                totalTime = (effect.Timing.Duration * nReatCount + effect.Timing.TriggerDelayTime);
                            }
                        }
                }

                // Adds to a zero Result, so the returned value equals totalTime in seconds.
                Result += totalTime;

            }
            catch
            {
            }

            return Result;
        }

        /// <summary>
        /// 计算指定幻灯片上已经设置的动画效果的时间长度，并按单击分组记录各步完成的时间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Single GetSlideTimeline(Microsoft.Office.Interop.PowerPoint.Slide slide, ref List<List<Single>> list)
        {
            // Computes the same total as GetSlideDuration and also fills list with one inner list
            // per click group. Each inner list holds the running total at the end of every step in
            // that group. Per-effect timing, media skipping and multipliers follow
            // GetSlideDuration exactly.
            Single Result = 0;

            try
            {
                Microsoft.Office.Interop.PowerPoint.Presentation presentation = slide.Parent as Microsoft.Office.Interop.PowerPoint.Presentation;

                Single totalTime = 0;

                // The group currently being built. It is moved into list when the next step
                // arrives whose trigger is neither with-previous nor after-previous.
                List<Single> group = new List<Single>();

                // The caller's list is replaced, not appended to, so whatever it passed in is
                // discarded. A failure part-way leaves the groups completed so far in list, while
                // the return value is 0.
                list = new List<List<Single>>();

                // Steps are grouped in main-sequence order, so the groups follow the order in
                // which that sequence lists them.
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in slide.TimeLine.MainSequence)
                {
                    if (effect.EffectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPlay
                        || effect.EffectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPause
                        || effect.EffectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPlayFromBookmark
                        || effect.EffectType == Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaStop)
                    {
                        // Same media exclusion as GetSlideDuration: such effects add no step to
                        // any group.
                        if (effect.EffectInformation.PlaySettings.LoopUntilStopped == Microsoft.Office.Core.MsoTriState.msoTrue || effect.EffectInformation.PlaySettings.StopAfterSlides >= presentation.Slides.Count)
                        {
                            continue;
                        }

                    }

                    // The multiplier is built exactly as in GetSlideDuration: the repeat count or
                    // one, doubled for auto-reverse, and multiplied by the character or word count
                    // when that count is positive.
                    Int32 nReatCount = 1;
                    if (effect.Timing.RepeatCount > 0)
                    {
                        nReatCount = effect.Timing.RepeatCount;
                    }

                    if (effect.Timing.AutoReverse == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        nReatCount *= 2;
                    }

                    //按字符或单词播放时，乘以文本单元的数量
                    if (ShapeArrangement.ShapeArranger.GetInstance().HasEditableText(effect.Shape) && effect.EffectInformation.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter)
                    {
                        Int32 unitCount = ShapeArrangement.ShapeArranger.GetInstance().GetCharactersOfShape(effect.Shape, 1).Count;

                        if (unitCount > 0)
                        {
                            nReatCount *= unitCount;
                        }
                    }
                    else if (effect.EffectInformation.TextUnitEffect == Microsoft.Office.Interop.PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByWord)
                    {
                        Int32 unitCount = ShapeArrangement.ShapeArranger.GetInstance().GetWordsOfShape(effect.Shape).Count;

                        if (unitCount > 0)
                        {
                            nReatCount *= unitCount;
                        }
                    }

                    // Each effect that is not with-previous produces a new step whose finish time
                    // is recorded in a group.
                    if (effect.Timing.TriggerType != Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                    {
                        // Scaled span of this step: the duration times the multiplier, plus the
                        // trigger delay.
                        Single stepTime = effect.Timing.Duration * nReatCount + effect.Timing.TriggerDelayTime;
                        totalTime += stepTime;

                        // An after-previous step continues the current group, so its finish time
                        // is appended to that group.
                        if (effect.Timing.TriggerType == Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious)
                        {
                            group.Add(totalTime);
                        }
                        else
                        {
                            // Any other trigger, such as on click, closes the current group if it
                            // holds anything and starts a new one. The count check keeps an empty
                            // first group out of list.
                            if (group.Count > 0)
                            {
                                list.Add(group);
                                group = new List<Single>();
                            }

                            // The new group opens with this step's finish time.
                            group.Add(totalTime);
                        }
                    }
                    else
                    {
                        // A with-previous effect matters only when it ends later than the running
                        // total. Otherwise it leaves both the total and the groups unchanged.
                        if (totalTime < (effect.Timing.Duration * nReatCount + effect.Timing.TriggerDelayTime))
                        {
                            totalTime = (effect.Timing.Duration * nReatCount + effect.Timing.TriggerDelayTime);

                            // If no step has been recorded yet, as when the sequence starts with a
                            // with-previous effect, the raised total opens the first group.
                            if (group.Count == 0)
                            {
                                group.Add(totalTime);
                            }
                            else
                            {
                                // Otherwise the raised total replaces the last recorded finish
                                // time. Example: a 1 s click step gives [1]; a 2 s after-previous
                                // step gives [1,3]; a 1 s click step closes that group and starts
                                // [4]; a 5 s with-previous effect raises the total to 5 and turns
                                // [4] into [5]. The result is [[1,3],[5]] and the method returns
                                // 5.
                                group[group.Count - 1] = totalTime;
                            }
                        }
                    }

                }

                // The last open group is added only here, after the loop. Without this step the
                // final click group would be lost.
                if (group.Count > 0)
                {
                    list.Add(group);
                }

                Result += totalTime;

            }
            catch
            {
            }

            return Result;
        }

        /// <summary>
        /// 向一个指定的幻灯片动画队列，添加一个动画效果
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Microsoft.Office.Interop.PowerPoint.Effect AddShapeEffect(Microsoft.Office.Interop.PowerPoint.Sequence sequence, Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel level = Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone,Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType trigger = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick,Int32 nIndex= -1)
        {
            // Tries to add a Custom effect first and falls back to Appear, returning null only
            // when every attempt fails. level, trigger and nIndex are passed unchanged to each
            // AddEffect call, and the default nIndex of -1 is passed through as is.
            Microsoft.Office.Interop.PowerPoint.Effect effect = null;

            try
            {
                //优先进行自定义添加动画；
                try
                {
                    // If PowerPoint rejects a Custom effect for this shape, the call throws and
                    // the catch retries with Appear, using the same arguments.
                    effect = sequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, level, trigger, nIndex);
                }
                catch
                {
                    // An exception from this retry is not caught here. It escapes to the outer
                    // catch, and the method returns null.
                    effect = sequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, level, trigger, nIndex);
                }

                // Covers a call that returned without throwing but produced no effect; Appear is
                // then tried once more.
                if (effect == null)
                {
                    effect = sequence.AddEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, level, trigger, nIndex);
                }
            }
            catch
            {
            }

            // A null result tells the caller that no effect could be added, so callers check it
            // before use.
            return effect;
        }

        /// <summary>
        /// 向一个指定的幻灯片动画队列，添加一个由触发器启动的动画效果
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Microsoft.Office.Interop.PowerPoint.Effect AddTriggerShapeEffect(Microsoft.Office.Interop.PowerPoint.Sequence sequence,Microsoft.Office.Interop.PowerPoint.Shape shape,Microsoft.Office.Interop.PowerPoint.Shape triggerShape, Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType trigger = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick, String bookmark = "")
        {
            // Uses the same Custom-then-Appear fallback as AddShapeEffect, but through
            // AddTriggerEffect, so the effect is tied to triggerShape and the given trigger type.
            // The bookmark is passed through unchanged.
            Microsoft.Office.Interop.PowerPoint.Effect effect = null;

            try
            {

                //优先进行自定义添加动画；
                try
                {
                    // MsoAnimateByLevel is fixed to none here, whereas AddShapeEffect lets the
                    // caller choose it.
                    effect = sequence.AddTriggerEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom, trigger, triggerShape, bookmark, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                }
                catch
                {
                    // Exceptions from this retry reach the outer catch, which returns null.
                    effect = sequence.AddTriggerEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, trigger, triggerShape, bookmark, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                }

                // Retries Appear when the earlier call returned no effect without throwing.
                if (effect == null)
                {
                    effect = sequence.AddTriggerEffect(shape, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear, trigger, triggerShape, bookmark, Microsoft.Office.Interop.PowerPoint.MsoAnimateByLevel.msoAnimateLevelNone);
                }
            }
            catch
            {
            }

            return effect;
        }

        /// <summary>
        /// 填充指定类别的默认动画效果顺序列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void FillDefaultEffectList(SyvoMex.EffectTypeClassType enter, ref List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> ref_list_enter)
        {
            //进入及退出顺序列表
            if (enter == SyvoMex.EffectTypeClassType.anim_Enter || enter == SyvoMex.EffectTypeClassType.anim_Exit)
            {
                // Enter and exit share one ordering, so both classes present the same effects in
                // the same order. Items are appended to whatever the list already holds. The
                // callers here pass a fresh list, so no duplicates build up.
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBlinds);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFly);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBox);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStrips);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDiamond);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWheel);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSplit);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCheckerboard);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPlus);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRandomBars);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDissolve);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWedge);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCircle);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashOnce);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFadedZoom);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFadedSwivel);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectExpand);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowAndTurn);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpinner);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAscend);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStretch);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRiseUp);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDescend);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStretchy);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCenterRevolve);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCrawl);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGlide);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFold);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectEaseIn);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorReveal);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectUnfold);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBounce);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoomerang);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFloat);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWhip);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSwivel);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlip);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpiral);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectArcUp);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPinwheel);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSwish);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCredits);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRandomEffects);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectLightSpeed);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectThinLine);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSling);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZip);

                return;
            }

            if (enter == SyvoMex.EffectTypeClassType.anim_Emphasize)
            {
                // Emphasis ordering. Callers see effects in the order listed here, not in the
                // enum's numeric order.
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowShrink);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectTransparency);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpin);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeLineColor);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontColor);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFont);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontSize);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontStyle);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectLighten);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectComplementaryColor);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectComplementaryColor2);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDesaturate);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectContrastingColor);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorBlend);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBrushOnColor);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoldFlash);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDarken);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashBulb);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBrushOnUnderline);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlicker);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowWithColor);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectTeeter);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectShimmer);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStyleEmphasis);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorWave);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWave);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoldReveal);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBlast);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectVerticalGrow);

                return;
            }

            // The motion-path ordering follows. A class that matches none of the three tests, such
            // as custom, leaves the list unchanged.
            if (enter == SyvoMex.EffectTypeClassType.anim_Path)
            {
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathOctagon);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath8PointStar);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathEqualTriangle);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFootball);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTeardrop);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiamond);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHexagon);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath6PointStar);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathParallelogram);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath4PointStar);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTrapezoid);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPentagon);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath5PointStar);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHeart);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCrescentMoon);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCircle);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSquare);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathRightTriangle);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSCurve1);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSCurve2);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathWave);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpring);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiagonalUpRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiagonalDownRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFunnel);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpiralRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpiralLeft);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDecayingWave);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathZigzag);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathUp);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcUp);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnUp);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDown);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcDown);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathStairsDown);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnDown);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBounceRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnUpRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnRight);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLeft);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBounceLeft);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcLeft);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyLeft);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHeartbeat);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSineWave);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathVerticalFigure8);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBean);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPeanut);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPointyStar);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLoopdeLoop);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSwoosh);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathInvertedTriangle);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPlus);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFigure8Four);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHorizontalFigure8);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvedX);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyStar);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvedSquare);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathInvertedSquare);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathNeutron);
                ref_list_enter.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBuzzsaw);
                return;
            }
        }

        /// <summary>
        /// Returns the shared map from class to effect order, building it on first use. The four
        /// classes are added in the order enter, emphasis, exit, path. Each gets its own list
        /// filled by FillDefaultEffectList, so enter and exit hold equal but separate lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAllEffectLists(ref Dictionary<SyvoMex.EffectTypeClassType, List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>> m_animation_effect_map)
        {
            // The map is built only while it is empty. Once filled it is never rebuilt, so edits
            // made through a returned reference persist.
            if (effectListMap.Count <= 0)
            {
                effectListMap.Clear();

                //进入顺序列表
                {
                    // Each block fills its list before adding it, so a class never appears in the
                    // map with an empty list.
                    List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> list_enter = new List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>();
                    AnimationHelper.FillDefaultEffectList(SyvoMex.EffectTypeClassType.anim_Enter, ref list_enter);
                    effectListMap.Add(SyvoMex.EffectTypeClassType.anim_Enter, list_enter);
                }

                //重点列表
                {
                    List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> list_emphasize = new List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>();
                    AnimationHelper.FillDefaultEffectList(SyvoMex.EffectTypeClassType.anim_Emphasize, ref list_emphasize);
                    effectListMap.Add(SyvoMex.EffectTypeClassType.anim_Emphasize, list_emphasize);
                }

                //退出顺序列表
                {
                    List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> list_exit = new List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>();
                    AnimationHelper.FillDefaultEffectList(SyvoMex.EffectTypeClassType.anim_Exit, ref list_exit);
                    effectListMap.Add(SyvoMex.EffectTypeClassType.anim_Exit, list_exit);
                }


                //动作路径顺序列表
                {
                    List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> list_path = new List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>();
                    AnimationHelper.FillDefaultEffectList(SyvoMex.EffectTypeClassType.anim_Path, ref list_path);
                    effectListMap.Add(SyvoMex.EffectTypeClassType.anim_Path, list_path);
                }
            }

            // Hands back the static dictionary itself. Whatever the caller passed in through the
            // ref is overwritten.
            m_animation_effect_map = effectListMap;
        }

        /// <summary>
        /// Returns the default effect order for one class, building the shared map with the same
        /// steps as GetAllEffectLists if it is still empty. Either method can be called first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetEffectListForClass(SyvoMex.EffectTypeClassType ClassType, ref List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> oderlist)
        {
            if (effectListMap.Count <= 0)
            {
                effectListMap.Clear();

                //进入顺序列表
                {
                    List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> list_enter = new List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>();
                    AnimationHelper.FillDefaultEffectList(SyvoMex.EffectTypeClassType.anim_Enter, ref list_enter);
                    effectListMap.Add(SyvoMex.EffectTypeClassType.anim_Enter, list_enter);
                }

                //重点列表
                {
                    List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> list_emphasize = new List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>();
                    AnimationHelper.FillDefaultEffectList(SyvoMex.EffectTypeClassType.anim_Emphasize, ref list_emphasize);
                    effectListMap.Add(SyvoMex.EffectTypeClassType.anim_Emphasize, list_emphasize);
                }

                //退出顺序列表
                {
                    List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> list_exit = new List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>();
                    AnimationHelper.FillDefaultEffectList(SyvoMex.EffectTypeClassType.anim_Exit, ref list_exit);
                    effectListMap.Add(SyvoMex.EffectTypeClassType.anim_Exit, list_exit);
                }


                //动作路径顺序列表
                {
                    List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect> list_path = new List<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect>();
                    AnimationHelper.FillDefaultEffectList(SyvoMex.EffectTypeClassType.anim_Path, ref list_path);
                    effectListMap.Add(SyvoMex.EffectTypeClassType.anim_Path, list_path);
                }
            }

            // The map holds only enter, emphasis, exit and path. Asking for any other class, such
            // as custom, throws KeyNotFoundException to the caller. The list returned is the
            // cached instance, not a copy.
            oderlist = effectListMap[ClassType];
        }

        /// <summary>
        /// Maps an effect to an EffectTypeShow group and memoizes each answer in effectShowCache
        /// under the given class. The group depends only on the effect value. ClassType only picks
        /// the cache bucket, so the same effect looked up under two classes is computed and stored
        /// twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.EffectTypeShow GetEffectShow(SyvoMex.EffectTypeClassType ClassType, Microsoft.Office.Interop.PowerPoint.MsoAnimEffect Data)
        {
            // A cache hit returns at once. A known class with an unknown effect falls through to
            // the switch, which then adds the answer.
            if (AnimationHelper.effectShowCache.ContainsKey(ClassType) == true)
            {
                if (AnimationHelper.effectShowCache[ClassType].ContainsKey(Data) == true)
                {
                    return AnimationHelper.effectShowCache[ClassType][Data];
                }
            }
            else
            {
                // The first lookup for a class creates its empty inner dictionary, so the Add
                // calls in the switch always have a bucket to write to.
                AnimationHelper.effectShowCache.Add(ClassType, new Dictionary<Microsoft.Office.Interop.PowerPoint.MsoAnimEffect, SyvoMex.EffectTypeShow>());
            }

            // Each case group stores its answer before returning, so the next call for the same
            // class and effect is served from the cache.
            switch (Data)
            {
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFly:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBlinds:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBox:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCheckerboard:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCircle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDiamond:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDissolve:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashOnce:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPlus:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRandomBars:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSplit:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStrips:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWedge:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWheel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe:
                    {
                        // This first group maps to Effect_Base. Further down, one emphasis group
                        // and one path group also map to Effect_Base.
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Base);
                        return SyvoMex.EffectTypeShow.Effect_Base;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFadedSwivel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFadedZoom:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectExpand:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Sliy);
                        return SyvoMex.EffectTypeShow.Effect_Sliy;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCrawl:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStretch:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorReveal:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectEaseIn:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowAndTurn:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRiseUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectUnfold:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAscend:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCenterRevolve:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDescend:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpinner:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStretchy:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGlide:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFold:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Soft);
                        return SyvoMex.EffectTypeShow.Effect_Soft;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpiral:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSwivel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRandomEffects:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoomerang:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBounce:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCredits:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFloat:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectLightSpeed:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPinwheel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSwish:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectThinLine:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWhip:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSling:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZip:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectArcUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlip:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Cool);
                        return SyvoMex.EffectTypeShow.Effect_Cool;
                    }

                // Emphasis effects are spread over Base, Sliy, Soft and Cool through their own
                // case lists, separate from the lists above.
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFont:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontSize:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontStyle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowShrink:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeLineColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpin:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectTransparency:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Base);
                        return SyvoMex.EffectTypeShow.Effect_Base;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoldFlash:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBrushOnColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBrushOnUnderline:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorBlend:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectComplementaryColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectComplementaryColor2:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectContrastingColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDarken:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDesaturate:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashBulb:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectLighten:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Sliy);
                        return SyvoMex.EffectTypeShow.Effect_Sliy;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectShimmer:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlicker:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowWithColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStyleEmphasis:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectTeeter:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Soft);
                        return SyvoMex.EffectTypeShow.Effect_Soft;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBlast:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoldReveal:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectVerticalGrow:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWave:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Cool);
                        return SyvoMex.EffectTypeShow.Effect_Cool;
                    }

                // Path effects fall into three lists: this one maps to Effect_Base, the next to
                // Effect_LineCurve and the last to Effect_Special.
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCircle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathRightTriangle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiamond:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHexagon:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath5PointStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCrescentMoon:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSquare:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTrapezoid:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHeart:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathOctagon:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath6PointStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFootball:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathEqualTriangle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathParallelogram:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPentagon:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath4PointStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath8PointStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTeardrop:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Base);
                        return SyvoMex.EffectTypeShow.Effect_Base;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDown:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcDown:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBounceRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBounceLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDecayingWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiagonalDownRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiagonalUpRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFunnel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHeartbeat:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSCurve1:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSCurve2:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSineWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpiralLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpiralRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpring:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathStairsDown:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnDown:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnUpRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathZigzag:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_LineCurve);
                        return SyvoMex.EffectTypeShow.Effect_LineCurve;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBean:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBuzzsaw:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvedSquare:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvedX:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFigure8Four:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHorizontalFigure8:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathInvertedSquare:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathInvertedTriangle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLoopdeLoop:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathNeutron:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPeanut:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPlus:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPointyStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSwoosh:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathVerticalFigure8:
                    {
                        AnimationHelper.effectShowCache[ClassType].Add(Data, SyvoMex.EffectTypeShow.Effect_Special);
                        return SyvoMex.EffectTypeShow.Effect_Special;
                    }
            }

            // An effect matched by no case, such as Custom or a media effect, gets Effect_Base
            // without being cached, so it passes through the switch on every call.
            return SyvoMex.EffectTypeShow.Effect_Base;
        }
        
        
        /// <summary>
        /// 用于获取动画模式的目前支持的小参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillEffectParams(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect Effect, Boolean enter, ref SyvoMex.ParamType ref_enum_param, ref List<ValueItem> ref_list_param)
        {
            // Sets ref_enum_param to the kind of parameter an effect takes and appends the
            // selectable choices, if any, to ref_list_param. Effects with no parameter are listed
            // in this first switch; they return Param_None with the list untouched.
            switch (Effect)
            {
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAppear:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoldFlash:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoldReveal:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBoomerang:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBounce:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBrushOnColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBrushOnUnderline:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorBlend:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectComplementaryColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectComplementaryColor2:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectContrastingColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCredits:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCustom:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDarken:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDesaturate:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDissolve:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectEaseIn:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFade:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashBulb:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlashOnce:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFloat:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFold:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowAndTurn:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectLighten:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectLightSpeed:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPinwheel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRandomEffects:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRiseUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectShimmer:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpiral:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSwish:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectTeeter:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectThinLine:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectUnfold:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWedge:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWhip:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectAscend:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCenterRevolve:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFadedSwivel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDescend:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSling:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpinner:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStretchy:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZip:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectArcUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGlide:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectExpand:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlip:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPause:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPlay:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaPlayFromBookmark:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectMediaStop:
                    {
                        ref_enum_param = SyvoMex.ParamType.Param_None;
                        return;
                    }

            }

            // Effects that take parameters. An effect found in neither switch leaves both ref
            // arguments as the caller passed them. Items are appended rather than replaced, so a
            // non-empty list keeps its old items ahead of the new ones.
            switch (Effect)
            {
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFly:
                    {
                        // Fly offers eight directions. The enter flag picks one of two label sets
                        // from the string table, while the direction values and their order are
                        // the same in both.
                        if (enter == false)
                        {
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottom, Resources3.StringTable.GetString2(81286), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft, Resources3.StringTable.GetString2(81296), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight, Resources3.StringTable.GetString2(81306), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTop, Resources3.StringTable.GetString2(81316), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottomLeft, Resources3.StringTable.GetString2(81326), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottomRight, Resources3.StringTable.GetString2(81338), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTopLeft, Resources3.StringTable.GetString2(81350), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTopRight, Resources3.StringTable.GetString2(81362), null));
                        }
                        else
                        {
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottom, Resources3.StringTable.GetString2(81374), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft, Resources3.StringTable.GetString2(81384), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight, Resources3.StringTable.GetString2(81394), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTop, Resources3.StringTable.GetString2(81404), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottomLeft, Resources3.StringTable.GetString2(81414), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottomRight, Resources3.StringTable.GetString2(81426), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTopLeft, Resources3.StringTable.GetString2(81438), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTopRight, Resources3.StringTable.GetString2(81450), null));
                        }

                        ref_enum_param = SyvoMex.ParamType.Param_Direction;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBlinds:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCheckerboard:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectRandomBars:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSwivel:
                    {
                        // Each item pairs the value a caller applies with a label read from the
                        // string table by id. These four effects offer only the horizontal and
                        // vertical choices, whatever the value of enter.
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionHorizontal, Resources3.StringTable.GetString2(81462), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionVertical, Resources3.StringTable.GetString2(81470), null));

                        ref_enum_param = SyvoMex.ParamType.Param_Direction;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBox:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCircle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectDiamond:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPlus:
                    {

                        // In and out are the only choices for these four effects, with the same
                        // labels whatever the value of enter.
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionIn, Resources3.StringTable.GetString2(81478), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionOut, Resources3.StringTable.GetString2(81486), null));

                        ref_enum_param = SyvoMex.ParamType.Param_Direction;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectZoom:
                    {
                        // Zoom offers six directions either way, but the set depends on enter.
                        // When it is false the list holds In, InCenter, InSlightly, Out, OutBottom
                        // and OutSlightly. When it is true the list holds Out, OutCenter,
                        // OutSlightly, In, InBottom and InSlightly.
                        if (enter == false)
                        {
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionIn, Resources3.StringTable.GetString2(81486), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionInCenter, Resources3.StringTable.GetString2(81494), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionInSlightly, Resources3.StringTable.GetString2(81512), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionOut, Resources3.StringTable.GetString2(81478), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionOutBottom, Resources3.StringTable.GetString2(81524), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionOutSlightly, Resources3.StringTable.GetString2(81542), null));
                        }
                        else
                        {
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionOut, Resources3.StringTable.GetString2(81478), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionOutCenter, Resources3.StringTable.GetString2(81554), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionOutSlightly, Resources3.StringTable.GetString2(81542), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionIn, Resources3.StringTable.GetString2(81486), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionInBottom, Resources3.StringTable.GetString2(81524), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionInSlightly, Resources3.StringTable.GetString2(81512), null));
                        }

                        ref_enum_param = SyvoMex.ParamType.Param_Direction;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectCrawl:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPeek:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWipe:
                    {
                        // These three effects reuse Fly's four side labels for each value of
                        // enter, without the diagonal choices.
                        if (enter == false)
                        {
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottom, Resources3.StringTable.GetString2(81286), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft, Resources3.StringTable.GetString2(81296), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight, Resources3.StringTable.GetString2(81306), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTop, Resources3.StringTable.GetString2(81316), null));
                        }
                        else
                        {
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottom, Resources3.StringTable.GetString2(81374), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft, Resources3.StringTable.GetString2(81384), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight, Resources3.StringTable.GetString2(81394), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTop, Resources3.StringTable.GetString2(81404), null));
                        }
                        ref_enum_param = SyvoMex.ParamType.Param_Direction;
                        return;
                    }


                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSplit:
                    {
                        // Split's choices combine an axis with in or out, giving four values that
                        // have no enter or exit variant.
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionHorizontalIn, Resources3.StringTable.GetString2(81572), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionHorizontalOut, Resources3.StringTable.GetString2(81590), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionVerticalIn, Resources3.StringTable.GetString2(81608), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionVerticalOut, Resources3.StringTable.GetString2(81626), null));

                        ref_enum_param = SyvoMex.ParamType.Param_Direction;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStretch:
                    {
                        // Stretch always offers Across first. The four sides follow, with the same
                        // enter-dependent labels used by Fly and Wipe.
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionAcross, Resources3.StringTable.GetString2(81644), null));

                        if (enter == false)
                        {
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottom, Resources3.StringTable.GetString2(81286), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft, Resources3.StringTable.GetString2(81296), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight, Resources3.StringTable.GetString2(81306), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTop, Resources3.StringTable.GetString2(81316), null));
                        }
                        else
                        {
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottom, Resources3.StringTable.GetString2(81374), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionLeft, Resources3.StringTable.GetString2(81384), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionRight, Resources3.StringTable.GetString2(81394), null));
                            ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTop, Resources3.StringTable.GetString2(81404), null));
                        }
                        ref_enum_param = SyvoMex.ParamType.Param_Direction;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStrips:
                    {
                        // Strips offers the four diagonal directions under labels of its own, the
                        // same for either value of enter.
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottomLeft, Resources3.StringTable.GetString2(81652), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionBottomRight, Resources3.StringTable.GetString2(81660), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTopLeft, Resources3.StringTable.GetString2(81668), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionTopRight, Resources3.StringTable.GetString2(81676), null));
                        ref_enum_param = SyvoMex.ParamType.Param_Direction;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWheel:
                    {

                        // Wheel's choices carry plain integers rather than MsoAnimDirection
                        // values, so the values in a Param_Wheel list are numbers, not directions.
                        ref_list_param.Add(new ValueItem(1, Resources3.StringTable.GetString2(81684), null));
                        ref_list_param.Add(new ValueItem(2, Resources3.StringTable.GetString2(81698), null));
                        ref_list_param.Add(new ValueItem(3, Resources3.StringTable.GetString2(81712), null));
                        ref_list_param.Add(new ValueItem(4, Resources3.StringTable.GetString2(81726), null));
                        ref_list_param.Add(new ValueItem(8, Resources3.StringTable.GetString2(81740), null));

                        // Param_Wheel tells the caller how to read the integer values above.
                        ref_enum_param = SyvoMex.ParamType.Param_Wheel;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorReveal:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFillColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeLineColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectBlast:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectColorWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFlicker:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowWithColor:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectStyleEmphasis:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectVerticalGrow:
                    {
                        // These effects return only the parameter kind, Param_Color, and add no
                        // items to the list. Size, angle, percent and font-size effects below do
                        // the same with their own kinds.
                        ref_enum_param = SyvoMex.ParamType.Param_Color;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectFadedZoom:
                    {
                        // FadedZoom offers two In-type choices, but under Param_HidePoint rather
                        // than Param_Direction.
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionIn, Resources3.StringTable.GetString2(81754), null));
                        ref_list_param.Add(new ValueItem(Microsoft.Office.Interop.PowerPoint.MsoAnimDirection.msoAnimDirectionInCenter, Resources3.StringTable.GetString2(81766), null));
                        ref_enum_param = SyvoMex.ParamType.Param_HidePoint;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFont:
                    {
                        // For font changes, each choice uses the same string-table text as both
                        // its value and its label.
                        ref_list_param.Add(new ValueItem(Resources3.StringTable.GetString2(56636), Resources3.StringTable.GetString2(56636), null));
                        ref_list_param.Add(new ValueItem(Resources3.StringTable.GetString2(65506), Resources3.StringTable.GetString2(65506), null));
                        ref_enum_param = SyvoMex.ParamType.Param_FontName;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontSize:
                    {
                        ref_enum_param = SyvoMex.ParamType.Param_FontSize;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectChangeFontStyle:
                    {
                        // Font styles are given as string values, each with a separate label.
                        ref_list_param.Add(new ValueItem(Resources3.StringTable.GetString2(81780), Resources3.StringTable.GetString2(81792), null));
                        ref_list_param.Add(new ValueItem(Resources3.StringTable.GetString2(81800), Resources3.StringTable.GetString2(81810), null));
                        ref_list_param.Add(new ValueItem(Resources3.StringTable.GetString2(81818), Resources3.StringTable.GetString2(81840), null));
                        ref_enum_param = SyvoMex.ParamType.Param_FontStyle;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectGrowShrink:
                    {
                        ref_enum_param = SyvoMex.ParamType.Param_Size;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectSpin:
                    {
                        ref_enum_param = SyvoMex.ParamType.Param_Angle;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectTransparency:
                    {
                        ref_enum_param = SyvoMex.ParamType.Param_Percent;
                        return;
                    }

                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCircle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathRightTriangle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiamond:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHexagon:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath5PointStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCrescentMoon:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSquare:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTrapezoid:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHeart:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathOctagon:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath6PointStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFootball:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathEqualTriangle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathParallelogram:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPentagon:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath4PointStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPath8PointStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTeardrop:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPointyStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvedSquare:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvedX:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathVerticalFigure8:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyStar:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLoopdeLoop:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBuzzsaw:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHorizontalFigure8:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPeanut:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFigure8Four:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathNeutron:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSwoosh:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBean:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathPlus:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathInvertedTriangle:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathInvertedSquare:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcDown:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathZigzag:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSCurve2:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSineWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBounceLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDown:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathHeartbeat:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpiralRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiagonalDownRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnDown:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathFunnel:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpring:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathBounceRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSpiralLeft:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDiagonalUpRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathTurnUpRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathArcRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathSCurve1:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathDecayingWave:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathCurvyRight:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathStairsDown:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathUp:
                case Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectPathRight:
                    {
                        // Every path effect offers the same two string choices under Param_Path,
                        // whatever its shape.
                        ref_list_param.Add(new ValueItem(Resources3.StringTable.GetString2(81850), Resources3.StringTable.GetString2(81866), null));
                        ref_list_param.Add(new ValueItem(Resources3.StringTable.GetString2(81878), Resources3.StringTable.GetString2(81898), null));
                        ref_enum_param = SyvoMex.ParamType.Param_Path;
                        return;
                    }
            }
        }
        
        /// <summary>
        /// Returns the stored usage text for one class. It returns an empty string when the root or
        /// class node is missing or a SystemException occurs. The data file is loaded afresh on
        /// each call, so text saved by the other methods is seen at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static String ReadEffectUsageText(SyvoMex.EffectTypeClassType ClassType)
        {
            try
            {
                // The path comes from PowerPointHelpers and is the same one every save method here
                // writes to.
                XmlDom.EncryptedXmlDocument file_config = new XmlDom.EncryptedXmlDocument();
                file_config.Load(PowerPointTools2.PowerPointHelpers.GetInstance().GetDataPath());

                if (file_config != null)
                {
                    // The root and per-class node paths are read from the string table. The same
                    // ids are used by every method here that reads or writes usage, so a change to
                    // one has to be matched in all of them.
                    System.Xml.XmlNode node_root = file_config.SelectSingleNode(Resources3.StringTable.GetString2(81910));

                    if (node_root != null)
                    {
                        System.Xml.XmlNode node_class = null;

                        // Only the four classes have nodes. Custom or any other class leaves
                        // node_class null and yields an empty string.
                        if (ClassType == SyvoMex.EffectTypeClassType.anim_Enter)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(81962));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Exit)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82026));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Emphasize)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82088));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Path)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82148));
                        }

                        if (node_class != null)
                        {
                            // InnerText holds the class's whole usage list as one delimited
                            // string, which LoadEffectUsage parses.
                            return node_class.InnerText;
                        }
                    }
                }
            }
            catch (SystemException)
            {
            }

            // Empty text tells LoadEffectUsage there is nothing to parse.
            return "";
        }

        /// <summary>
        /// Parses the class's usage text into EffectUsage items and appends them to List in stored
        /// order, without sorting or merging duplicates. Entries are separated by '|', and each
        /// holds an effect value and a count separated by ','. Example: the text "1,5|10,2" appends
        /// two items, one with effect value 1 and count 5, the other with effect value 10 and count
        /// 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadEffectUsage(SyvoMex.EffectTypeClassType ClassType, ref List<AnimationHelper.EffectUsage> List)
        {
            String Temp = ReadEffectUsageText(ClassType);

            if (Temp != "")
            {
                String[] category = Temp.Split(new Char[] { '|' });

                foreach (String Node in category)
                {
                    String[] Data=Node.Split(new Char[] { ',' });

                    // An entry with fewer than two fields, such as an empty piece left by a
                    // trailing '|', is skipped. Any fields after the second are ignored.
                    if (Data.Length >= 2)
                    {
                        // The integer is cast straight to the enum with no range check.
                        // Convert.ToInt32 throws FormatException on non-numeric text, and this
                        // method has no try, so the exception reaches the caller.
                        // IncrementEffectUsage catches it as a SystemException.
                        Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectType=(Microsoft.Office.Interop.PowerPoint.MsoAnimEffect)Convert.ToInt32(Data[0]);

                        Int32 num = Convert.ToInt32(Data[1]);

                        // Items are appended, so a caller reusing a non-empty list gets its old
                        // items followed by the loaded ones.
                        List.Add(new EffectUsage(effectType, num));
                    }
                }
            }
        }


        /// <summary>
        /// Replaces one class's stored usage text with the items of list, written in list order,
        /// and saves the data file. Nothing here sorts the list, so a caller wanting the most-used
        /// effects first sorts it before calling. The method returns an empty string on every path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String SaveEffectUsage(SyvoMex.EffectTypeClassType ClassType, List<EffectUsage> list)
        {
            try
            {
                // The whole file is reloaded, so the nodes of other classes are written back
                // unchanged.
                XmlDom.EncryptedXmlDocument file_config = new XmlDom.EncryptedXmlDocument();
                file_config.Load(PowerPointTools2.PowerPointHelpers.GetInstance().GetDataPath());

                if (file_config != null)
                {
                    System.Xml.XmlNode node_root = file_config.SelectSingleNode(Resources3.StringTable.GetString2(81910));

                    if (node_root != null)
                    {
                        System.Xml.XmlNode node_class = null;

                        // The class node lookup matches ReadEffectUsageText. For a class with no
                        // node the text is not changed, but the file is still saved below.
                        if (ClassType == SyvoMex.EffectTypeClassType.anim_Enter)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(81962));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Exit)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82026));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Emphasize)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82088));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Path)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82148));
                        }

                        if (node_class != null)
                        {
                            // Each item contributes its effect as an integer and its count. The
                            // first item uses one format string and every later item another.
                            // LoadEffectUsage reads the result back by splitting on '|' and ','.
                            String TempStr = "";

                            foreach (EffectUsage Node in list)
                            {
                                Int32 Key=(Int32)(Node.EffectType);

                                // TempStr is empty only until the first item has been written, and
                                // that emptiness is what selects the first-item format.
                                if (TempStr == "")
                                {
                                    TempStr += String.Format(Resources3.StringTable.GetString2(61524), Key, Node.Count);
                                }
                                else
                                {
                                    TempStr += String.Format(Resources3.StringTable.GetString2(82210), Key, Node.Count);
                                }
                            }


                            // An empty list writes empty text, which LoadEffectUsage then treats
                            // as no entries.
                            node_class.InnerText = TempStr;
                        }

                        // The file is saved to the same path it was loaded from. Any
                        // SystemException during load or save is swallowed, and the method still
                        // returns an empty string.
                        file_config.Save(PowerPointTools2.PowerPointHelpers.GetInstance().GetDataPath());
                    }
                }
            }
            catch (SystemException)
            {
            }

            return "";
        }

        /// <summary>
        /// Adds one use of effectType to the class's stored counts. It loads the list, bumps or
        /// appends the entry, and writes the text back to the data file. The file is read twice:
        /// once inside LoadEffectUsage, and once here for writing. Stored order is kept, and a new
        /// effect goes at the end with a count of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String IncrementEffectUsage(SyvoMex.EffectTypeClassType ClassType,Microsoft.Office.Interop.PowerPoint.MsoAnimEffect effectType)
        {
            try
            {
                List<EffectUsage> list = new List<EffectUsage>();

                // A malformed stored entry makes this throw, and the catch below absorbs it, so
                // nothing is written in that case.
                AnimationHelper.LoadEffectUsage(ClassType, ref list);


                // FindIndex returns the first matching entry, so if the stored text held the same
                // effect twice, only the first one is incremented.
                Int32 index = list.FindIndex(ef => ef.EffectType == effectType);

                if (index!=-1)
                {
                    // ElementAt returns the reference held in the list, so adding to its Count
                    // updates the item in place. Example: a stored count of 4 becomes 5.
                    list.ElementAt(index).Count+=1;
                }
                else
                {
                    // First recorded use of this effect for the class.
                    list.Add(new EffectUsage(effectType,1));
                }


                // The file is loaded again for writing. The node lookup and text building below
                // repeat those in SaveEffectUsage.
                XmlDom.EncryptedXmlDocument file_config = new XmlDom.EncryptedXmlDocument();
                file_config.Load(PowerPointTools2.PowerPointHelpers.GetInstance().GetDataPath());


                if (file_config != null)
                {
                    System.Xml.XmlNode node_root = file_config.SelectSingleNode(Resources3.StringTable.GetString2(81910));

                    if (node_root != null)
                    {
                        System.Xml.XmlNode node_class = null;

                        if (ClassType == SyvoMex.EffectTypeClassType.anim_Enter)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(81962));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Exit)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82026));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Emphasize)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82088));
                        }
                        else if (ClassType == SyvoMex.EffectTypeClassType.anim_Path)
                        {
                            node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82148));
                        }

                        if (node_class != null)
                        {
                            String TempStr = "";

                            foreach (EffectUsage Node in list)
                            {
                                Int32 Key=(Int32)(Node.EffectType);

                                if (TempStr == "")
                                {
                                    TempStr += String.Format(Resources3.StringTable.GetString2(61524), Key, Node.Count);
                                }
                                else
                                {
                                    TempStr += String.Format(Resources3.StringTable.GetString2(82210), Key, Node.Count);
                                }
                            }

                            node_class.InnerText = TempStr;
                        }

                        // The file is saved whenever the root node exists, even if the class has
                        // no node and its text was not updated.
                        file_config.Save(PowerPointTools2.PowerPointHelpers.GetInstance().GetDataPath());
                    }
                }
            }
            catch (SystemException)
            {
            }

            return "";
        }

        /// <summary>
        /// Writes several classes' usage lists to the data file with a single load and a single
        /// save, using the same node lookup and text format as SaveEffectUsage. Classes absent from
        /// the dictionary keep their stored text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveAllEffectUsage(Dictionary<SyvoMex.EffectTypeClassType, List<EffectUsage>> list)
        {
            try
            {
                // One load serves every class in the dictionary, so all their nodes are updated in
                // the same in-memory document.
                XmlDom.EncryptedXmlDocument file_config = new XmlDom.EncryptedXmlDocument();
                file_config.Load(PowerPointTools2.PowerPointHelpers.GetInstance().GetDataPath());

                if (file_config != null)
                {
                    System.Xml.XmlNode node_root = file_config.SelectSingleNode(Resources3.StringTable.GetString2(81910));

                    if (node_root != null)
                    {
                        // Each dictionary entry rewrites its class's node. Keys outside the four
                        // known classes find no node and are skipped.
                        foreach (KeyValuePair<SyvoMex.EffectTypeClassType, List<EffectUsage>> entry in list)
                        {
                            System.Xml.XmlNode node_class = null;

                            if (entry.Key == SyvoMex.EffectTypeClassType.anim_Enter)
                            {
                                node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(81962));
                            }
                            else if (entry.Key == SyvoMex.EffectTypeClassType.anim_Exit)
                            {
                                node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82026));
                            }
                            else if (entry.Key == SyvoMex.EffectTypeClassType.anim_Emphasize)
                            {
                                node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82088));
                            }
                            else if (entry.Key == SyvoMex.EffectTypeClassType.anim_Path)
                            {
                                node_class = node_root.SelectSingleNode(Resources3.StringTable.GetString2(82148));
                            }

                            if (node_class != null)
                            {
                                // The text is rebuilt from scratch for each class, so entries
                                // never carry over from one class to the next.
                                String Temp = "";


                                foreach (EffectUsage Node in entry.Value)
                                {
                                    Int32 Key=(Int32)(Node.EffectType);

                                    if (Temp == "")
                                    {
                                        Temp += String.Format(Resources3.StringTable.GetString2(61524), Key, Node.Count);
                                    }
                                    else
                                    {
                                        Temp += String.Format(Resources3.StringTable.GetString2(82210), Key, Node.Count);
                                    }
                                }


                                node_class.InnerText = Temp;
                            }
                        }

                        // A single save after the loop writes every class's text at once. An
                        // exception anywhere before it means none of the changes are written.
                        file_config.Save(PowerPointTools2.PowerPointHelpers.GetInstance().GetDataPath());
                    }
                }
            }
            catch (SystemException)
            {
            }
        }
    }
}
