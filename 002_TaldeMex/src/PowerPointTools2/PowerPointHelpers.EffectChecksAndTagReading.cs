/*
 * Reads animation effects and tags from PowerPoint interop objects and answers yes/no questions
 * about them. The effect helpers walk a timeline's main sequence first and then each interactive
 * sequence, matching every effect's target shape through the ShapeArranger singleton. For shape
 * arguments the timeline comes from GetShapeTimeLine on a single shape; for slide arguments it is
 * the slide's own TimeLine. The tag helpers pass slide, shape, presentation, layout and master
 * Tags to a few shared readers that scan the 1-based Tags collection. Every method except
 * RefreshRibbonIfViewChanged swallows exceptions and returns an empty list, false, "" or null, so
 * a COM failure looks the same as nothing found.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
        /// <summary>
        /// Collects every effect on one slide, main sequence and interactive sequences alike,
        /// without filtering by shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<Microsoft.Office.Interop.PowerPoint.Effect> GetSlideEffects(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            // The list is created before the try, so whatever was gathered before a COM failure is
            // still returned; on error the caller gets a partial list rather than an exception.
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
            try
            {
                // Main-sequence effects are added first, in sequence order, followed by each
                // interactive sequence's effects in turn, so callers that rely on position get
                // that ordering.
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in slide.TimeLine.MainSequence)
                {
                    effects.Add(mainEffect);
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in slide.TimeLine.InteractiveSequences)
                {
                    // Each interactive sequence is itself a collection of Effect, hence the nested
                    // loop.
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                    {
                        effects.Add(interactiveEffect);
                    }
                }
            }
            catch
            {
            }
            return effects;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<Microsoft.Office.Interop.PowerPoint.Effect> GetSlideRangeEffects(Microsoft.Office.Interop.PowerPoint.SlideRange slideRange)
        {
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
            try
            {
                // Slides are visited in the range's enumeration order, and for each slide
                // main-sequence effects precede interactive ones, so the result is grouped by
                // slide. An exception on any slide stops the walk and returns the effects of the
                // slides already read.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in slideRange)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in slide.TimeLine.MainSequence)
                    {
                        effects.Add(mainEffect);
                    }
                    foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in slide.TimeLine.InteractiveSequences)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                        {
                            effects.Add(interactiveEffect);
                        }
                    }
                }
            }
            catch
            {
            }
            return effects;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<Microsoft.Office.Interop.PowerPoint.Effect> GetShapeRangeEffects(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange)
        {
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
            try
            {
                // ShapeRange is 1-based, so [1] is the first shape, and only that shape's timeline
                // is searched. An empty range makes the indexer throw, which the catch turns into
                // an empty list.
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shapeRange[1]);
                // GetShapeTimeLine can yield null, in which case there is nothing to search and
                // the still-empty list is returned.
                if (timeLine == null)
                {
                    return effects;
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in timeLine.MainSequence)
                {
                    // An effect is kept only if its target shape belongs to the range, so effects
                    // of other shapes on the same timeline are filtered out; a shape with several
                    // effects contributes each of them.
                    if (ShapeArrangement.ShapeArranger.GetInstance().RangeContainsShape(shapeRange, mainEffect.Shape, false))
                    {
                        effects.Add(mainEffect);
                    }
                }
                // Interactive effects are filtered by the same range test and appended after all
                // main-sequence matches.
                foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in timeLine.InteractiveSequences)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                    {
                        if (ShapeArrangement.ShapeArranger.GetInstance().RangeContainsShape(shapeRange, interactiveEffect.Shape, false))
                        {
                            effects.Add(interactiveEffect);
                        }
                    }
                }
            }
            catch
            {
            }
            return effects;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<Microsoft.Office.Interop.PowerPoint.Effect> GetShapeListEffects(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
            try
            {
                // A List is 0-based, so shapes[0] is the first shape; an empty list throws
                // ArgumentOutOfRangeException here, which the catch turns into an empty result.
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shapes[0]);
                if (timeLine == null)
                {
                    return effects;
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in timeLine.MainSequence)
                {
                    // ListContainsShape plays the same role as RangeContainsShape in the
                    // ShapeRange variant, testing each effect's target against the list members.
                    if (ShapeArrangement.ShapeArranger.GetInstance().ListContainsShape(shapes, mainEffect.Shape, false))
                    {
                        effects.Add(mainEffect);
                    }
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in timeLine.InteractiveSequences)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                    {
                        if (ShapeArrangement.ShapeArranger.GetInstance().ListContainsShape(shapes, interactiveEffect.Shape, false))
                        {
                            effects.Add(interactiveEffect);
                        }
                    }
                }
            }
            catch
            {
            }
            return effects;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasMainSequenceEffect(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                // Returns false when no timeline is found, when no main-sequence effect targets
                // the shape, or on any exception; interactive sequences are not searched here.
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shape);
                if (timeLine == null)
                {
                    return false;
                }
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in timeLine.MainSequence)
                {
                    // The first effect whose target is the same shape ends the search; the effect
                    // itself is not returned, only whether one exists.
                    if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(mainEffect.Shape, shape, false))
                    {
                        effect = mainEffect;
                        break;
                    }
                }
                return ((effect != null) ? true : false);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasInteractiveEffect(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shape);
                if (timeLine == null)
                {
                    return false;
                }
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                // break leaves only the inner loop, so later interactive sequences are still
                // scanned, but effect is only ever assigned on a match and stays non-null once
                // set, so the result is true if any interactive sequence targets the shape.
                foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in timeLine.InteractiveSequences)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                    {
                        if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(interactiveEffect.Shape, shape, false))
                        {
                            effect = interactiveEffect;
                            break;
                        }
                    }
                }
                return effect != null;
            }
            catch
            {
                // This catch returns directly; the outcome matches the other checks, which return
                // false after an empty catch.
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasAnyEffect(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shape);
                if (timeLine == null)
                {
                    return false;
                }
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                // The main sequence is checked first; the interactive sequences are scanned only
                // if nothing matched there, so a shape with a main-sequence effect returns true
                // without touching them.
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in timeLine.MainSequence)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(mainEffect.Shape, shape, false))
                    {
                        effect = mainEffect;
                        break;
                    }
                }
                // Reached with effect still null only when no main-sequence effect targets the
                // shape; the interactive pass then decides the result.
                if (effect == null)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in timeLine.InteractiveSequences)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(interactiveEffect.Shape, shape, false))
                            {
                                effect = interactiveEffect;
                                break;
                            }
                        }
                    }
                }
                return ((effect != null) ? true : false);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ShapeRangeHasMainSequenceEffect(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange)
        {
            try
            {
                // Only the first shape's timeline is searched; the range test below makes the
                // result true as soon as any member has a main-sequence effect, not all of them.
                // Example: a range of three shapes where only the second is animated gives true.
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shapeRange[1]);
                if (timeLine == null)
                {
                    return false;
                }
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in timeLine.MainSequence)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().RangeContainsShape(shapeRange, mainEffect.Shape, false))
                    {
                        effect = mainEffect;
                        break;
                    }
                }
                return ((effect != null) ? true : false);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ShapeRangeHasAnyEffect(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shapeRange[1]);
                if (timeLine == null)
                {
                    return false;
                }
                // Same any-member rule as ShapeRangeHasMainSequenceEffect, extended to interactive
                // sequences when the main sequence has no match.
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in timeLine.MainSequence)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().RangeContainsShape(shapeRange, mainEffect.Shape, false))
                    {
                        effect = mainEffect;
                        break;
                    }
                }
                if (effect == null)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in timeLine.InteractiveSequences)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().RangeContainsShape(shapeRange, interactiveEffect.Shape, false))
                            {
                                effect = interactiveEffect;
                                break;
                            }
                        }
                    }
                }
                return ((effect != null) ? true : false);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ShapeListHasAnyEffect(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            try
            {
                // 0-based first element picks the timeline; an empty list throws and yields false
                // through the catch.
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shapes[0]);
                if (timeLine == null)
                {
                    return false;
                }
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in timeLine.MainSequence)
                {
                    // True once any effect on that timeline targets a member of the list;
                    // interactive sequences are consulted only when this loop finds nothing.
                    if (ShapeArrangement.ShapeArranger.GetInstance().ListContainsShape(shapes, mainEffect.Shape, false))
                    {
                        effect = mainEffect;
                        break;
                    }
                }
                if (effect == null)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in timeLine.InteractiveSequences)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().ListContainsShape(shapes, interactiveEffect.Shape, false))
                            {
                                effect = interactiveEffect;
                                break;
                            }
                        }
                    }
                }
                return ((effect != null) ? true : false);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SlideHasMainSequenceEffectForShape(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                // Uses the given slide's timeline directly instead of GetShapeTimeLine, so the
                // caller chooses which slide to search; a shape that lives on a different slide
                // finds no match and gives false.
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in slide.TimeLine.MainSequence)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(mainEffect.Shape, shape, false))
                    {
                        effect = mainEffect;
                        break;
                    }
                }
                return ((effect != null) ? true : false);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SlideHasAnyEffectForShape(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                // Main sequence on the given slide first, then its interactive sequences only if
                // no main-sequence effect targets the shape.
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in slide.TimeLine.MainSequence)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(mainEffect.Shape, shape, false))
                    {
                        effect = mainEffect;
                        break;
                    }
                }
                if (effect == null)
                {
                    // The slide's TimeLine is read again here rather than held in a local; any
                    // exception from it lands in the catch and yields false.
                    foreach (Microsoft.Office.Interop.PowerPoint.Sequence interactiveSequence in slide.TimeLine.InteractiveSequences)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Effect interactiveEffect in interactiveSequence)
                        {
                            if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(interactiveEffect.Shape, shape, false))
                            {
                                effect = interactiveEffect;
                                break;
                            }
                        }
                    }
                }
                return ((effect != null) ? true : false);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Microsoft.Office.Interop.PowerPoint.Effect FindMainSequenceEffect(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                // Returns the first effect in main-sequence order that targets the shape; null
                // covers no timeline, no match and any exception alike, so callers cannot tell
                // these cases apart.
                Microsoft.Office.Interop.PowerPoint.TimeLine timeLine = GetShapeTimeLine(shape);
                if (timeLine == null)
                {
                    return null;
                }
                Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                foreach (Microsoft.Office.Interop.PowerPoint.Effect mainEffect in timeLine.MainSequence)
                {
                    if (ShapeArrangement.ShapeArranger.GetInstance().IsSameShape(mainEffect.Shape, shape, false))
                    {
                        effect = mainEffect;
                        // Stopping at the first match means that when a shape has several
                        // main-sequence effects only the earliest one in the sequence is returned.
                        break;
                    }
                }
                return effect;
            }
            catch
            {
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ShellMode GetCurrentViewMode()
        {
            // Returned when the active pane's view type is not one of the cases below, for example
            // slide sorter, or when anything in the try throws.
            ShellMode unknownView = ShellMode.UnknownView;
            try
            {
                // The application object is fetched and its return value discarded before the
                // active window is read.
                GetPowerPointApp();
                Microsoft.Office.Interop.PowerPoint.DocumentWindow documentWindow = GetActiveDocumentWindow();
                // With no active document window there is no pane to inspect, so the mode is
                // reported as unknown.
                if (documentWindow == null)
                {
                    return ShellMode.UnknownView;
                }
                switch (documentWindow.ActivePane.ViewType)
                {
                    // Normal, slide and thumbnails panes are all reported as the same Normal mode.
                    case Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewNormal:
                    case Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlide:
                    case Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewThumbnails:
                        return ShellMode.Normal;
                    // Slide master, title master and master thumbnails panes are all reported as
                    // MasterView.
                    case Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewSlideMaster:
                    case Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewTitleMaster:
                    case Microsoft.Office.Interop.PowerPoint.PpViewType.ppViewMasterThumbnails:
                        return ShellMode.MasterView;
                }
            }
            catch
            {
            }
            return unknownView;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RefreshRibbonIfViewChanged()
        {
            // The field diagnostics holds the last mode seen; the ribbon is updated only when the
            // current mode differs, so repeated calls in an unchanged view do nothing.
            // GetCurrentViewMode never throws, but this method has no catch, so an exception from
            // UpdateRibbon reaches the caller.
            if (GetCurrentViewMode() != diagnostics)
            {
                // The mode is read a second time to store it as the new last-seen value before the
                // ribbon is refreshed.
                diagnostics = GetCurrentViewMode();
                App.Animation.Shared.AnimationStore.CurrentAnimation.UpdateRibbon();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SlideHasTag(Microsoft.Office.Interop.PowerPoint.Slide slide, string tagName)
        {
            try
            {
                // Reading Tags inside the try means a failing slide object yields false instead of
                // an exception.
                Microsoft.Office.Interop.PowerPoint.Tags tags = slide.Tags;
                return TagsContainName(tags, tagName);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ShapeHasTag(Microsoft.Office.Interop.PowerPoint.Shape shape, string tagName)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Tags tags = shape.Tags;
                return TagsContainName(tags, tagName);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool PresentationHasTag(Microsoft.Office.Interop.PowerPoint.Presentation presentation, string tagName)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Tags tags = presentation.Tags;
                return TagsContainName(tags, tagName);
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TagsContainName(Microsoft.Office.Interop.PowerPoint.Tags tags, string tagName)
        {
            try
            {
                // The Tags collection is 1-based, so the loop runs from 1 to Count inclusive; with
                // Count 0 it returns false without ever evaluating tagName.
                for (int i = 1; i <= tags.Count; i++)
                {
                    string name = tags.Name(i);
                    // The stored name is compared exactly with the upper-cased argument: "Anim"
                    // and "anim" both match a stored "ANIM", but a stored name containing
                    // lowercase letters can never match. A null tagName throws here, and the catch
                    // turns that into false.
                    if (name == tagName.ToUpper())
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetShapeTagValue(Microsoft.Office.Interop.PowerPoint.Shape shape, string tagName)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Tags tags = shape.Tags;
                // Delegates to GetTagValue, which does the name search; "" from either method
                // means the tag is missing or could not be read.
                return GetTagValue(tags, tagName);
            }
            catch
            {
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetSlideTagValue(Microsoft.Office.Interop.PowerPoint.Slide slide, string tagName)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Tags tags = slide.Tags;
                return GetTagValue(tags, tagName);
            }
            catch
            {
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetPresentationTagValue(Microsoft.Office.Interop.PowerPoint.Presentation presentation, string tagName)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Tags tags = presentation.Tags;
                return GetTagValue(tags, tagName);
            }
            catch
            {
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetTagValue(Microsoft.Office.Interop.PowerPoint.Tags tags, string tagName)
        {
            try
            {
                // Same 1-based scan and upper-case comparison as TagsContainName, but returns the
                // value at the first matching index.
                for (int i = 1; i <= tags.Count; i++)
                {
                    string text = tags.Name(i);
                    if (text == tagName.ToUpper())
                    {
                        return tags.Value(i);
                    }
                }
            }
            catch
            {
            }
            // "" is also what an existing tag with an empty value returns, so absence and an empty
            // value look the same to callers.
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Dictionary<string, string> GetSlideTags(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Tags tags = slide.Tags;
                // Null here means the slide has no tags or the read failed; an empty dictionary is
                // never returned.
                return ReadTagsDictionary(tags);
            }
            catch
            {
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Dictionary<string, string> GetShapeTags(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Tags tags = shape.Tags;
                return ReadTagsDictionary(tags);
            }
            catch
            {
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Dictionary<string, string> GetShapeRangeTags(Microsoft.Office.Interop.PowerPoint.ShapeRange shapeRange)
        {
            try
            {
                // Tags on the range object itself seed the dictionary; ReadTagsDictionary gives
                // null when there are none, so an empty dictionary is substituted before shape
                // tags are added.
                Dictionary<string, string> tagValues = ReadTagsDictionary(shapeRange.Tags);
                if (tagValues == null)
                {
                    tagValues = new Dictionary<string, string>();
                }
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapeRange)
                {
                    // GetShapeTags returns null for an untagged shape, which the check below
                    // skips.
                    Dictionary<string, string> shapeTags = GetShapeTags(shape);
                    if (shapeTags != null && shapeTags.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> tag in shapeTags)
                        {
                            // Add throws when a key is already present, and the catch turns that
                            // into a null result for the whole range. Example: two shapes both
                            // tagged NAME give null rather than a merged dictionary.
                            tagValues.Add(tag.Key, tag.Value);
                        }
                    }
                }
                return tagValues;
            }
            catch
            {
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Dictionary<string, string> GetShapeListTags(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes)
        {
            try
            {
                // The dictionary exists before any shape is read, so a list whose shapes have no
                // tags returns an empty dictionary, not null; null comes only from an exception,
                // including a null list.
                Dictionary<string, string> tagValues = new Dictionary<string, string>();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in shapes)
                {
                    Dictionary<string, string> shapeTags = GetShapeTags(shape);
                    if (shapeTags != null && shapeTags.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> tag in shapeTags)
                        {
                            // The indexer overwrites, so for a repeated name the last shape wins:
                            // shape A with NAME=x followed by shape B with NAME=y gives NAME=y.
                            tagValues[tag.Key] = tag.Value;
                        }
                    }
                }
                return tagValues;
            }
            catch
            {
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Dictionary<string, string> ReadTagsDictionary(Microsoft.Office.Interop.PowerPoint.Tags tags)
        {
            try
            {
                // Zero tags returns null rather than an empty dictionary; GetShapeRangeTags and
                // GetShapeListTags both check for that null.
                if (tags.Count == 0)
                {
                    return null;
                }
                Dictionary<string, string> tagValues = new Dictionary<string, string>();
                for (int i = 1; i <= tags.Count; i++)
                {
                    // Names and values are paired by the same 1-based index; Add throws on a
                    // repeated name, which the catch turns into null.
                    tagValues.Add(tags.Name(i), tags.Value(i));
                }
                return tagValues;
            }
            catch
            {
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetTagName(Microsoft.Office.Interop.PowerPoint.Tags tags, int index)
        {
            try
            {
                // Valid indexes run from 1 to Count; 0, negatives and Count+1 return "" without
                // touching the collection's Name method.
                if (index < 1 || index > tags.Count)
                {
                    return "";
                }
                return tags.Name(index);
            }
            catch
            {
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetTagValueAt(Microsoft.Office.Interop.PowerPoint.Tags tags, int index)
        {
            try
            {
                // Same 1-based bounds as GetTagName; an index outside 1..Count gives "" just as an
                // empty value would.
                if (index < 1 || index > tags.Count)
                {
                    return "";
                }
                return tags.Value(index);
            }
            catch
            {
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CurrentSlideHasTag(string tagName)
        {
            try
            {
                // Only the first selected slide, index [1] of the 1-based selection, is examined;
                // with nothing selected the result is false.
                if (HasSelectedSlides(null))
                {
                    Microsoft.Office.Interop.PowerPoint.Slide slide = GetSelectedSlides()[1];
                    // Only the slide's shapes are checked, not the slide's own Tags; SlideHasTag
                    // covers those. The first shape carrying the tag ends the search.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        if (ShapeHasTag(shape, tagName))
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SlideShapesHaveTag(Microsoft.Office.Interop.PowerPoint.Slide slide, string tagName)
        {
            try
            {
                // True as soon as any shape on the slide carries the tag; the slide's own Tags are
                // not examined, and an exception while enumerating returns false.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    if (ShapeHasTag(shape, tagName))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool LayoutShapesHaveTag(Microsoft.Office.Interop.PowerPoint.CustomLayout layout, string tagName)
        {
            try
            {
                // Searches only the shapes placed on the layout itself, not the shapes of slides
                // that use it, with the same first-match rule.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in layout.Shapes)
                {
                    if (ShapeHasTag(shape, tagName))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MasterShapesHaveTag(Microsoft.Office.Interop.PowerPoint.Master master, string tagName)
        {
            try
            {
                // Same first-match scan over the master's own shapes; an unreadable master or
                // shape collection yields false.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in master.Shapes)
                {
                    if (ShapeHasTag(shape, tagName))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
    }
}
