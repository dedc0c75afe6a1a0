/*
 * Turns an ordered list of captured shape states into PowerPoint custom animations on the slide.
 * ApplyAnimations lays the steps end to end in time, regroups their trackers into one frame list
 * per shape name, and passes each list to CreateEffects. CreateEffects writes property behaviors
 * with keyframe points onto effects in the slide's main sequence. The effects it returns are
 * stored in EffectsByShape, which DeleteEffects and ResetAll later use to remove or forget them.
 * Effects at the same position across shapes are then retimed and triggered together.
 * ReportProgress folds each shape's own 0–100 percent into an overall figure using currentIndex
 * and totalCount, and notifies the progressChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using SyvoMex;

namespace ShapeAnimation3 {

/// <summary>
/// A list of steps in playback order; the position of each item becomes its step index and fixes
/// its start time in LayoutItems.
/// </summary>
internal class AnimationSequence : List<ShapeSnapshots2.ShapeSnapshot> {
    /// <summary>
    /// Handlers added and removed through AddProgressChanged and RemoveProgressChanged;
    /// ReportProgress invokes them after each progress update.
    /// </summary>
    private EventHandler progressChanged;
    /// <summary>
    /// Handlers added through AddResetting; RaiseResetting invokes them before the steps release
    /// their images.
    /// </summary>
    private EventHandler resetting;
    /// <summary>
    /// Number of shapes already passed to CreateEffects in the current ApplyAnimations run;
    /// ReportProgress treats it as the count of finished shares.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// Number of shapes in the current run, which splits 100 percent into equal shares; it starts
    /// at 1 so a progress report before any run has a nonzero divisor.
    /// </summary>
    private int totalCount;
    /// <summary>
    /// Effects created per shape, keyed by tracker name; only shapes whose creation succeeded with
    /// a non-empty effect list are stored here.
    /// </summary>
    public Dictionary<string, List<Effect>> EffectsByShape;
    /// <summary>
    /// Last overall percent computed by ReportProgress.
    /// </summary>
    private int progress;

    /// <summary>
    /// Assigns each step its index and lays the steps back to back, so each starts where the
    /// previous one ended. For durations 3 and 5, the first step spans 0 to 3 and the second spans
    /// 3 to 8. It must run before start or end times are read, because ApplyAnimations copies them
    /// into the per-shape frames.
    /// </summary>
    internal void LayoutItems() {
        for(int i = 0; i < Count; i++) {
            ShapeSnapshots2.ShapeSnapshot step = this[i];
            step.SetIndex(i);
            // The first step starts at zero; later steps read the end time already set on the
            // previous step earlier in this same loop, so the loop order matters.
            long AllDuration = i == 0 ? 0 : this[i - 1].GetEndTime();
            step.SetStartTime(AllDuration);
            step.SetEndTime(AllDuration + step.Duration);
        }
    }

    /// <summary>
    /// Forgets the stored effects without deleting them from the slide, notifies resetting
    /// handlers, releases step images and then empties the list. RaiseResetting runs before Clear
    /// because it walks the steps to release their images.
    /// </summary>
    internal void ResetAll() {
        EffectsByShape.Clear();
        RaiseResetting();
        Clear();
    }

    /// <summary>
    /// Deletes every stored effect from the slide and empties the map. Null or inaccessible effects
    /// are skipped, and an exception from one deletion is swallowed so the remaining effects are
    /// still tried.
    /// </summary>
    internal void DeleteEffects() {
        foreach(List<Effect> shapeEffects in EffectsByShape.Values) {
            foreach(Effect effect in shapeEffects) {
                try {
                    if(effect != null && PowerPointTools2.PowerPointHelpers.IsEffectAccessible(effect)) {
                        effect.Delete();
                    }
                } catch {
                }
            }
        }
        EffectsByShape.Clear();
    }

    /// <summary>
    /// Starts with an empty effect map so DeleteEffects and ResetAll can run before any animation
    /// has been applied.
    /// </summary>
    public AnimationSequence() {
        totalCount = 1;
        EffectsByShape = new Dictionary<string, List<Effect>>();
    }

    protected void SetProgress(int value) {
        progress = value;
    }

    public int GetProgress() {
        return progress;
    }

    /// <summary>
    /// Rebuilds the slide animations from the current steps and returns the overall result. Old
    /// effects are deleted first unless clearExisting is false. perFrame selects one effect per
    /// frame transition instead of one combined effect per shape. The result is success unless
    /// every shape failed, in which case it is the first failure.
    /// </summary>
    internal SyvoMex.BaseResult ApplyAnimations(bool clearExisting = true, bool perFrame = false) {
        if(clearExisting)
            DeleteEffects();
        // Frames per tracker name, in step order. Each step adds one frame for every name it
        // tracks, so a name absent from a step simply has no frame for it.
        Dictionary<string, List<ShapeSnapshots.ShapeSnapshot>> dc = new Dictionary<string, List<ShapeSnapshots.ShapeSnapshot>>();
        // Shape object per name, taken from the first step that tracks the name; shapes from later
        // steps for that name are not used.
        Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape> shapes = new Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape>();
        // Times must be laid out before the frames below copy each step's start, duration and end.
        LayoutItems();
        foreach(ShapeSnapshots2.ShapeSnapshot step in this) {
            foreach(string lastName in step.GetTrackers().Keys) {
                if(!dc.ContainsKey(lastName)) {
                    dc.Add(lastName, new List<ShapeSnapshots.ShapeSnapshot>());
                }
                if(!shapes.ContainsKey(lastName)) {
                    shapes.Add(lastName, step.GetTrackers()[lastName].Shape);
                }
                ShapeAnimation2.ShapeTracker propSet = step.GetTrackers()[lastName];
                // Each frame pairs the tracker's captured state with the timing of the step it
                // came from.
                ShapeSnapshots.ShapeSnapshot frame = new ShapeSnapshots.ShapeSnapshot(propSet, step.GetStartTime(), step.Duration, step.GetEndTime());
                dc[lastName].Add(frame);
            }
        }
        {
            // Defaults to success; it is replaced only when all shapes fail.
            SyvoMex.BaseResult baseResult = (SyvoMex.BaseResult)true;
            currentIndex = 0;
            // One progress share per shape name; with three names, each shape covers about 33
            // percent.
            totalCount = dc.Keys.Count;
            Enumerable.ElementAt(dc.Keys, 0);
            {
                List<SyvoMex.BaseResult> results = new List<SyvoMex.BaseResult>();
                foreach(string lastName in dc.Keys) {
                    List<Microsoft.Office.Interop.PowerPoint.Effect> newEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                    // Each call reports 0 at its start and 100 at its end. ReportProgress maps
                    // those values onto this shape's share using currentIndex, which is advanced
                    // only after the call returns.
                    SyvoMex.BaseResult result = CreateEffects(shapes[lastName], dc[lastName], out newEffects, new ProgressCallback(ReportProgress), perFrame);
                    currentIndex++;
                    if((bool)result && newEffects != null && newEffects.Count > 0) {
                        // With clearExisting false, a name that already has stored effects makes
                        // Add throw ArgumentException.
                        EffectsByShape.Add(lastName, newEffects);
                    } else {
                        // Failures and successful calls that produced no effect are collected;
                        // below, only their count and the first entry are used.
                        results.Add(result);
                    }
                }
                // Post-processing runs only if at least one shape produced effects.
                if(EffectsByShape.Count > 0) {
                    // 对EffectsByShape按名称存储的List<Effect>列表信息进行处理
                    List<List<Microsoft.Office.Interop.PowerPoint.Effect>> processedList = new List<List<Microsoft.Office.Interop.PowerPoint.Effect>>();
                    foreach(KeyValuePair<string, List<Microsoft.Office.Interop.PowerPoint.Effect>> kv1 in EffectsByShape) {
                        for(int i = 0; i < kv1.Value.Count; i++) {
                            Microsoft.Office.Interop.PowerPoint.Effect eff = kv1.Value[i];
                            if(eff != null) {
                                // Effect length is set per effect: 1 second when perFrame,
                                // otherwise half a second per frame of that shape, so six frames
                                // give 3 seconds.
                                eff.Timing.Duration = perFrame ? 1 : dc[kv1.Key].Count * .5f;
                            }
                            // processedList is a transpose: entry i collects the i-th effect of
                            // every shape and grows as longer lists are met. With perFrame, entry
                            // i therefore gathers each shape's i-th transition.
                            if(i + 1 > processedList.Count)
                                processedList.Add(new List<Microsoft.Office.Interop.PowerPoint.Effect>());
                            processedList.ElementAt(i).Add(eff);
                        }
                    }
                    // Each position group with more than one effect is made to play on one click.
                    // The effects are reordered together, the earliest gets an on-click trigger
                    // and the rest start with the previous one. Groups with a single effect are
                    // left as they are.
                    foreach(List<Microsoft.Office.Interop.PowerPoint.Effect> kv1 in processedList) {
                        bool first = true;
                        if(kv1.Count > 1) {
                            List<Microsoft.Office.Interop.PowerPoint.Effect> temp = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                            foreach(Microsoft.Office.Interop.PowerPoint.Effect eff in kv1) {
                                if(eff != null)
                                    temp.Insert(0, eff);
                            }
                            // A group holding only null effects is skipped.
                            if(temp.Count == 0) continue;
                            // 对Effect列表进行重排序，确保动画删除时倒序先后顺序不变
                            SlideAnimation2.ShapeAnimator.GetInstance().MoveEffectsTo(temp, temp[temp.Count - 1].Index);
                            // The effects are re-read in timeline order after the move, so the
                            // first one on the timeline receives the click trigger.
                            temp = temp.OrderBy(a => a.Index).ToList();
                            foreach(Microsoft.Office.Interop.PowerPoint.Effect eff in temp) {
                                if(eff != null) {
                                    if(first && eff != null) {
                                        first = false;
                                        eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                                    } else eff.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                }
                            }
                        }
                    }
                }
                // The first failure is returned only when every shape ended in results; one
                // successful shape keeps the overall result true. With no shapes, results is empty
                // and the default success is returned.
                if(results.Count == dc.Keys.Count && results.Count > 0)
                    baseResult = results[0];
                return baseResult;
            }
        }
    }
    
    /// <summary>
    /// 进度绝对百分比(0~100)。 注意：是绝对进度！
    /// </summary>
    public void ReportProgress(int percent) {
        // Converts a shape's own 0–100 percent into the overall percent. With totalCount 4,
        // currentIndex 1 and percent 50, one share is 25 and the added part is 12.5, so the result
        // truncates to 37.
        float onePercent = 100f / totalCount;
        float addPercent = percent * onePercent / 100f;
        int result = (int)(onePercent * currentIndex + addPercent);
        SetProgress(result);
        // Handlers run after the value is stored, so a handler that calls GetProgress sees the new
        // value.
        if(this.progressChanged != null) {
            this.progressChanged(this, System.EventArgs.Empty);
        }
    }

    /// <summary>
    /// Adds a handler with a compare-and-swap loop. The combined delegate is written only if the
    /// field still holds the delegate that was read; otherwise the loop retries with the newer
    /// value, so concurrent adds or removes are not lost.
    /// </summary>
    public void AddProgressChanged(EventHandler value) {
        EventHandler A_0 = this.progressChanged;
        EventHandler eventHandler;
        do {
            eventHandler = A_0;
            EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler, value);
            A_0 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.progressChanged, value2, eventHandler);
        }
        while(A_0 != eventHandler);
    }
    
    /// <summary>
    /// Uses the same retry loop as AddProgressChanged but removes the handler; removing a handler
    /// that was never added leaves the field as it was.
    /// </summary>
    public void RemoveProgressChanged(EventHandler value) {
        EventHandler A_0 = this.progressChanged;
        EventHandler eventHandler;
        do {
            eventHandler = A_0;
            EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler, value);
            A_0 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.progressChanged, value2, eventHandler);
        }
        while(A_0 != eventHandler);
    }
    
    /// <summary>
    /// Adds a resetting handler with the same compare-and-swap retry loop.
    /// </summary>
    public void AddResetting(EventHandler value) {
        EventHandler A_0 = this.resetting;
        EventHandler eventHandler;
        do {
            eventHandler = A_0;
            EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler, value);
            A_0 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.resetting, value2, eventHandler);
        }
        while(A_0 != eventHandler);
    }
    
    /// <summary>
    /// Removes a resetting handler with the same compare-and-swap retry loop.
    /// </summary>
    public void RemoveResetting(EventHandler value) {
        EventHandler A_0 = this.resetting;
        EventHandler eventHandler;
        do {
            eventHandler = A_0;
            EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler, value);
            A_0 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.resetting, value2, eventHandler);
        }
        while(A_0 != eventHandler);
    }

    /// <summary>
    /// Notifies resetting handlers first, then has every step release its image; ResetAll calls it
    /// while the steps are still in the list.
    /// </summary>
    private void RaiseResetting() {
        if(this.resetting != null) {
            this.resetting(this, System.EventArgs.Empty);
        }
        foreach(ShapeSnapshots2.ShapeSnapshot step in this) {
            step.ReleaseImage();
        }

    }

    /// <summary>
    /// Lists each property, in enum order, whose value differs between the first frame and any
    /// later frame. The comparison is always against the first frame, so a property that changes
    /// and then returns (A, B, A) is still listed. A list with zero or one frame yields no
    /// properties.
    /// </summary>
    private static List<SyvoMex.FrameInfoPropType> GetChangedProperties(List<ShapeSnapshots.ShapeSnapshot> value) {
        List<SyvoMex.FrameInfoPropType> props = new List<SyvoMex.FrameInfoPropType>();
        foreach(SyvoMex.FrameInfoPropType prop in Enum.GetValues(typeof(SyvoMex.FrameInfoPropType))) {
            for(int i = 1; i < value.Count; i++) {
                if(!value[0].SamePropertyAs(value[i], prop)) {
                    props.Add(prop);
                    break;
                }
            }
        }
        return props;
    }

    /// <summary>
    /// Returns a new list with each frame's Clone result; DistributeTimes is then applied to this
    /// list rather than to the list passed in.
    /// </summary>
    private static List<ShapeSnapshots.ShapeSnapshot> CloneFrames(List<ShapeSnapshots.ShapeSnapshot> value) {
        List<ShapeSnapshots.ShapeSnapshot> results = new List<ShapeSnapshots.ShapeSnapshot>();
        foreach(ShapeSnapshots.ShapeSnapshot frame in value) {
            results.Add(frame.Clone());
        }
        return results;
    }
    
    /// <summary>
    /// Spreads the frames evenly over the span from zero to the last frame's end time, regardless
    /// of their own durations. OffsetX receives each frame's start and OffsetY the equal slice
    /// length. With four frames and a last end time of 8, each slice is 2, the starts are 0, 2, 4,
    /// 6 and the end times are 2, 4, 6, 8.
    /// </summary>
    private static void DistributeTimes(List<ShapeSnapshots.ShapeSnapshot> value) {
        if(value.Count == 0)
            return;
        // The last end time is read before the loop overwrites it.
        float lastTime = value[value.Count - 1].EndTime;
        float eachTime = (lastTime - 0) / value.Count;
        float oldTime = 0;
        foreach(ShapeSnapshots.ShapeSnapshot frame in value) {
            frame.OffsetX = oldTime;
            frame.OffsetY = eachTime;
            frame.EndTime = oldTime + eachTime;
            oldTime = oldTime + eachTime;
        }
    }
    /// <summary>
    /// 将一系列连续的帧，按帧之间颜色属性不变分段
    /// </summary>
    private static List<List<ShapeSnapshots.ShapeSnapshot>> SplitByColorChanges(List<ShapeSnapshots.ShapeSnapshot> value) {
        List<List<ShapeSnapshots.ShapeSnapshot>> result = new List<List<ShapeSnapshots.ShapeSnapshot>>();
        for(int i = 1; i < value.Count;) {
            ShapeSnapshots.ShapeSnapshot frame = value[i];
            ShapeSnapshots.ShapeSnapshot lastFrame = value[i - 1];
            bool b1 = HasSameColors(frame, lastFrame);
            if(!b1) {
                List<ShapeSnapshots.ShapeSnapshot> subproject = new List<ShapeSnapshots.ShapeSnapshot>();
                subproject.Add(lastFrame);
                subproject.Add(frame);
                i++;
                // The inner loop continues from the next index. When it stops on a frame with
                // unchanged colors, the outer loop re-checks that same index, finds it unchanged
                // and steps past it.
                for(; i < value.Count; i++) {
                    frame = value[i];
                    lastFrame = value[i - 1];
                    bool b2 = HasSameColors(frame, lastFrame);
                    if(b2)
                        break;
                    subproject.Add(frame);
                }
                result.Add(subproject);
            } else
                i += 1;
        }
        return result;
    }

    /// <summary>
    /// Frames count as the same color only if line, font and fill colors all match; the remaining
    /// checks are skipped once one differs.
    /// </summary>
    private static bool HasSameColors(ShapeSnapshots.ShapeSnapshot frame, ShapeSnapshots.ShapeSnapshot lastFrame) {
        bool result = frame.SamePropertyAs(lastFrame, SyvoMex.FrameInfoPropType.Prop_LINECOLOR);
        if(result)
            result = frame.SamePropertyAs(lastFrame, SyvoMex.FrameInfoPropType.Prop_FONTCOLOR);
        if(result)
            result = frame.SamePropertyAs(lastFrame, SyvoMex.FrameInfoPropType.Prop_FILLCOLOR);
        return result;
    }

    /// <summary>
    /// Builds the animation for one shape from its frame list and returns the created effects
    /// through the out list. Without perFrame, one effect gets a property behavior per changed
    /// property, and per color-change run for colors, each with one keyframe point per frame. With
    /// perFrame, every consecutive frame pair gets its own effect. Progress is reported as 0 at the
    /// start and 100 at the end, including after a caught exception.
    /// </summary>
    private static SyvoMex.BaseResult CreateEffects (Microsoft.Office.Interop.PowerPoint.Shape shp, List<ShapeSnapshots.ShapeSnapshot> value, out List<Microsoft.Office.Interop.PowerPoint.Effect> effects, ProgressCallback percentChanged, bool perFrame = false) {
        SyvoMex.BaseResult result = (SyvoMex.BaseResult)true;
        // An inaccessible shape fails at once with a null effect list, before any progress is
        // reported.
        if(!PowerPointTools2.PowerPointHelpers.IsShapeAccessible(shp)) {
            effects = null;
            return (SyvoMex.BaseResult)false;
        }
        if(percentChanged != null)
            percentChanged(0);
        effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
        try {
            // Fewer than two frames cannot be animated; in that case the result becomes a failure
            // carrying a resource message.
            if(value.Count > 1) {
                Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shp);
                System.Drawing.SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
                // The changed properties are computed over the whole list. In perFrame mode they
                // also serve as the progress denominator.
                List<SyvoMex.FrameInfoPropType> propList = GetChangedProperties(value);
                if(propList.Count <= 0)
                    result = new SyvoMex.BaseResult(false, Resources3.StringTable.GetString2(408998));
                if((bool)result) {
                    if(!perFrame) {
                        // One effect collects all property behaviors for the shape; it is created
                        // with an on-click trigger in the slide's main sequence.
                        Microsoft.Office.Interop.PowerPoint.Effect baseEffect = AnimationTools2.AnimationHelper.AddShapeEffect(
                            slide.TimeLine.MainSequence, shp,
                            MsoAnimateByLevel.msoAnimateLevelNone,
                            MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        foreach(SyvoMex.FrameInfoPropType prop in propList) {
                            // Each property gets fresh clones with evenly spaced times, so
                            // processing one property does not disturb the frames used for the
                            // next.
                            List<ShapeSnapshots.ShapeSnapshot> newFrames = CloneFrames(value);
                            DistributeTimes(newFrames);
                            List<List<ShapeSnapshots.ShapeSnapshot>> frames = new List<List<ShapeSnapshots.ShapeSnapshot>>();
                            // Color properties are split into runs of color changes so that each
                            // run gets its own behavior; every other property uses one behavior
                            // across all frames.
                            switch(prop) {
                                case SyvoMex.FrameInfoPropType.Prop_LINECOLOR:
                                case SyvoMex.FrameInfoPropType.Prop_FILLCOLOR:
                                case SyvoMex.FrameInfoPropType.Prop_FONTCOLOR:
                                    frames = SplitByColorChanges(newFrames);
                                    break;
                                default:
                                    frames.Add(newFrames);
                                    break;
                            }
                            foreach(List<ShapeSnapshots.ShapeSnapshot> list in frames) {
                                // Behavior duration runs from the first frame's start to the end
                                // of the second-to-last frame, which equals the start of the last
                                // frame's slice; the last keyframe point, at time 1, marks arrival
                                // there. With 2-second slices, a four-frame list starting at 0
                                // gets duration 6.
                                int lastIndex = list.Count - 2;
                                if(lastIndex < 0)
                                    lastIndex = 0;
                                float TimeCount = list[lastIndex].EndTime - list[0].OffsetX;
                                float StartTime = list[0].OffsetX;

                                // Each behavior is delayed by its list's start, so runs later in
                                // time begin later within the same effect.
                                Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = baseEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                                behavior.Timing.TriggerDelayTime = StartTime;
                                behavior.Timing.Duration = TimeCount;

                                object oldObj = null;
                                for(int i = 0; i < list.Count; i++) {
                                    object propValue = null;
                                    // Values are converted to the units each property uses.
                                    // Positions and sizes become fractions of the slide size: a
                                    // center X of 480 on a slide 960 wide gives 0.5. Opacity is
                                    // one minus fill transparency, so 0.25 gives 0.75. Font size
                                    // is relative to the list's first frame, so 24 after 18 gives
                                    // about 1.33. Booleans become 1 or 0.
                                    switch(prop) {
                                        case SyvoMex.FrameInfoPropType.Prop_VISIBLE:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
                                            propValue = list[i].Source.Snapshot.IsVisible ? 1 : 0;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_POSX:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                                            propValue = list[i].Source.Snapshot.CenterX / slideSize.Width;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_POSY:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                                            propValue = list[i].Source.Snapshot.CenterY / slideSize.Height;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_WIDTH:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
                                            if(value[i].Source.Snapshot.IsTransparentText) {
                                                propValue = Resources3.StringTable.GetString2(57152);
                                            } else {
                                                propValue = list[i].Source.Snapshot.Width / slideSize.Width;
                                            }
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_HEIGHT:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
                                            if(value[i].Source.Snapshot.IsTransparentText) {
                                                propValue = Resources3.StringTable.GetString2(57184);
                                            } else {
                                                propValue = list[i].Source.Snapshot.Height / slideSize.Height;
                                            }
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_ROTATE:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
                                            propValue = list[i].Source.Snapshot.Rotation;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_FILLCOLOR:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeFillColor;
                                            propValue = list[i].Source.Snapshot.FillColor;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_VISIBLELINE:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeLineOn;
                                            propValue = list[i].Source.Snapshot.LineVisible ? 1 : 0;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_LINECOLOR:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeLineColor;
                                            propValue = list[i].Source.Snapshot.LineColor;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_TRANSPARENT:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
                                            propValue = 1 - list[i].Source.Snapshot.FillTransparency;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_FONTNAME:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontName;
                                            propValue = list[i].Source.Snapshot.FontName;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_FONTCOLOR:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontColor;
                                            propValue = list[i].Source.Snapshot.FontColor;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_FONTSIZE:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontSize;
                                            propValue = list[i].Source.Snapshot.FontSize / list[0].Source.Snapshot.FontSize;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_FONTBOLD:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontBold;
                                            propValue = list[i].Source.Snapshot.FontBold ? 1 : 0;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_FONTITA:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontItalic;
                                            propValue = list[i].Source.Snapshot.FontItalic ? 1 : 0;
                                            break;
                                        case SyvoMex.FrameInfoPropType.Prop_FONTUNDERLINE:
                                            behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontUnderline;
                                            propValue = list[i].Source.Snapshot.FontUnderline ? 1 : 0;
                                            break;
                                    }

                                    // Properties the switch does not handle leave propValue null
                                    // and add no point, though progress is still reported.
                                    if(propValue != null) {
                                        var point = behavior.PropertyEffect.Points.Add();
                                        // Points are spaced evenly over the behavior's normalized
                                        // time, so five frames give 0, 0.25, 0.5, 0.75 and 1.
                                        // Every list here has at least two frames, so the divisor
                                        // is never zero.
                                        point.Time = 1f / (list.Count - 1) * i;
                                        // Rotation is unwrapped against the previous point so the
                                        // shape turns the short way: after 350, a value of 10
                                        // becomes 370, a 20-degree turn instead of 340 degrees
                                        // back.
                                        if(oldObj != null && prop == SyvoMex.FrameInfoPropType.Prop_ROTATE) {
                                            var o1 = (float)oldObj;
                                            var o2 = (float)propValue;
                                            if(Math.Abs(o1 - o2) > 180) {
                                                while(o2 - o1 > 180)
                                                    o2 -= 360;
                                                while(o1 - o2 > 180)
                                                    o2 += 360;
                                            }
                                            propValue = o2;
                                        }
                                        point.Value = propValue;
                                        // The stored previous value is the adjusted one, so
                                        // successive unwrapped angles can keep accumulating past
                                        // 360.
                                        oldObj = propValue;
                                    }

                                    // Overall percent for this shape: a share per property, a
                                    // sub-share per run and a step per frame, all using integer
                                    // division. For the second of two properties, the first of two
                                    // runs, four frames and i = 1, this gives 50 + 0 + 12 = 62.
                                    int finalPercent = propList.IndexOf(prop) * 100 / propList.Count +
                                        frames.IndexOf(list) * 100 / propList.Count / frames.Count +
                                        (i + 1) * 100 / propList.Count / frames.Count / list.Count;
                                    if(percentChanged != null)
                                        percentChanged(finalPercent);
                                }
                            }
                        }
                        #region 关键帧
                        try {
                            // Removes the first entry of the effect's behavior collection
                            // (PowerPoint collections start at 1); a failure is ignored so the
                            // effect is still returned.
                            baseEffect.Behaviors[1].Delete();
                        } catch {
                        }
                        effects.Add(baseEffect);
                        #endregion
                    } else {
                        // Per-frame mode: each pair of consecutive frames becomes its own on-click
                        // effect. Every pair adds exactly one effect, so effect i of each shape
                        // stands for transition i.
                        ShapeSnapshots.ShapeSnapshot lastFrame = null;
                        foreach(ShapeSnapshots.ShapeSnapshot frame in value) {
                            if(lastFrame == null) {
                                lastFrame = frame;
                                continue;
                            }
                            Microsoft.Office.Interop.PowerPoint.Effect baseEffect = AnimationTools2.AnimationHelper.AddShapeEffect(
                            slide.TimeLine.MainSequence, shp,
                            MsoAnimateByLevel.msoAnimateLevelNone,
                            MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            // subList holds the frame objects from value itself rather than
                            // clones, so DistributeTimes below rewrites their timing fields in
                            // place.
                            List<ShapeSnapshots.ShapeSnapshot> subList = new List<ShapeSnapshots.ShapeSnapshot>();
                            subList.Add(lastFrame);
                            subList.Add(frame);
                            List<SyvoMex.FrameInfoPropType> props = GetChangedProperties(subList);
                            // With two frames the span up to the second frame's end is halved: an
                            // end time of 8 gives starts 0 and 4. Because the last index here is
                            // Count - 1, the behavior duration then covers the whole span from 0
                            // to 8.
                            DistributeTimes(subList);
                            if(props.Count > 0) {
                                bool ok = false;
                                foreach(SyvoMex.FrameInfoPropType prop in props) {
                                    List<ShapeSnapshots.ShapeSnapshot> newFrames = subList;
                                    int lastIndex = newFrames.Count - 1;
                                    if(lastIndex < 0)
                                        lastIndex = 0;
                                    float TimeCount = subList[lastIndex].EndTime - subList[0].OffsetX;
                                    float StartTime = subList[0].OffsetX;
                                    Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = baseEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                                    behavior.Timing.TriggerDelayTime = StartTime;
                                    behavior.Timing.Duration = TimeCount;

                                    object oldObj = null;
                                    for(int i = 0; i < newFrames.Count; i++) {
                                        object propValue = null;
                                        switch(prop) {
                                            case SyvoMex.FrameInfoPropType.Prop_VISIBLE:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimVisibility;
                                                propValue = newFrames[i].Source.Snapshot.IsVisible ? 1 : 0;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_POSX:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                                                propValue = newFrames[i].Source.Snapshot.CenterX / slideSize.Width;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_POSY:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                                                propValue = newFrames[i].Source.Snapshot.CenterY / slideSize.Height;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_WIDTH:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
                                                if(newFrames[i].Source.Snapshot.IsTransparentText) {
                                                    propValue = Resources3.StringTable.GetString2(57152);
                                                } else {
                                                    propValue = newFrames[i].Source.Snapshot.Width / slideSize.Width;
                                                }
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_HEIGHT:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
                                                if(newFrames[i].Source.Snapshot.IsTransparentText) {
                                                    propValue = Resources3.StringTable.GetString2(57184);
                                                } else {
                                                    propValue = newFrames[i].Source.Snapshot.Height / slideSize.Height;
                                                }
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_ROTATE:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimRotation;
                                                propValue = newFrames[i].Source.Snapshot.Rotation;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_FILLCOLOR:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeFillColor;
                                                propValue = newFrames[i].Source.Snapshot.FillColor;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_VISIBLELINE:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeLineOn;
                                                propValue = newFrames[i].Source.Snapshot.LineVisible ? 1 : 0;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_LINECOLOR:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimShapeLineColor;
                                                propValue = newFrames[i].Source.Snapshot.LineColor;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_TRANSPARENT:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimOpacity;
                                                propValue = 1f - newFrames[i].Source.Snapshot.FillTransparency;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_FONTNAME:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontName;
                                                propValue = newFrames[i].Source.Snapshot.FontName;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_FONTCOLOR:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontColor;
                                                propValue = newFrames[i].Source.Snapshot.FontColor;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_FONTSIZE:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontSize;
                                                propValue = newFrames[i].Source.Snapshot.FontSize / newFrames[0].Source.Snapshot.FontSize;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_FONTBOLD:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontBold;
                                                propValue = newFrames[i].Source.Snapshot.FontBold ? 1 : 0;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_FONTITA:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontItalic;
                                                propValue = newFrames[i].Source.Snapshot.FontItalic ? 1 : 0;
                                                break;
                                            case SyvoMex.FrameInfoPropType.Prop_FONTUNDERLINE:
                                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimTextFontUnderline;
                                                propValue = newFrames[i].Source.Snapshot.FontUnderline ? 1 : 0;
                                                break;
                                        }
                                        if(propValue != null) {
                                            var point = behavior.PropertyEffect.Points.Add();
                                            // Two frames give points at times 0 and 1.
                                            point.Time = 1f / (newFrames.Count - 1) * i;
                                            // Here rotation is also wrapped at the first point: a
                                            // start angle above 180, such as 270, becomes -90, and
                                            // the second point is then unwrapped against it.
                                            if(prop == SyvoMex.FrameInfoPropType.Prop_ROTATE) {
                                                var f1 = (float)propValue;
                                                if(oldObj != null) {
                                                    var f2 = (float)oldObj;
                                                    if(Math.Abs(f2 - f1) > 180) {
                                                        while(f1 - f2 > 180)
                                                            f1 -= 360;
                                                        while(f2 - f1 > 180)
                                                            f1 += 360;
                                                    }
                                                } else if(f1 > 180) {
                                                    f1 -= 360;
                                                }
                                                propValue = f1;
                                            }
                                            point.Value = propValue;
                                            oldObj = propValue;
                                            // ok records that at least one point was written for
                                            // this pair.
                                            ok = true;
                                        }
                                        int finalPercent = propList.IndexOf(prop) * 100 / propList.Count +
                                        subList.IndexOf(frame) * 100 / propList.Count / subList.Count +
                                        (i + 1) * 100 / propList.Count / subList.Count / subList.Count;
                                        if(percentChanged != null)
                                            percentChanged(finalPercent);
                                    }
                                }
                                #region 关键帧
                                // If no point was written, a 0.25-second placeholder height
                                // behavior with equal from and to values is added, so the pair
                                // still yields one effect.
                                if(ok) {
                                    try {
                                        baseEffect.Behaviors[1].Delete();
                                    } catch {
                                    }
                                    effects.Add(baseEffect);
                                } else {
                                    Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = baseEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                                    behavior.Timing.TriggerDelayTime = 0;
                                    behavior.Timing.Duration = 0.25f;
                                    behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
                                    behavior.PropertyEffect.From = Resources3.StringTable.GetString2(409024);
                                    behavior.PropertyEffect.To = Resources3.StringTable.GetString2(409024);
                                    try {
                                        baseEffect.Behaviors[1].Delete();
                                    } catch {
                                    }
                                    effects.Add(baseEffect);
                                }
                                #endregion
                                // The comparison base advances only when something changed; after
                                // a pair with no change, the next frame is compared with the same
                                // earlier frame.
                                lastFrame = frame;
                            } else {
                                // A pair with no changed property still gets an effect holding the
                                // same placeholder height behavior, which keeps the count at one
                                // effect per pair.
                                Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior = baseEffect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                                behavior.Timing.TriggerDelayTime = 0;
                                behavior.Timing.Duration = 0.25f;
                                behavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
                                behavior.PropertyEffect.From = Resources3.StringTable.GetString2(409024);
                                behavior.PropertyEffect.To = Resources3.StringTable.GetString2(409024);
                                try {
                                    baseEffect.Behaviors[1].Delete();
                                } catch {
                                }
                                effects.Add(baseEffect);
                            }
                        }
                    }
                } else {
                    result = new SyvoMex.BaseResult(false, Resources3.StringTable.GetString2(408868));
                }
            }
        } catch(Exception ex) {
            // Any exception, including a COM error from PowerPoint, ends processing. Effects
            // already added stay in the out list, and the failure carries the exception.
            result = new SyvoMex.BaseResult(false, ex.Message, ex);
        }
        if(percentChanged != null)
            percentChanged(100);
        return result;
    }

    /// <summary>
    /// 进度绝对百分比(0~100)。 注意：是绝对进度！
    /// </summary>
    private delegate void ProgressCallback(int percent);
}
}
