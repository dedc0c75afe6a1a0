/*
 * Holds a list of PowerPoint animation effects and reuses it in several ways: it copies the
 * effects onto another shape, passes their behaviors to the shared behavior copier, or merges
 * several effects into one lead effect. Callers load the list with SetStoredEffects, then check
 * CountValidEffects before acting on it. Merging walks later effects in list order, works out
 * where each starts relative to the lead, and appends their behaviors to the lead with matching
 * delays. The visibility helpers read visibility property, set and filter behaviors to find
 * whether a shape is shown at an effect's start or end.
 */
namespace AnimationTools
{
    using AnimationTools2;
    using Dialogs3;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using MotionPathEditing;
    using OfficeFeatures;
    using PowerPoint.AnimationCopy;
    using PowerPointTools2;
    using SyvoMex;
    using BehaviorCopying;
    using Resources3;
    using ShapeArrangement;
    using SlideAnimation2;
    using SlideAnimationAlignment;
    using SlideHighlighter;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Only one instance exists, created in the static constructor and returned by GetInstance, so
    /// the stored effect list is shared by every caller.
    /// </summary>
    internal class AnimationEffectManager : AnimationCopier
    {
        /// <summary>
        /// Effects loaded by SetStoredEffects. Entries can refer to effects that have since been
        /// deleted, so each use first reads Shape.Name inside a try to skip or report those
        /// entries.
        /// </summary>
        private List<Microsoft.Office.Interop.PowerPoint.Effect> storedEffects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
        private static AnimationEffectManager instance;

