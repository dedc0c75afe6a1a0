/*
 * Rebuilds the timing of a run of PowerPoint animation effects on one absolute timeline and then
 * applies repeat and auto-reverse settings to them. EffectTimeline sorts effects into groups keyed
 * by absolute start time, using their trigger types, delays and durations. FlattenTriggers turns
 * every later group into With Previous effects whose delays are those absolute starts.
 * GetRetimedEffects passes the flattened effects to EffectRetimer, which splits each shape's time
 * into intervals of effects and gaps and adds visibility behaviors so each effect holds its
 * shape's state before and after itself and can start at 0. RegroupByStartTime reads absolute
 * delays instead, reorders the effects by delay and splits overlapping runs into click or
 * after-previous groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office;
using Microsoft.Office.Core;
using AnimationTools;

namespace EffectSequencing
{
    /// <summary>
    /// Holds effects in start-time groups. Build it from one effect and call AddEffect in playback
    /// order, or copy an existing group map; either way EffectGroups is keyed by each group's
    /// absolute start.
    /// </summary>
    class EffectTimeline
    {
        /// <summary>
        /// Length of the current group: the largest delay plus duration among its effects, used to
        /// place the next effect that is not With Previous.
        /// </summary>
        private float groupDuration;
        /// <summary>
        /// Absolute start of the current group; it changes only when AddEffect opens a new group.
        /// </summary>
        private float groupStart;

        /// <summary>
        /// Maps a group's absolute start to its effects. AddEffect treats the entry last in
        /// enumeration as the current group, and FlattenTriggers leaves the first enumerated entry
        /// untouched.
        /// </summary>
        internal System.Collections.Generic.Dictionary<float, System.Collections.Generic.List<TimedEffect>> EffectGroups;
        /// <summary>
        /// Pairs an effect with its start on the group timeline.
        /// </summary>
        internal class TimedEffect
        {
            public Microsoft.Office.Interop.PowerPoint.Effect Effect;
            /// <summary>
            /// Absolute start: the effect's own trigger delay plus its group's start, so delay 0.2
            /// in a group starting at 1.5 gives 1.7. RegroupByStartTime reuses the field for the
            /// delay measured from the previous group's end.
            /// </summary>
            public float Delay;

            public TimedEffect(Microsoft.Office.Interop.PowerPoint.Effect effect, float groupOffset)
            {
                this.Effect = effect;
                this.Delay = this.Effect.Timing.TriggerDelayTime + groupOffset;
            }

            /// <summary>
            /// Leaves Delay at 0; RegroupByStartTime fills it in later for groups after the first.
            /// </summary>
            public TimedEffect(Microsoft.Office.Interop.PowerPoint.Effect effect)
            {
                this.Effect = effect;
            }
        }
        /// <summary>
        /// Starts the timeline at 0 with one group holding the given effect, and takes that
        /// effect's delay plus duration as the group's length; delay 0.5 and duration 1 give
        /// groupDuration 1.5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal EffectTimeline(Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            this.EffectGroups = new System.Collections.Generic.Dictionary<float, System.Collections.Generic.List<TimedEffect>>();
            this.groupStart = 0f;
            this.EffectGroups.Add(this.groupStart, new System.Collections.Generic.List<TimedEffect>());
            this.EffectGroups[this.groupStart].Add(new TimedEffect(effect, this.groupStart));
            this.groupDuration = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
        }
        /// <summary>
        /// Copies a group map, building new TimedEffect objects so that each Delay becomes the
        /// effect's current trigger delay plus its group key. groupStart and groupDuration keep
        /// their default of 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal EffectTimeline(System.Collections.Generic.Dictionary<float, System.Collections.Generic.List<TimedEffect>> groups)
        {
            this.EffectGroups = new System.Collections.Generic.Dictionary<float, System.Collections.Generic.List<TimedEffect>>();
            foreach (System.Collections.Generic.KeyValuePair<float, System.Collections.Generic.List<TimedEffect>> group in groups)
            {
                this.EffectGroups.Add(group.Key, new System.Collections.Generic.List<TimedEffect>());
                foreach (TimedEffect timedEffect in group.Value)
                {
                    this.EffectGroups[group.Key].Add(new TimedEffect(timedEffect.Effect, group.Key));
                }
            }
        }
        /// <summary>
        /// Appends an effect in playback order. On Page Click and After Previous effects both open
        /// a new group at the previous group's start plus its length, while a With Previous effect
        /// joins the current group and may lengthen it. Example: with a group at 0 of length 1.5,
        /// an After Previous effect with delay 0.2 and duration 2 opens a group at 1.5 with Delay
        /// 1.7 and length 2.2. A following With Previous effect with delay 0 and duration 3 joins
        /// that group with Delay 1.5 and stretches its length to 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddEffect(Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            if (effect.Timing.TriggerType != Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious)
            {
                this.groupStart = this.groupStart + this.groupDuration;
                // Two groups starting at the same time (for example when the duration is 0) share
                // one entry, since Dictionary.Add would throw on the repeated key.
                if (!this.EffectGroups.ContainsKey(this.groupStart))
                {
                    this.EffectGroups.Add(this.groupStart, new System.Collections.Generic.List<TimedEffect>());
                }
                this.EffectGroups[this.groupStart].Add(new TimedEffect(effect, this.groupStart));
                this.groupDuration = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
            }
            else
            {
                // A group's length is the largest delay plus duration among its members, each
                // measured from the group start.
                if (this.groupDuration < effect.Timing.Duration + effect.Timing.TriggerDelayTime)
                {
                    this.groupDuration = effect.Timing.Duration + effect.Timing.TriggerDelayTime;
                }
                // The entry last in enumeration is the current group, whose key equals groupStart,
                // so the new member's Delay is measured from that start.
                this.EffectGroups.Values.ElementAt(this.EffectGroups.Count - 1).Add(new TimedEffect(effect, this.groupStart));
            }
        }

        /// <summary>
        /// Rewrites every effect outside the first group as With Previous, using its absolute Delay
        /// as the trigger delay, so that all effects share one start point. The first group keeps
        /// its triggers; when the timeline was built from a single effect, that group starts at 0
        /// and its delays are already absolute. EffectRetimer reads TriggerDelayTime as an absolute
        /// start, so this must run before it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal void FlattenTriggers()
        {
            bool isFirst = true;
            foreach (System.Collections.Generic.KeyValuePair<float, System.Collections.Generic.List<TimedEffect>> group in this.EffectGroups)
            {
                if (isFirst)
                {
                    isFirst = false;
                    continue;
                }
                foreach (TimedEffect timedEffect in group.Value)
                {
                    timedEffect.Effect.Timing.TriggerType = Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    timedEffect.Effect.Timing.TriggerDelayTime = timedEffect.Delay;
                }
            }
        }
        /// <summary>
        /// Flattens the triggers, collects the effects in group order and retimes them with
        /// EffectRetimer using the given repeat, extra-time and auto-reverse settings. The result
        /// holds one effect per input effect, in the same order: either the original effect or the
        /// one returned by behavior insertion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> GetRetimedEffects(int repeatCount, float repeatDuration, float extraTime, bool addExtraTime, bool autoReverse, bool setRepeatDuration)
        {
            // With no groups, the retimer receives an empty list and an empty list comes back.
            if (this.EffectGroups.Count > 0)
            {
                this.FlattenTriggers();
            }
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect>();
            foreach (System.Collections.Generic.KeyValuePair<float, System.Collections.Generic.List<TimedEffect>> group in this.EffectGroups)
            {
                foreach (TimedEffect timedEffect in group.Value)
                {
                    effects.Add(timedEffect.Effect);
                }
            }
            // The retimer adds effects to its shape tracks in this order, so a later effect on a
            // shape splits or retags the intervals set by earlier ones.
            EffectRetimer retimer = new EffectRetimer(effects);
            return retimer.RetimeEffects(repeatCount, repeatDuration, extraTime, addExtraTime, autoReverse, setRepeatDuration);
        }
        /// <summary>
        /// Turns effects with absolute trigger delays back into ordered groups. It sorts them by
        /// delay, moves them into that order in the sequence and groups the ones that overlap. Each
        /// later group gets a leading trigger of On Page Click (when startOnClick is set) or After
        /// Previous, and its delays are measured from the previous group's end. Throws when
        /// EffectGroups holds no effects, because effects[0] is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal void RegroupByStartTime(bool startOnClick = false)
        {
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect>();
            foreach (System.Collections.Generic.KeyValuePair<float, System.Collections.Generic.List<TimedEffect>> group in this.EffectGroups)
            {
                foreach (TimedEffect timedEffect in group.Value)
                {
                    effects.Add(timedEffect.Effect);
                }
            }
            // The lowest current index is where the reordered block begins, so the effects keep
            // their place in the sequence.
            effects = effects.OrderBy(effect => effect.Index).ToList();
            int nextIndex = effects[0].Index;
            // OrderBy is a stable sort, so effects with equal delays keep their index order.
            effects = effects.OrderBy(effect => effect.Timing.TriggerDelayTime).ToList();
            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
            {
                // Moves the effects to consecutive positions, starting from the lowest index, in
                // delay order. Example: effects at indices 4, 5 and 7 with delays 1, 0 and 2 end
                // at positions 4, 5 and 6 as the delay-0, delay-1 and delay-2 effects.
                effect.MoveTo(nextIndex++);
            }
            System.Collections.Generic.List<System.Collections.Generic.List<TimedEffect>> groups = new System.Collections.Generic.List<System.Collections.Generic.List<TimedEffect>>();
            // -1 means no group is open yet; otherwise the value is the latest end (delay plus
            // duration) seen in the open group.
            float groupEnd = -1f;
            System.Collections.Generic.List<TimedEffect> currentGroup = new System.Collections.Generic.List<TimedEffect>();
            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
            {
                // An effect that starts before the open group's latest end overlaps the group and
                // joins it; one that starts at or after that end closes the group and opens a new
                // one. Example: with (start, duration) pairs (0, 1), (0.5, 1) and (2, 1), the
                // second effect starts at 0.5 < 1 and stretches the end to 1.5, while the third
                // starts at 2 ≥ 1.5 and opens a new group.
                if (groupEnd == -1f)
                {
                    currentGroup = new System.Collections.Generic.List<TimedEffect>();
                    currentGroup.Add(new TimedEffect(effect));
                    groupEnd = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
                }
                else if (effect.Timing.TriggerDelayTime < groupEnd)
                {
                    currentGroup.Add(new TimedEffect(effect));
                    if (effect.Timing.TriggerDelayTime + effect.Timing.Duration > groupEnd)
                    {
                        groupEnd = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
                    }
                }
                else
                {
                    // The closed group is copied into new TimedEffect objects because currentGroup
                    // is cleared and reused just below.
                    System.Collections.Generic.List<TimedEffect> finishedGroup;
                    finishedGroup = new System.Collections.Generic.List<TimedEffect>();
                    foreach (TimedEffect timedEffect in currentGroup)
                    {
                        finishedGroup.Add(new TimedEffect(timedEffect.Effect));
                    }
                    groups.Add(finishedGroup);
                    currentGroup.Clear();
                    currentGroup.Add(new TimedEffect(effect));
                    groupEnd = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
                }
            }
            // The group still open when the loop ends is added here, so groups holds at least one
            // list.
            System.Collections.Generic.List<TimedEffect> lastGroup;
            lastGroup = new System.Collections.Generic.List<TimedEffect>();
            foreach (TimedEffect timedEffect in currentGroup)
            {
                lastGroup.Add(new TimedEffect(timedEffect.Effect));
            }
            groups.Add(lastGroup);
            // Second pass. The first group only sets the running end. Each later group's Delay is
            // its start minus the latest end of all earlier groups, taken before that group's own
            // ends are counted. In the example above, the third effect's group gets Delay 2 - 1.5
            // = 0.5.
            groupEnd = -1f;
            foreach (System.Collections.Generic.List<TimedEffect> group in groups)
            {
                if (groupEnd == -1f)
                {
                    foreach (TimedEffect timedEffect in group)
                    {
                        if (timedEffect.Effect.Timing.TriggerDelayTime + timedEffect.Effect.Timing.Duration > groupEnd)
                        {
                            groupEnd = timedEffect.Effect.Timing.TriggerDelayTime + timedEffect.Effect.Timing.Duration;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < group.Count; i++)
                    {
                        group[i].Delay = group[i].Effect.Timing.TriggerDelayTime - groupEnd;
                    }
                    for (int i = 0; i < group.Count; i++)
                    {
                        if (group[i].Effect.Timing.TriggerDelayTime + group[i].Effect.Timing.Duration > groupEnd)
                        {
                            groupEnd = group[i].Effect.Timing.TriggerDelayTime + group[i].Effect.Timing.Duration;
                        }
                    }
                }
            }
            // Group 0 keeps its triggers and delays. In each later group, the first effect (the
            // earliest delay) gets the new trigger, and every member's trigger delay is set to its
            // Delay, with negative values becoming 0; the other members keep their current trigger
            // types.
            for (int groupIndex = 1; groupIndex < groups.Count; groupIndex++)
            {
                System.Collections.Generic.List<TimedEffect> group;
                group = groups[groupIndex];
                group[0].Effect.Timing.TriggerType = startOnClick ? Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerOnPageClick : Microsoft.Office.Interop.PowerPoint.MsoAnimTriggerType.msoAnimTriggerAfterPrevious;
                for (int i = 0; i < group.Count; i++)
                {
                    group[i].Effect.Timing.TriggerDelayTime = group[i].Delay < 0 ? 0 : group[i].Delay;
                }
            }
        }
        /// <summary>
        /// Retimes a list of effects whose trigger delays are absolute starts. The constructor
        /// records the latest end and builds, for each shape, a sorted list of intervals covering
        /// its effects and the gaps between them. RetimeEffects extends every track to a common
        /// end, reads a visibility state for each interval, and adds visibility behaviors so each
        /// effect holds its shape's state over that shape's other intervals.
        /// </summary>
        internal class EffectRetimer
        {
            /// <summary>
            /// One track for each shape that an effect animates, keyed by the effect's Shape
            /// object.
            /// </summary>
            private System.Collections.Generic.Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, ShapeTrack> shapeTracks;
            /// <summary>
            /// Latest delay plus duration over all effects, or 0 for an empty list; tracks are
            /// extended to this value, plus extraTime when that is requested.
            /// </summary>
            public float TotalDuration;
            public System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> Effects;

            /// <summary>
            /// Splits one shape's timeline into TimeInterval pieces: an interval with a null Effect
            /// is a gap, and any other interval is time owned by its effect. AddEffect keeps the
            /// list sorted by start and then end, and ExtendTo must run before the visibility
            /// fields are read.
            /// </summary>
            private class ShapeTrack
            {

                public Microsoft.Office.Interop.PowerPoint.Shape Shape;
                private System.Collections.Generic.List<TimeInterval> intervals;
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                public ShapeTrack(Microsoft.Office.Interop.PowerPoint.Shape shape)
                {
                    this.intervals = new System.Collections.Generic.List<TimeInterval>();
                    this.Shape = shape;
                }
                /// <summary>
                /// Sorts, then looks for an interval with the same start and end to within 0.00001.
                /// A match only has its Effect replaced, so the same span is never stored twice;
                /// otherwise a new interval is added unsorted and the caller sorts. For example,
                /// SetInterval(1, 2, e) on a track holding [1, 2] retags that interval to e.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                private void SetInterval(float start, float end, Microsoft.Office.Interop.PowerPoint.Effect effect)
                {
                    this.intervals.Sort();
                    foreach (TimeInterval interval in this.intervals)
                    {
                        if (Math.Abs(interval.Start - start) < 0.00001 && Math.Abs(interval.End - end) < 0.00001)
                        {
                            interval.Effect = effect;
                            return;
                        }
                    }
                    this.intervals.Add(new TimeInterval(start, end, effect));
                }
                /// <summary>
                /// Places an effect spanning [delay, delay + duration] on the track. The first
                /// effect adds a gap from 0 when it starts later than 0. A later effect is matched
                /// to the interval holding its start (start ≤ s &lt; end), which is split or
                /// retagged depending on where the effect ends. Example: with a gap [0, 1] and e1
                /// on [1, 3], adding e2 on [2, 4] cuts [1, 3] to [1, 2] and adds [2, 3] and [3, 4]
                /// for e2.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                public void AddEffect(Microsoft.Office.Interop.PowerPoint.Effect effect)
                {
                    float effectStart = effect.Timing.TriggerDelayTime;
                    float effectEnd = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
                    bool placed = false;

                    if (this.intervals.Count == 0)
                    {
                        if (effect.Timing.TriggerDelayTime > 0f)
                        {
                            this.intervals.Add(new TimeInterval(0f, effectStart, null));
                        }
                        this.intervals.Add(new TimeInterval(effect.Timing.TriggerDelayTime, effectEnd, effect));
                        placed = true;
                    }
                    else if (this.intervals.Count >= 1)
                    {
                        for (int i = 0; i < this.intervals.Count; i++)
                        {
                            bool isLast = (i == this.intervals.Count - 1);
                            TimeInterval current = intervals[i];

                            // Only the first interval holding the start is changed; the loop
                            // breaks after it.
                            if ((effectStart >= current.Start) && (effectStart < current.End))
                            {
                                if (effectStart == current.Start)
                                {
                                    // Same start and an earlier end: current is cut at effectEnd
                                    // and given the new effect, and [effectEnd, old end] is added
                                    // through SetInterval.
                                    if (effectEnd < current.End)
                                    {
                                        this.SetInterval(effectEnd, current.End, effect);
                                        current.End = effectEnd;
                                        current.Effect = effect;
                                    }
                                    else if (effectEnd == current.End)
                                    {
                                        current.Effect = effect;
                                    }
                                    else
                                    {
                                        // Same start, a later end, and current is the last
                                        // interval: the first SetInterval call matches current
                                        // exactly and retags it, and the second appends [old end,
                                        // effectEnd].
                                        if (isLast)
                                        {
                                            this.SetInterval(effectStart, current.End, effect);
                                            this.SetInterval(current.End, effectEnd, effect);
                                        }
                                        else
                                        {
                                            // Otherwise the loop finds the first later interval
                                            // whose end lies past effectEnd and removes the
                                            // intervals between current and it. [effectStart,
                                            // effectEnd] is then added, and the start of the
                                            // interval found moves up to effectEnd.
                                            ShapeTrack.TimeInterval following = null;
                                            for (int j = i + 1; j < this.intervals.Count; j++)
                                            {
                                                isLast = (j == this.intervals.Count - 1);
                                                ShapeTrack.TimeInterval next = intervals[j];
                                                if (effectEnd < next.End)
                                                {
                                                    following = next;
                                                    // Removing from the back keeps the indices of the
                                                    // intervals still to be removed valid.
                                                    for (int k = j - 1; k >= i + 1; k--)
                                                    {
                                                        this.intervals.RemoveAt(k);
                                                    }
                                                    break;
                                                }
                                            }
                                            if (isLast && following == null)
                                            {
                                                this.SetInterval(effectStart, effectEnd, effect);
                                            }
                                            else
                                            {
                                                this.SetInterval(effectStart, effectEnd, effect);
                                                if (following != null)
                                                {
                                                    following.Start = effectEnd;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (effectStart > current.Start)
                                {
                                    // The start falls inside current: current is cut back to end
                                    // at effectStart, and the effect's span, plus any remainder up
                                    // to the old end, is added as new intervals.
                                    if (effectEnd < current.End)
                                    {
                                        this.SetInterval(effectStart, effectEnd, effect);
                                        this.SetInterval(effectEnd, current.End, effect);
                                        current.End = effectStart;
                                    }
                                    else if (effectEnd == current.End)
                                    {
                                        this.SetInterval(effectStart, effectEnd, effect);
                                        current.End = effectStart;
                                    }
                                    else
                                    {
                                        if (isLast)
                                        {
                                            this.SetInterval(effectStart, current.End, effect);
                                            this.SetInterval(current.End, effectEnd, effect);
                                            current.End = effectStart;
                                        }
                                        else
                                        {
                                            // Scans the later intervals. Those ending at or before
                                            // effectEnd are retagged to the effect. The first one
                                            // that effectEnd falls strictly inside is kept as
                                            // overlapped and later split at effectEnd, with its
                                            // tail keeping its old effect.
                                            ShapeTrack.TimeInterval overlapped = null;
                                            for (int j = i + 1; j < this.intervals.Count; j++)
                                            {
                                                isLast = (j == this.intervals.Count - 1);
                                                ShapeTrack.TimeInterval next = intervals[j];
                                                if (effectEnd >= next.End)
                                                {
                                                    next.Effect = effect;
                                                }
                                                else if ((effectEnd > next.Start) && (effectEnd < next.End))
                                                {
                                                    overlapped = next;
                                                    break;
                                                }
                                            }
                                            // isLast holds the value for the last index the scan
                                            // reached, so this branch runs when the scan reached
                                            // the end without a partial overlap, and it adds only
                                            // [last end, effectEnd].
                                            if (isLast && overlapped == null)
                                            {
                                                ShapeTrack.TimeInterval last = intervals[intervals.Count - 1];
                                                this.SetInterval(last.End, effectEnd, effect);
                                            }
                                            else
                                            {
                                                this.SetInterval(effectStart, current.End, effect);
                                                current.End = effectStart;
                                                if (overlapped != null)
                                                {
                                                    this.SetInterval(effectEnd, overlapped.End, overlapped.Effect);
                                                    overlapped.End = effectEnd;
                                                    overlapped.Effect = effect;
                                                }
                                            }
                                        }
                                    }
                                }

                                placed = true;
                                break;
                            }
                        }
                    }
                    // Reached when no interval holds effectStart, for example when the effect
                    // starts at or after the last end; the gap [last end, effectStart] has zero
                    // length when the effect starts exactly at the last end.
                    if (!placed)
                    {
                        ShapeTrack.TimeInterval last = intervals[intervals.Count - 1];
                        this.SetInterval(last.End, effectStart, null);
                        this.SetInterval(effectStart, effectEnd, effect);
                    }
                    // Sorting keeps the start-then-end order that SetInterval, ExtendTo and the
                    // before/after queries walk through.
                    this.intervals.Sort();
                }
                /// <summary>
                /// Pads the track to endTime, then fills in each interval's visibility fields. A
                /// trailing gap is stretched, and a trailing effect interval gets a new gap after
                /// it. Needs at least one interval, which every track has because a track is
                /// created only when an effect is added. The intervals returned by the before/after
                /// queries are these same objects, so this must run before they are used.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                public void ExtendTo(float endTime)
                {
                    TimeInterval last = this.intervals[this.intervals.Count - 1];
                    if (last.End < endTime)
                    {
                        if (last.Effect == null)
                        {
                            last.End = endTime;
                        }
                        else
                        {
                            this.intervals.Add(new TimeInterval(last.End, endTime, null));
                        }
                    }
                    // A gap takes its state from a neighbouring effect: a leading gap from the
                    // first later effect, and any other gap from the nearest earlier effect. An
                    // effect interval takes its state from its own effect. When
                    // GetLastVisibilityState does not return S_OK, HasPriorState becomes false and
                    // the state defaults to visible.
                    for (int i = 0; i < this.intervals.Count; i++)
                    {
                        TimeInterval interval = this.intervals[i];
                        if (interval.Effect == null)
                        {
                            if (i == 0)
                            {
                                Microsoft.Office.Interop.PowerPoint.Effect nextEffect = null;
                                for (int j = 1; j < this.intervals.Count; j++)
                                {
                                    if (this.intervals[j].Effect != null)
                                    {
                                        nextEffect = this.intervals[j].Effect;
                                        break;
                                    }
                                }

                                if (nextEffect != null)
                                {
                                    interval.HasPriorState = AnimationEffectManager.GetInstance().GetLastVisibilityState(nextEffect, ref interval.IsVisibleAtStart) == SyvoMex.HRESULT.S_OK;
                                    if (!interval.HasPriorState)
                                    {
                                        interval.IsVisibleAtStart = true;
                                    }
                                    // The leading gap stores the opposite of the value read from
                                    // the next effect. When the read fails, the true set just
                                    // above is negated too, so the gap ends up not visible with
                                    // HasPriorState false.
                                    interval.IsVisibleAtStart = !interval.IsVisibleAtStart;
                                }
                                else
                                {
                                    // With no effect on the track the gap stays visible, and
                                    // HasPriorState keeps its default of true.
                                    interval.IsVisibleAtStart = true;
                                }
                            }
                            else
                            {
                                Microsoft.Office.Interop.PowerPoint.Effect previousEffect = null;
                                for (int j = i - 1; j >= 0; j--)
                                {
                                    if (this.intervals[j].Effect != null)
                                    {
                                        previousEffect = this.intervals[j].Effect;
                                        break;
                                    }
                                }
                                if (previousEffect != null)
                                {
                                    interval.HasPriorState = AnimationEffectManager.GetInstance().GetLastVisibilityState(previousEffect, ref interval.IsVisibleAtStart) == SyvoMex.HRESULT.S_OK;
                                    if (!interval.HasPriorState)
                                    {
                                        interval.IsVisibleAtStart = true;
                                    }
                                }
                                else
                                {
                                    interval.IsVisibleAtStart = true;
                                }
                            }
                        }
                        else
                        {
                            interval.HasPriorState = AnimationEffectManager.GetInstance().GetLastVisibilityState(interval.Effect, ref interval.IsVisibleAtStart) == SyvoMex.HRESULT.S_OK;
                            if (!interval.HasPriorState)
                            {
                                interval.IsVisibleAtStart = true;
                            }
                        }
                    }

                }
                /// <summary>
                /// Returns the track's intervals that start at or after the effect's end, in sorted
                /// order, including gaps and the spans of other effects; they are the track's own
                /// objects.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                public System.Collections.Generic.List<TimeInterval> GetIntervalsAfterEffect(Microsoft.Office.Interop.PowerPoint.Effect effect)
                {
                    float effectEnd = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
                    System.Collections.Generic.List<TimeInterval> result = new System.Collections.Generic.List<TimeInterval>();
                    foreach (TimeInterval interval in this.intervals)
                    {
                        if (interval.Start >= effectEnd)
                        {
                            result.Add(interval);
                        }
                    }
                    return result;
                }

                /// <summary>
                /// Returns the intervals that end at or before the effect's start; because the
                /// comparison is inclusive, a zero-length gap at the effect's start is included.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                public System.Collections.Generic.List<TimeInterval> GetIntervalsBeforeEffect(Microsoft.Office.Interop.PowerPoint.Effect effect)
                {
                    float effectStart = effect.Timing.TriggerDelayTime;
                    System.Collections.Generic.List<TimeInterval> result = new System.Collections.Generic.List<TimeInterval>();
                    foreach (TimeInterval interval in this.intervals)
                    {
                        if (interval.End <= effectStart)
                        {
                            result.Add(interval);
                        }
                    }
                    return result;
                }
                /// <summary>
                /// Returns the track's own list rather than a copy, so changes made through it
                /// change the track.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                public System.Collections.Generic.List<TimeInterval> GetIntervals()
                {
                    return this.intervals;
                }

                /// <summary>
                /// A span [Start, End] on a shape's timeline, with the effect that owns it (null
                /// for a gap) and the visibility state that ExtendTo fills in.
                /// </summary>
                internal class TimeInterval : IComparable
                {
                    /// <summary>
                    /// Whether the shape is visible over this span; set by ExtendTo, default true.
                    /// </summary>
                    public bool IsVisibleAtStart;
                    /// <summary>
                    /// False when the visibility query for this interval did not return S_OK;
                    /// RetimeEffects then makes the lead-in behaviors end visible.
                    /// </summary>
                    public bool HasPriorState;
                    public float Start;
                    public float End;
                    public Microsoft.Office.Interop.PowerPoint.Effect Effect;


                    [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                    public TimeInterval(float start, float end, Microsoft.Office.Interop.PowerPoint.Effect effect)
                    {
                        this.IsVisibleAtStart = true;
                        this.HasPriorState = true;
                        this.Start = start;
                        this.End = end;
                        this.Effect = effect;
                    }
                    /// <summary>
                    /// Orders by Start, then by End. An argument that is not a TimeInterval becomes
                    /// null and raises a NullReferenceException, which, like any exception here, is
                    /// rethrown as a plain Exception carrying only its message.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                    public int CompareTo(object obj)
                    {
                        try
                        {
                            TimeInterval other = obj as TimeInterval;
                            if (this.Start > other.Start)
                            {
                                return 1;
                            }
                            else if (this.Start < other.Start)
                            {
                                // Intervals are ordered by start, then by end.
                                return -1;
                            }
                            return this.End.CompareTo(other.End);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex.Message);
                        }
                    }

                    /// <summary>
                    /// Copies every field from source; the defaults set first are overwritten.
                    /// </summary>
                    [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
                    public TimeInterval(TimeInterval source)
                    {
                        this.IsVisibleAtStart = true;
                        this.HasPriorState = true;
                        this.Start = source.Start;
                        this.End = source.End;
                        this.IsVisibleAtStart = source.IsVisibleAtStart;
                        this.HasPriorState = source.HasPriorState;
                        this.Effect = source.Effect;
                    }
                }
            }
            /// <summary>
            /// Copies the effects in order, keeps the latest end as TotalDuration, and adds each
            /// effect to its shape's track in list order. For example, effects ending at 2 and 3.5
            /// give a TotalDuration of 3.5.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            public EffectRetimer(System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> effects)
            {
                this.shapeTracks = new System.Collections.Generic.Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, ShapeTrack>();
                this.Effects = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect>();
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                {
                    this.Effects.Add(effect);
                    if (effect.Timing.TriggerDelayTime + effect.Timing.Duration > this.TotalDuration)
                    {
                        this.TotalDuration = effect.Timing.TriggerDelayTime + effect.Timing.Duration;
                    }
                    if (!this.shapeTracks.ContainsKey(effect.Shape))
                    {
                        this.shapeTracks.Add(effect.Shape, new ShapeTrack(effect.Shape));
                    }
                    this.shapeTracks[effect.Shape].AddEffect(effect);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            public void ApplyTiming(int repeatCount, float repeatDuration, float extraTime, bool addExtraTime, bool autoReverse, bool setRepeatDuration)
            {
                foreach (System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, ShapeTrack> track in this.shapeTracks)
                {
                    track.Value.ExtendTo(addExtraTime ? extraTime + this.TotalDuration : this.TotalDuration);
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in this.Effects)
                {
                    float duration = effect.Timing.Duration;
                    float holdTime = 0;
                    if (addExtraTime)
                    {
                        holdTime += extraTime;
                    }
                    float gapToEnd = Math.Abs(this.TotalDuration - (effect.Timing.TriggerDelayTime + effect.Timing.Duration));
                    if (gapToEnd > 0.00001)
                    {
                        holdTime += this.TotalDuration - (effect.Timing.TriggerDelayTime + effect.Timing.Duration);
                    }
                    if (holdTime > 0.00001)
                    {
                        //at end
                        bool isVisible = AnimationEffectManager.GetInstance().IsFinallyVisible(effect);

                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior holdBehavior = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                        holdBehavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility;
                        holdBehavior.PropertyEffect.From = isVisible ? 1 : 0;
                        holdBehavior.PropertyEffect.To = isVisible ? 1 : 0;
                        holdBehavior.Timing.TriggerDelayTime = duration;
                        holdBehavior.Timing.Duration = holdTime;
                    }
                    float delay = effect.Timing.TriggerDelayTime;

                    effect.Timing.RepeatCount = repeatCount;

                    if (setRepeatDuration)
                    {
                        effect.Timing.RepeatDuration = repeatDuration;
                    }
                    effect.Timing.AutoReverse = autoReverse ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    if (delay != 0)
                    {
                        //at begin

                        Microsoft.Office.Interop.PowerPoint.Effect insertedEffect = null;
                        Microsoft.Office.Interop.PowerPoint.AnimationBehavior leadBehavior = AnimationEffectManager.GetInstance().InsertBehavior(effect, Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, 1, out insertedEffect);
                        bool lastVisible = false;
                        bool hasState = AnimationEffectManager.GetInstance().GetLastVisibilityState(insertedEffect, ref lastVisible) == SyvoMex.HRESULT.S_OK;

                        if (!hasState)
                        {
                            lastVisible = true;
                        }
                        leadBehavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility;
                        leadBehavior.PropertyEffect.From = lastVisible ? 0 : 1;
                        leadBehavior.PropertyEffect.To = hasState ? (lastVisible ? 0 : 1) : 1;
                        leadBehavior.Timing.Duration = delay;
                        insertedEffect.Timing.TriggerDelayTime = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior in insertedEffect.Behaviors)
                        {
                            behavior.Timing.TriggerDelayTime = behavior.Timing.TriggerDelayTime + delay;
                        }
                        leadBehavior.Timing.TriggerDelayTime = 0;
                    }
                    else
                    {
                        effect.Timing.TriggerDelayTime = 0;
                    }
                }
            }
            /// <summary>
            /// Applies the retiming and returns one effect per input effect, in input order. Each
            /// track is first padded to TotalDuration, plus extraTime when addExtraTime is set, and
            /// given its visibility states. Each effect then gets hold behaviors for the shape's
            /// later intervals and its repeat and auto-reverse settings. An effect with a delay
            /// also gets lead-in behaviors for the earlier intervals, with its own behaviors
            /// shifted so it can start at 0. Calling this again adds another set of behaviors.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            public System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> RetimeEffects(int repeatCount, float repeatDuration, float extraTime, bool addExtraTime, bool autoReverse, bool setRepeatDuration)
            {
                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> result = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect>();

                foreach (System.Collections.Generic.KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, ShapeTrack> track in this.shapeTracks)
                {
                    track.Value.ExtendTo(addExtraTime ? extraTime + this.TotalDuration : this.TotalDuration);
                }

                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in this.Effects)
                {
                    // Each later interval of the shape becomes a visibility property behavior with
                    // From equal to To, starting at the interval's absolute start, so the shape
                    // keeps that interval's state. They are added with index -1 after the existing
                    // behaviors, and the shift loop below treats the last intervalsAfter.Count
                    // behaviors as these holds.
                    System.Collections.Generic.List<ShapeTrack.TimeInterval> intervalsAfter = this.shapeTracks[effect.Shape].GetIntervalsAfterEffect(effect);
                    foreach (ShapeTrack.TimeInterval interval in intervalsAfter)
                    {
                        if (interval.End >= interval.Start)
                        {
                            Microsoft.Office.Interop.PowerPoint.AnimationBehavior holdBehavior = effect.Behaviors.Add(Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, -1);
                            holdBehavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility;
                            holdBehavior.PropertyEffect.From = interval.IsVisibleAtStart ? 1 : 0;
                            holdBehavior.PropertyEffect.To = interval.IsVisibleAtStart ? 1 : 0;
                            holdBehavior.Timing.TriggerDelayTime = interval.Start;
                            holdBehavior.Timing.Duration = interval.End - interval.Start;
                        }
                    }
                    // The original delay decides whether lead-ins are needed; it is read before
                    // the timing settings change.
                    float delay = effect.Timing.TriggerDelayTime;

                    effect.Timing.RepeatCount = repeatCount;

                    if (setRepeatDuration)
                    {
                        effect.Timing.RepeatDuration = repeatDuration;
                    }
                    effect.Timing.AutoReverse = autoReverse ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    if (delay != 0)
                    {
                        // Lead-ins cover every interval of the shape that ends at or before this
                        // effect's start.
                        System.Collections.Generic.List<ShapeTrack.TimeInterval> intervalsBefore = this.shapeTracks[effect.Shape].GetIntervalsBeforeEffect(effect);

                        Microsoft.Office.Interop.PowerPoint.Effect insertedEffect = null;
                        Microsoft.Office.Interop.PowerPoint.Effect currentEffect = effect;
                        System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.AnimationBehavior> insertedBehaviors = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.AnimationBehavior>();
                        // Walks the earlier intervals from last to first and inserts each lead-in
                        // at behavior position 1, so the lead-ins end up at the front in time
                        // order. An insertion may return a new effect; later insertions then go
                        // into that effect, and the last one returned is the effect that comes
                        // back. Example: gaps [0, 1] and [1, 2] before an effect at 2 give
                        // lead-ins at positions 1 and 2, timed 0–1 and 1–2.
                        for (int i = intervalsBefore.Count - 1; i >= 0; i--)
                        {
                            ShapeTrack.TimeInterval interval = intervalsBefore[i];
                            if (interval.End >= interval.Start)
                            {
                                insertedEffect = null;
                                Microsoft.Office.Interop.PowerPoint.AnimationBehavior leadBehavior = AnimationEffectManager.GetInstance().InsertBehavior(currentEffect, Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty, 1, out insertedEffect);

                                leadBehavior.PropertyEffect.Property = Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility;
                                leadBehavior.PropertyEffect.From = interval.IsVisibleAtStart ? 1 : 0;
                                // The lead-in holds the interval's state, and it ends visible when
                                // the state query failed.
                                leadBehavior.PropertyEffect.To = interval.HasPriorState ? (interval.IsVisibleAtStart ? 1 : 0) : 1;
                                insertedBehaviors.Add(leadBehavior);

                                leadBehavior.Timing.Duration = interval.End - interval.Start;
                                // Lead-ins use the interval's absolute start because the effect's
                                // own delay is set to 0 afterwards.
                                leadBehavior.Timing.TriggerDelayTime = interval.Start;

                                if (insertedEffect != null)
                                {
                                    currentEffect = insertedEffect;
                                }
                            }
                        }
                        // With a single lead-in, the behavior right after it (position 2 in the
                        // 1-based collection) is checked. If that behavior makes the shape
                        // visible, either by setting visibility to 1 or by a property change from
                        // 0, the lead-in is forced to keep the shape hidden until the effect
                        // begins.
                        if (intervalsBefore.Count == 1 && insertedBehaviors.Count == 1)
                        {
                            Microsoft.Office.Interop.PowerPoint.AnimationBehavior firstInserted = insertedBehaviors[0];
                            Microsoft.Office.Interop.PowerPoint.AnimationBehavior visibilityBehavior = currentEffect.Behaviors[2];
                            if ((visibilityBehavior.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet && visibilityBehavior.SetEffect.Property == Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility && System.Convert.ToInt32(visibilityBehavior.SetEffect.To) == 1)
                                || (visibilityBehavior.Type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty && visibilityBehavior.PropertyEffect.Property == Microsoft.Office.Interop.PowerPoint.MsoAnimProperty.msoAnimVisibility && System.Convert.ToInt32(visibilityBehavior.PropertyEffect.From) == 0))
                            {
                                firstInserted.PropertyEffect.From = 0;
                                firstInserted.PropertyEffect.To = 0;
                            }
                        }
                        // With no lead-in inserted or no effect returned, the original effect is
                        // returned with its delay unchanged.
                        if (insertedEffect == null)
                        {
                            result.Add(effect);
                        }
                        else
                        {

                            // The effect now starts at 0, so its own behaviors, which sit between
                            // the lead-ins and the holds, are delayed by the end of the last
                            // earlier interval to keep their absolute times. Lead-ins (the first
                            // intervalsBefore.Count positions) and holds (the last
                            // intervalsAfter.Count positions) already carry absolute times and are
                            // skipped. Example: an effect at 2 with one lead-in [0, 2] and one
                            // hold gets its middle behaviors shifted by 2.
                            insertedEffect.Timing.TriggerDelayTime = 0;
                            for (int behaviorIndex = 1; behaviorIndex <= insertedEffect.Behaviors.Count; behaviorIndex++)
                            {
                                if (!(intervalsAfter.Count > 0 && behaviorIndex > insertedEffect.Behaviors.Count - intervalsAfter.Count && behaviorIndex <= insertedEffect.Behaviors.Count))
                                {
                                    if (!(intervalsBefore.Count > 0 && behaviorIndex <= intervalsBefore.Count))
                                    {
                                        insertedEffect.Behaviors[behaviorIndex].Timing.TriggerDelayTime = insertedEffect.Behaviors[behaviorIndex].Timing.TriggerDelayTime + intervalsBefore[intervalsBefore.Count - 1].End;
                                    }
                                }
                            }
                            result.Add(insertedEffect);
                        }

                    }
                    else
                    {
                        // A zero delay needs no lead-ins, because the holds' absolute starts
                        // already line up with an effect that starts at 0.
                        effect.Timing.TriggerDelayTime = 0;
                        result.Add(effect);
                    }
                }
                return result;
            }
        }
    }
}