        /// <summary>
        /// Finds the visibility that the behaviors starting earliest set, falling back to bShow
        /// when none set it. A behavior whose delay is larger than the smallest delay seen so far
        /// is skipped, so behaviors at an equal or smaller delay override earlier results. Example:
        /// delays 1, 0, 0 where the last two set hidden and then shown gives shown; a later
        /// behavior at delay 2 is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetStartVisibility(Microsoft.Office.Interop.PowerPoint.Effect that, bool bShow = true)
        {
            bool bV = bShow;
            // Starts above any realistic delay so the first behavior is always accepted.
            float triggerDelayTime = 9999f;
            foreach (AnimationBehavior behavior in that.Behaviors)
            {
                try
                {
                    float behaviorDelay = behavior.Timing.TriggerDelayTime;
                    if (behaviorDelay > triggerDelayTime)
                    {
                        continue;
                    }
                    triggerDelayTime = behaviorDelay;
                    if ((behavior.Type == MsoAnimType.msoAnimTypeProperty) && (behavior.PropertyEffect.Property == MsoAnimProperty.msoAnimVisibility))
                    {
                        try
                        {
                            // Keyed property animations take their value from the last point,
                            // since interop collections are 1-based and Points[Count] is the final
                            // one. Without points the To value is used.
                            if (behavior.PropertyEffect.Points.Count > 0)
                            {
                                bV = MatchesVisibleText(behavior.PropertyEffect.Points[behavior.PropertyEffect.Points.Count].Value);
                            }
                            else
                            {
                                bV = MatchesVisibleText(behavior.PropertyEffect.To);
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    if ((behavior.Type == MsoAnimType.msoAnimTypeSet) && (behavior.SetEffect.Property == MsoAnimProperty.msoAnimVisibility))
                    {
                        try
                        {
                            bV = MatchesVisibleText(behavior.SetEffect.To);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            return bV;
        }

        /// <summary>
        /// Calls a public static string method named by a string-table entry, passing another table
        /// entry and the value. The result counts as visible only if it equals a third table entry.
        /// Any non-string result gives false.
        /// </summary>
        private static bool MatchesVisibleText(object value)
        {
            object valueText = typeof(string).InvokeMember(StringTable.GetString2(68754), BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, new object[] { StringTable.GetString2(57112), value });
            return (valueText as string) == StringTable.GetString2(57762);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AnimationEffectManager()
        {
        }

        /// <summary>
        /// Mirror of GetStartVisibility for the end of the effect. Behaviors are compared by delay
        /// plus duration, and any whose end is at or after the latest end seen so far may set the
        /// result, which starts at visible. Example: a behavior from 0 to 2 that hides, then one
        /// from 1 to 2 that shows, gives visible because 2 is not less than 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetEndVisibility(Microsoft.Office.Interop.PowerPoint.Effect that)
        {
            bool isVisible = true;
            // Starts below zero so a behavior ending at time 0 is still accepted.
            float triggerDelayTime = -1f;
            foreach (AnimationBehavior behavior in that.Behaviors)
            {
                try
                {
                    float behaviorEnd = behavior.Timing.TriggerDelayTime + behavior.Timing.Duration;
                    if (behaviorEnd < triggerDelayTime)
                    {
                        continue;
                    }
                    triggerDelayTime = behaviorEnd;
                    if ((behavior.Type == MsoAnimType.msoAnimTypeProperty) && (behavior.PropertyEffect.Property == MsoAnimProperty.msoAnimVisibility))
                    {
                        try
                        {
                            if (behavior.PropertyEffect.Points.Count > 0)
                            {
                                isVisible = MatchesVisibleText(behavior.PropertyEffect.Points[behavior.PropertyEffect.Points.Count].Value);
                            }
                            else
                            {
                                isVisible = MatchesVisibleText(behavior.PropertyEffect.To);
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    if ((behavior.Type == MsoAnimType.msoAnimTypeSet) && (behavior.SetEffect.Property == MsoAnimProperty.msoAnimVisibility))
                    {
                        try
                        {
                            isVisible = MatchesVisibleText(behavior.SetEffect.To);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            return isVisible;
        }

        /// <summary>
        /// Copies every stored effect onto sourceShape, placing each copy in the same sequence as
        /// its source. Only a count of 0 stops the call, so a list where some entries are no longer
        /// readable still copies the readable ones. Each unreadable entry shows its own warning and
        /// the loop goes on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT ApplyEffectsToShape(Microsoft.Office.Interop.PowerPoint.Shape sourceShape)
        {
            if (CountValidEffects() == 0)
            {
                MessageDisplay.Show2(StringTable.GetString2(68770), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                return HRESULT.S_FAILED;
            }
            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in this.storedEffects)
            {
                try
                {
                    // Reading the name throws when the stored effect no longer exists, which sends
                    // control to the warning below.
                    string name = effect.Shape.Name;
                    Sequence sequence = ShapeAnimator.GetParentSequence(effect);
                    // A source that is triggered by a shape click is copied as a trigger effect on
                    // the same trigger shape. Any other source is appended to the sequence with
                    // its own trigger type.
                    this.AddEffectCopy(sequence, effect, sourceShape, -1, effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick);
                }
                catch
                {
                    MessageDisplay.Show2(StringTable.GetString2(68806), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                }
            }
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Copies the old effect's settings onto a freshly added effect, in order: information,
        /// parameters, timing, behaviors, then bounce. If one step throws, the later steps are
        /// skipped with no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyEffectSettings(Sequence animSequence, Microsoft.Office.Interop.PowerPoint.Effect newEffect, Microsoft.Office.Interop.PowerPoint.Effect oldEffect)
        {
            if (AnimationHelper.IsSupportedEffect(newEffect))
            {
                newEffect.Exit = oldEffect.Exit;
            }
            try
            {
                // newEffect is passed by ref, so the steps after this one act on whatever effect
                // the call leaves in the variable.
                ApplyEffectInformation(animSequence, ref newEffect, newEffect.EffectInformation, oldEffect.EffectInformation);
                CopyEffectParameters(newEffect.EffectParameters, oldEffect.EffectParameters);
                CopyTiming(newEffect.Timing, oldEffect.Timing);
                CopyBehaviors(newEffect.Behaviors, oldEffect.Behaviors);
                this.CopyBounceSettings(newEffect.Timing, oldEffect.Timing);
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFinallyVisible(Microsoft.Office.Interop.PowerPoint.Effect that)
        {
            return GetEndVisibility(that);
        }

        /// <summary>
        /// Replaces the list even when given null. In that case the method returns failure and
        /// CountValidEffects reports 0 until a list is set again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT SetStoredEffects(List<Microsoft.Office.Interop.PowerPoint.Effect> storeEffects)
        {
            this.storedEffects = storeEffects;
            if (this.storedEffects == null)
            {
                return HRESULT.S_FAILED;
            }
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Adds a copy of oldEffect to aSequence that starts when triggerShape is clicked, then
        /// copies the remaining settings over. If the old effect type cannot be read, a custom
        /// effect is created instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Effect AddTriggeredEffect(Sequence aSequence, Microsoft.Office.Interop.PowerPoint.Effect oldEffect, Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.Shape triggerShape)
        {
            MsoAnimEffect customEffect;
            Microsoft.Office.Interop.PowerPoint.Effect effect = null;
            try
            {
                customEffect = oldEffect.EffectType;
            }
            catch
            {
                customEffect = MsoAnimEffect.msoAnimEffectCustom;
            }
            effect = aSequence.AddTriggerEffect(shape, customEffect, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, triggerShape, "", oldEffect.EffectInformation.BuildByLevelEffect);
            if (effect != null)
            {
                this.CopyEffectSettings(aSequence, effect, oldEffect);
            }
            return effect;
        }

        /// <summary>
        /// Gathers the behaviors of every readable stored effect, in list order, and hands them to
        /// the shared BehaviorCopier. Returns failure when no effect is readable or when the
        /// readable effects have no behaviors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT CollectBehaviors()
        {
            if (this.CountValidEffects() == 0)
            {
                return HRESULT.S_FAILED;
            }
            List<AnimationBehavior> behaviors = new List<AnimationBehavior>();
            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in this.storedEffects)
            {
                try
                {
                    string name = effect.Shape.Name;
                    foreach (AnimationBehavior behavior in effect.Behaviors)
                    {
                        behaviors.Add(behavior);
                    }
                }
                catch
                {
                }
            }
            if (behaviors.Count > 0)
            {
                BehaviorCopying.BehaviorCopier.GetInstance().SetBehaviors(behaviors);
                return HRESULT.S_OK;
            }
            return HRESULT.S_FAILED;
        }

        /// <summary>
        /// Converts CopyFromEffect to its text unit effect only when the shape has no animation yet
        /// in the sequence, so repeat calls for the same shape do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnsureTextUnitEffect(Sequence animSequence, Microsoft.Office.Interop.PowerPoint.Shape shape, Microsoft.Office.Interop.PowerPoint.Effect CopyFromEffect)
        {
            Microsoft.Office.Interop.PowerPoint.Effect effect = animSequence.FindFirstAnimationFor(shape);
            if (effect == null)
            {
                animSequence.ConvertToTextUnitEffect(CopyFromEffect, CopyFromEffect.EffectInformation.TextUnitEffect);
            }
        }

        /// <summary>
        /// With several shapes selected, collects their main sequence effects and starts the hover
        /// highlighter in lead-replacement mode, so the user picks the lead effect interactively.
        /// With one shape selected, merges that shape's main sequence effects straight into its
        /// first one, and needs at least two effects to do so.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GroupSelectedShapeEffects()
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(60402), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
            else
            {
                ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                // The selection's names are tagged before any matching, which IsSameShape may rely
                // on when comparing shapes.
                ShapeArranger.TagShapeRangeNames(shapeRange);
                Microsoft.Office.Interop.PowerPoint.Shape shp = shapeRange[1];
                Slide parent = PowerPointHelpers.GetOwningSlide(shp);
                List<Microsoft.Office.Interop.PowerPoint.Effect> effects = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                if (shapeRange.Count > 1)
                {
                    effects = PowerPointHelpers.GetMainEffectsForRange(shapeRange);
                    if (effects.Count == 0)
                    {
                        MessageDisplay.Show2(StringTable.GetString2(68720), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    }
                    else
                    {
                        new ShapeHoverHighlighter(effects).StartHighlighting(ShapeHoverHighlighter.HighlightMode.ReplaceLeadEffect);
                    }
                }
                else
                {
                    // Walks the whole main sequence of the slide, so the effects keep their play
                    // order and the first one found becomes the lead in MergeEffects.
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in parent.TimeLine.MainSequence)
                    {
                        if (ShapeArranger.GetInstance().IsSameShape(effect.Shape, shp, false))
                        {
                            effects.Add(effect);
                        }
                    }
                    if (effects.Count > 1)
                    {
                        this.MergeEffects(effects, true, true);
                    }
                    else
                    {
                        MessageDisplay.Show2(StringTable.GetString2(68720), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                    }
                }
            }
        }

        /// <summary>
        /// Merges effects separately for each selected shape. Effects are grouped by shape, and
        /// each group with two or more effects is merged into its first effect. Groups with a
        /// single effect are left alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GroupEffectsByShape()
        {
            if (!PowerPointHelpers.HasSelectedShapes(null))
            {
                MessageDisplay.Show2(StringTable.GetString2(60402), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
            }
            else
            {
                ShapeRange shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                ShapeArranger.TagShapeRangeNames(shapeRange);
                Microsoft.Office.Interop.PowerPoint.Shape shape = shapeRange[1];
                Slide parent = PowerPointHelpers.GetOwningSlide(shape);
                Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, List<Microsoft.Office.Interop.PowerPoint.Effect>> effectsByShape = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, List<Microsoft.Office.Interop.PowerPoint.Effect>>();
                List<Microsoft.Office.Interop.PowerPoint.Effect> effects = PowerPointHelpers.GetMainEffectsForRange(shapeRange);
                if (effects.Count == 0)
                {
                    MessageDisplay.Show2(StringTable.GetString2(68720), null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OK, true, true, StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false, MessageDisplay.MessageIcon.Warning, "", false);
                }
                else
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                    {
                        // Keys are matched with IsSameShape instead of the dictionary's own key
                        // equality, so this linear search decides whether an effect joins an
                        // existing group. The first shape object seen becomes the group's key.
                        Microsoft.Office.Interop.PowerPoint.Shape key = effectsByShape.Keys.FirstOrDefault(s => ShapeArranger.GetInstance().IsSameShape(s, effect.Shape, false));
                        if (key == null)
                        {
                            key = effect.Shape;
                            effectsByShape[key] = new List<Microsoft.Office.Interop.PowerPoint.Effect>();
                        }
                        effectsByShape[key].Add(effect);
                    }
                    foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Shape, List<Microsoft.Office.Interop.PowerPoint.Effect>> pair in effectsByShape)
                    {
                        if (pair.Value.Count > 1)
                        {
                            this.MergeEffects(pair.Value, true, true);
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInitiallyVisible(Microsoft.Office.Interop.PowerPoint.Effect that, bool bShow = true)
        {
            return this.GetStartVisibility(that, bShow);
        }

        /// <summary>
        /// Makes the first collection a copy of the second. Matching behaviors are reused at the
        /// start of the list, extra ones are deleted from the end, and missing ones are appended.
        /// Example: 3 current behaviors, 2 source behaviors, types equal only at index 1 gives
        /// nextIndex 2. Current behaviors 3 and 2 are deleted, then a copy of source 2 is added,
        /// leaving 2 behaviors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyBehaviors(AnimationBehaviors fromBehaviors, AnimationBehaviors toBehaviors)
        {
            // The first argument is the collection written to; the second is read from. Interop
            // collections are 1-based. Behaviors are copied in place while the types match at the
            // same index, and nextIndex ends as the first index that was not copied.
            int nextIndex = 1;
            for (int i = 1; i <= fromBehaviors.Count; i++)
            {
                if ((i > toBehaviors.Count) || (fromBehaviors[i].Type != toBehaviors[i].Type))
                {
                    break;
                }
                BehaviorCopying.BehaviorCopier.GetInstance().CopyBehavior(fromBehaviors[i], toBehaviors[i]);
                nextIndex = i + 1;
            }
            // Every source behavior is already matched, so only the surplus current behaviors are
            // removed. Deleting from the end keeps the lower indices valid.
            if (nextIndex > toBehaviors.Count)
            {
                for (int j = fromBehaviors.Count; j >= nextIndex; j--)
                {
                    fromBehaviors[j].Delete();
                }
            }
            else
            {
                if (nextIndex <= fromBehaviors.Count)
                {
                    // When nothing matched, behavior 1 is kept until the new ones are added and is
                    // removed last at the end, so the collection never becomes empty in between.
                    int firstToDelete = (nextIndex == 1) ? 2 : nextIndex;
                    for (int k = fromBehaviors.Count; k >= firstToDelete; k--)
                    {
                        fromBehaviors[k].Delete();
                    }
                }
                for (int m = nextIndex; m <= toBehaviors.Count; m++)
                {
                    AnimationBehavior behavior = fromBehaviors.Add(toBehaviors[m].Type, -1);
                    BehaviorCopying.BehaviorCopier.GetInstance().CopyBehavior(behavior, toBehaviors[m]);
                }
                if (nextIndex == 1)
                {
                    fromBehaviors[nextIndex].Delete();
                }
            }
        }

        /// <summary>
        /// Adds a behavior of propertyType at insertPos and returns it. Out of range positions just
        /// append to inEffect. Otherwise inEffect is rebuilt as a clone and deleted, so callers
        /// must use outEffect afterwards. Example: 3 behaviors, insertPos 2: the clone keeps
        /// behavior 1, gets the new one, then copies of 2 and 3, giving 1, new, 2, 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationBehavior InsertBehavior(Microsoft.Office.Interop.PowerPoint.Effect inEffect, MsoAnimType propertyType, int insertPos, out Microsoft.Office.Interop.PowerPoint.Effect outEffect)
        {
            AnimationBehavior behavior;
            int count = inEffect.Behaviors.Count;
            if ((insertPos < 1) || (insertPos > count))
            {
                behavior = inEffect.Behaviors.Add(propertyType, -1);
                outEffect = inEffect;
                return behavior;
            }
            PowerPointHelpers.GetOwningSlide(inEffect.Shape);
            Microsoft.Office.Interop.PowerPoint.Effect effect = ShapeAnimator.GetParentSequence(inEffect).Clone(inEffect, inEffect.Index);
            outEffect = effect;
            List<AnimationBehavior> clonedBehaviors = new List<AnimationBehavior>();
            foreach (AnimationBehavior clonedBehavior in effect.Behaviors)
            {
                clonedBehaviors.Add(clonedBehavior);
            }
            // For the first position, the clone's first behavior is kept until the new one is
            // added and then deleted, so the clone always keeps at least one behavior.
            if (insertPos == 1)
            {
                for (int i = 1; i < clonedBehaviors.Count; i++)
                {
                    clonedBehaviors[i].Delete();
                }
                behavior = effect.Behaviors.Add(propertyType, -1);
                effect.Behaviors[1].Delete();
            }
            else
            {
                // List indices are zero-based, so deleting from insertPos - 1 upward keeps the
                // first insertPos - 1 behaviors. Deletion runs from the end.
                for (int j = clonedBehaviors.Count - 1; j >= (insertPos - 1); j--)
                {
                    clonedBehaviors[j].Delete();
                }
                behavior = effect.Behaviors.Add(propertyType, -1);
            }
            // Copies come from the original effect, which is still intact at this point, and are
            // appended after the new behavior.
            for (int k = insertPos; k <= inEffect.Behaviors.Count; k++)
            {
                AnimationBehavior copiedBehavior = effect.Behaviors.Add(inEffect.Behaviors[k].Type, -1);
                CopyBehavior(copiedBehavior, inEffect.Behaviors[k]);
            }
            // The clone takes the original's position in the sequence before the original is
            // removed.
            effect.MoveTo(inEffect.Index);
            inEffect.Delete();
            return behavior;
        }

        /// <summary>
        /// Builds a new on-click effect for shape in the slide's main sequence that carries copies
        /// of the first stored effect's behaviors. It puts the new effect at the head of
        /// storeEffect, changing the caller's list, then merges the rest into it. bAll is false, so
        /// the other effects are not deleted. The replaced first effect is only removed from the
        /// list. Any exception is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReplaceLeadEffect(Microsoft.Office.Interop.PowerPoint.Shape shape, List<Microsoft.Office.Interop.PowerPoint.Effect> storeEffect)
        {
            Slide parent = PowerPointHelpers.GetOwningSlide(shape);
            if (parent != null)
            {
                try
                {
                    Microsoft.Office.Interop.PowerPoint.Effect effect = AnimationHelper.AddShapeEffect(parent.TimeLine.MainSequence, shape, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                    Microsoft.Office.Interop.PowerPoint.Effect effect2 = storeEffect.ElementAt<Microsoft.Office.Interop.PowerPoint.Effect>(0);
                    foreach (AnimationBehavior behavior in effect2.Behaviors)
                    {
                        AnimationBehavior behavior2 = effect.Behaviors.Add(behavior.Type, -1);
                        BehaviorCopying.BehaviorCopier.GetInstance().CopyBehavior(behavior2, behavior);
                    }
                    // Appended copies follow the behavior the new effect was created with, and
                    // that original behavior is dropped here.
                    effect.Behaviors[1].Delete();
                    storeEffect.RemoveAt(0);
                    storeEffect.Insert(0, effect);
                    this.MergeEffects(storeEffect, false, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Creates the single instance once, before first use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static AnimationEffectManager()
        {
            instance = new AnimationEffectManager();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AnimationEffectManager GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Adds a copy of oldEffect for shape to aSequence and copies its settings. With bDrag set,
        /// the copy becomes a click trigger on the old effect's trigger shape and index is ignored.
        /// Otherwise it uses the old trigger type at index, where -1 is passed straight through to
        /// AddEffect. Returns null only if the add returns null; exceptions from the add reach the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.PowerPoint.Effect AddEffectCopy(Sequence aSequence, Microsoft.Office.Interop.PowerPoint.Effect oldEffect, Microsoft.Office.Interop.PowerPoint.Shape shape, int index = -1, bool bDrag = false)
        {
            Microsoft.Office.Interop.PowerPoint.Effect effect = null;
            MsoAnimEffect customEffect = MsoAnimEffect.msoAnimEffectCustom;
            try
            {
                customEffect = oldEffect.EffectType;
            }
            catch
            {
                customEffect = MsoAnimEffect.msoAnimEffectCustom;
            }
            if (bDrag)
            {
                effect = aSequence.AddTriggerEffect(shape, customEffect, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, oldEffect.Timing.TriggerShape, "", oldEffect.EffectInformation.BuildByLevelEffect);
            }
            else if (index == -1)
            {
                effect = aSequence.AddEffect(shape, customEffect, oldEffect.EffectInformation.BuildByLevelEffect, oldEffect.Timing.TriggerType, -1);
            }
            else
            {
                effect = aSequence.AddEffect(shape, customEffect, oldEffect.EffectInformation.BuildByLevelEffect, oldEffect.Timing.TriggerType, index);
            }
            if (effect != null)
            {
                this.CopyEffectSettings(aSequence, effect, oldEffect);
            }
            return effect;
        }

        /// <summary>
        /// Copies bounce end and its intensity only when the bounce end feature is reported
        /// available; otherwise the target timing is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyBounceSettings(Microsoft.Office.Interop.PowerPoint.Timing toTiming, Microsoft.Office.Interop.PowerPoint.Timing fromTiming)
        {
            if (FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.BounceEnd))
            {
                toTiming.BounceEnd = fromTiming.BounceEnd;
                toTiming.BounceEndIntensity = fromTiming.BounceEndIntensity;
            }
        }

        /// <summary>
        /// Reports 0 when the list is null, empty or fully unreadable, 1 when every entry is
        /// readable, and -1 when only some are. Example: 3 stored, 1 deleted gives -1. Callers here
        /// stop only on 0, so -1 still lets them process the readable entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CountValidEffects()
        {
            if ((this.storedEffects == null) || (this.storedEffects.Count == 0))
            {
                return 0;
            }
            int validCount = 0;
            foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in this.storedEffects)
            {
                try
                {
                    string name = effect.Shape.Name;
                    validCount++;
                }
                catch
                {
                }
            }
            if (validCount != this.storedEffects.Count)
            {
                if (validCount == 0)
                {
                    return 0;
                }
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Merges every later effect in storeEffect into the first one, which stays the lead. The
        /// later effects' behaviors are appended with delays that keep their relative start times.
        /// bAll controls whether the later effects are deleted afterwards. The bMain flag is not
        /// read here. An exception stops the merge where it happens and is ignored, so steps
        /// already done stay applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MergeEffects(List<Microsoft.Office.Interop.PowerPoint.Effect> storeEffect, bool bAll = true, bool bMain = true)
        {
            try
            {
                int effectIndex;
                Microsoft.Office.Interop.PowerPoint.Effect effect = storeEffect.ElementAt<Microsoft.Office.Interop.PowerPoint.Effect>(0);
                // Whether the lead ends hidden decides if visibility set behaviors must be added
                // before the behaviors of later effects that start visible.
                bool bResult = this.GetEndVisibility(effect);
                float groupStart = 0f;
                float runningEnd = storeEffect[0].Timing.Duration + storeEffect[0].Timing.TriggerDelayTime;
                List<float> startOffsets = new List<float>();
                Microsoft.Office.Interop.PowerPoint.Effect secondClickEffect = null;
                float earliestStart = 999999f;
                // Bounce end is kept if any merged effect uses it. Its intensity comes from the
                // last effect that bounces, or from the lead if none of the later ones do.
                bool bBounceEnd = storeEffect[0].Timing.BounceEnd == MsoTriState.msoTrue;
                float bounceEndIntensity = storeEffect[0].Timing.BounceEndIntensity;
                // Works out each later effect's start relative to the lead. An effect not set to
                // start with the previous one begins at the current running end. A with-previous
                // effect shares the last start offset. Example: lead 2s long with no delay gives
                // an end of 2. Next effect after-previous, delay 1, length 1, starts at 3 and
                // moves the end to 4. A following with-previous effect of length 3 starts at 2,
                // the same offset as the previous one, and the end moves to max(4, 2 + 3) = 5.
                for (effectIndex = 1; effectIndex < storeEffect.Count; effectIndex++)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect laterEffect = storeEffect[effectIndex];
                    if (laterEffect.Timing.TriggerType != MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                    {
                        groupStart = runningEnd;
                    }
                    bBounceEnd |= laterEffect.Timing.BounceEnd == MsoTriState.msoTrue;
                    if (laterEffect.Timing.BounceEnd == MsoTriState.msoTrue)
                    {
                        bounceEndIntensity = laterEffect.Timing.BounceEndIntensity;
                    }
                    float startOffset = groupStart + laterEffect.Timing.TriggerDelayTime;
                    // Tracks the later effect that starts earliest before the lead's own delay, so
                    // the lead's start can be moved back to that point.
                    if (startOffset < effect.Timing.TriggerDelayTime)
                    {
                        if ((secondClickEffect == null) || (startOffset < earliestStart))
                        {
                            secondClickEffect = laterEffect;
                            earliestStart = startOffset;
                        }
                    }
                    // The list is zero-based for storeEffect[1..], hence startOffsets[effectIndex - 1] when the
                    // offsets are applied.
                    startOffsets.Add(startOffset);
                    if (laterEffect.Timing.TriggerType != MsoAnimTriggerType.msoAnimTriggerWithPrevious)
                    {
                        runningEnd += laterEffect.Timing.Duration + laterEffect.Timing.TriggerDelayTime;
                    }
                    else if (runningEnd < (startOffset + laterEffect.Timing.Duration))
                    {
                        runningEnd = startOffset + laterEffect.Timing.Duration;
                    }
                }
                // The lead's behaviors are pushed later by the gap while the lead's delay is cut
                // by the same amount further down, which keeps their timing on the slide
                // unchanged. Example: lead delay 2, earliest start 0.5: behaviors gain 1.5 and the
                // lead delay becomes 0.5.
                if ((secondClickEffect != null) && (effect.Timing.TriggerDelayTime > earliestStart))
                {
                    foreach (AnimationBehavior behavior in effect.Behaviors)
                    {
                        behavior.Timing.TriggerDelayTime += effect.Timing.TriggerDelayTime - earliestStart;
                    }
                }
                for (effectIndex = 1; effectIndex < storeEffect.Count; effectIndex++)
                {
                    Microsoft.Office.Interop.PowerPoint.Effect laterEffect = storeEffect[effectIndex];
                    List<AnimationBehavior> addedBehaviors = new List<AnimationBehavior>();
                    AnimationBehavior visibilitySet = null;
                    // If the lead ends hidden but this effect starts shown, a near-instant
                    // visibility set is added first. It gets the same start offset, so the shape
                    // reappears before the copied behaviors play.
                    if (!bResult && this.GetStartVisibility(laterEffect, true))
                    {
                        visibilitySet = effect.Behaviors.Add(MsoAnimType.msoAnimTypeSet, -1);
                        visibilitySet.SetEffect.Property = MsoAnimProperty.msoAnimVisibility;
                        visibilitySet.SetEffect.To = 1;
                        visibilitySet.Timing.Duration = 0.01f;
                        addedBehaviors.Add(visibilitySet);
                    }
                    foreach (AnimationBehavior sourceBehavior in laterEffect.Behaviors)
                    {
                        AnimationBehavior copiedBehavior = effect.Behaviors.Add(sourceBehavior.Type, -1);
                        BehaviorCopying.BehaviorCopier.GetInstance().CopyBehavior(copiedBehavior, sourceBehavior);
                        addedBehaviors.Add(copiedBehavior);
                    }
                    // The later effect's easing and auto-reverse settings move onto each copied
                    // behavior, because once merged they run under the lead's timing.
                    Microsoft.Office.Interop.PowerPoint.Timing timing = laterEffect.Timing;
                    foreach (AnimationBehavior addedBehavior in addedBehaviors)
                    {
                        addedBehavior.Timing.AutoReverse = timing.AutoReverse;
                        addedBehavior.Timing.SmoothStart = timing.SmoothStart;
                        addedBehavior.Timing.SmoothEnd = timing.SmoothEnd;
                        addedBehavior.Timing.Accelerate = timing.Accelerate;
                        addedBehavior.Timing.Decelerate = timing.Decelerate;
                    }
                    foreach (AnimationBehavior addedBehavior in addedBehaviors)
                    {
                        // Shifts each added behavior by its effect's start offset so it plays at
                        // the same relative time within the lead.
                        addedBehavior.Timing.TriggerDelayTime += startOffsets[effectIndex - 1];
                    }
                    if (bAll)
                    {
                        laterEffect.Delete();
                    }
                }
                // earliestStart stays at its large initial value when no effect starts before the
                // lead, so this only changes the lead's delay when the shift above was made.
                if (effect.Timing.TriggerDelayTime > earliestStart)
                {
                    effect.Timing.TriggerDelayTime -= effect.Timing.TriggerDelayTime - earliestStart;
                }
                try
                {
                    effect.Timing.BounceEnd = bBounceEnd ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                    effect.Timing.BounceEndIntensity = bounceEndIntensity;
                }
                catch
                {
                }
                // After merging, every motion path of the lead is aligned starting from the first
                // one, so paths copied from separate effects follow on in position.
                List<MotionPathEditor> storeList = new List<MotionPathEditor>();
                foreach (AnimationBehavior behavior in effect.Behaviors)
                {
                    if (behavior.Type == MsoAnimType.msoAnimTypeMotion)
                    {
                        storeList.Add(new MotionPathEditor(effect, behavior));
                    }
                }
                EffectAligner.GetInstance().AlignPositionsFromFirst(storeList, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works out visibility from the behaviors with the smallest delay only. Among those it
        /// reads visibility properties, visibility sets and filter reveal flags, and the last
        /// readable one wins. On success bV is overwritten. When no such behavior exists or reading
        /// fails, bV is left as passed in and failure is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HRESULT GetLastVisibilityState(Microsoft.Office.Interop.PowerPoint.Effect that, ref bool bV)
        {
            try
            {
                float triggerDelayTime = 9999f;
                // First pass: find the smallest delay among all behaviors.
                foreach (AnimationBehavior behavior in that.Behaviors)
                {
                    float behaviorDelay = behavior.Timing.TriggerDelayTime;
                    if (behaviorDelay > triggerDelayTime)
                    {
                        continue;
                    }
                    triggerDelayTime = behaviorDelay;
                }
                List<bool> visibilityStates = new List<bool>();
                foreach (AnimationBehavior behavior in that.Behaviors)
                {
                    // Second pass keeps only behaviors whose delay is exactly that minimum,
                    // compared with float equality.
                    if (behavior.Timing.TriggerDelayTime != triggerDelayTime)
                    {
                        continue;
                    }
                    bool valid = false;
                    bool value = false;
                    if ((behavior.Type == MsoAnimType.msoAnimTypeProperty) && (behavior.PropertyEffect.Property == MsoAnimProperty.msoAnimVisibility))
                    {
                        try
                        {
                            valid = true;
                            if (behavior.PropertyEffect.Points.Count > 0)
                            {
                                value = MatchesVisibleText(behavior.PropertyEffect.Points[behavior.PropertyEffect.Points.Count].Value);
                            }
                            else
                            {
                                value = MatchesVisibleText(behavior.PropertyEffect.To);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if ((behavior.Type == MsoAnimType.msoAnimTypeSet) && (behavior.SetEffect.Property == MsoAnimProperty.msoAnimVisibility))
                    {
                        try
                        {
                            valid = true;
                            value = MatchesVisibleText(behavior.SetEffect.To);
                        }
                        catch
                        {
                        }
                    }
                    else if (behavior.Type == MsoAnimType.msoAnimTypeFilter)
                    {
                        try
                        {
                            valid = true;
                            // A filter behavior counts as showing the shape when it reveals and as
                            // hiding it otherwise.
                            value = behavior.FilterEffect.Reveal == MsoTriState.msoTrue;
                        }
                        catch
                        {
                        }
                    }
                    if (valid)
                    {
                        visibilityStates.Add(value);
                    }
                }
                if (visibilityStates.Count <= 0)
                {
                    return HRESULT.S_FAILED;
                }
                bV = visibilityStates[visibilityStates.Count - 1];
            }
            catch
            {
                return HRESULT.S_FAILED;
            }
            return HRESULT.S_OK;
        }
    }
}
