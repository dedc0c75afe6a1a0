/*
 * Copies PowerPoint animation effects from one shape to others and builds property animations
 * through the Office interop model. CopyAnimation reads the current animation's application type
 * and version from AnimationStore.CurrentAnimation. It either lets the host copy everything with
 * PickupAnimation/ApplyAnimation, or clones each effect one by one and re-points the triggers of
 * interactive effects. The cloning helpers copy an effect onto a shape, and the property-behavior
 * helpers append a property behavior to an effect and fill its keyframe points, either as a
 * start/end pair or from a time-to-value dictionary. Several methods return an HRESULT or null
 * instead of letting COM exceptions through.
 */
namespace SlideAnimation2
{
    using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.CodeDom;
using AnimationImport;

    internal partial class ShapeAnimator
    {
        /// <summary>
        /// Returns S_FAILED without touching targetShape when sourceShape has no effects. It also
        /// returns S_FAILED when a SystemException, which includes COMException, escapes the outer
        /// try; by then targetShape's old effects may already be deleted. For an application type
        /// that is neither 0 nor WPS, the old effects are deleted, nothing is copied, and S_OK is
        /// returned. fallbackTriggerShape is used only by the type-0 per-effect path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT CopyAnimation(Shape sourceShape, Shape targetShape, Shape fallbackTriggerShape = null)
        {
            if (!PowerPointTools2.PowerPointHelpers.HasAnyEffect(sourceShape))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            try
            {
                Slide sourceSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(sourceShape);
                bool hasInteractiveEffect = PowerPointTools2.PowerPointHelpers.HasInteractiveEffect(sourceShape);
                // Maps each source effect to true when its parent sequence is the slide's main
                // sequence, or false when it sits in an interactive (triggered) sequence. The copy
                // loops below choose the target sequence and decide whether to remap a trigger
                // from this flag.
                Dictionary<Effect, bool> dictionary = new Dictionary<Effect, bool>();
                foreach (Effect effect in PowerPointTools2.PowerPointHelpers.GetAllEffects(sourceShape))
                {
                    dictionary.Add(effect, (Sequence)effect.Parent == sourceSlide.TimeLine.MainSequence);
                }
                // Fast path for app type 0 at version 3 or later with no interactive effects: the
                // host copies every effect. It returns before targetShape's own effects are deleted
                // below.
                if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == 0 && (int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion >= 3 && !hasInteractiveEffect)
                {
                    sourceShape.PickupAnimation();
                    targetShape.ApplyAnimation();
                    return SyvoMex.HRESULT.S_OK;
                }
                // targetShape's existing effects are removed so the copies replace them rather than add
                // to them.
                foreach (Effect existingEffect in PowerPointTools2.PowerPointHelpers.GetAllEffects(targetShape))
                {
                    existingEffect.Delete();
                }
                if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == 0)
                {
                    if ((int)App.Animation.Shared.AnimationStore.CurrentAnimation.appVersion >= 3 && !hasInteractiveEffect)
                    {
                        sourceShape.PickupAnimation();
                        targetShape.ApplyAnimation();
                    }
                    else
                    {
                        Slide targetSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(targetShape);
                        bool sameSlide = targetSlide == sourceSlide;
                        // Effects are visited by index through ElementAt on the dictionary, which
                        // looks up the same entry again each time the key or flag is needed.
                        for (int i = 0; i < dictionary.Count; i++)
                        {
                            // A failure on one effect is swallowed so the remaining effects are
                            // still copied. This branch returns S_OK even if every clone failed.
                            try
                            {
                                Effect effectCopy = null;
                                Sequence sequence = targetSlide.TimeLine.MainSequence;
                                KeyValuePair<Effect, bool> keyValuePair = dictionary.ElementAt(i);
                                if (!keyValuePair.Value)
                                {
                                    // Each interactive source effect gets a new interactive
                                    // sequence of its own on the target slide, so effects that
                                    // shared one trigger sequence in the source end up in separate
                                    // sequences.
                                    sequence = targetSlide.TimeLine.InteractiveSequences.Add(-1);
                                }
                                // Index -1 appends the copy at the end of the chosen sequence;
                                // assigning Shape then retargets the copy to targetShape.
                                effectCopy = sequence.Clone(dictionary.ElementAt(i).Key, -1);
                                effectCopy.Shape = targetShape;
                                // When the source effect animates its background, the effect
                                // returned here replaces effectCopy, and the trigger is then set on
                                // that returned effect.
                                if (dictionary.ElementAt(i).Key.EffectInformation.AnimateBackground == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    effectCopy = sequence.ConvertToAnimateBackground(effectCopy, Microsoft.Office.Core.MsoTriState.msoTrue);
                                }
                                keyValuePair = dictionary.ElementAt(i);
                                if (!keyValuePair.Value)
                                {
                                    keyValuePair = dictionary.ElementAt(i);
                                    // Trigger remapping: a trigger that was the source shape
                                    // itself moves to targetShape. On the same slide the original
                                    // trigger shape is kept. On another slide it becomes fallbackTriggerShape if
                                    // fallbackTriggerShape is on the target slide, otherwise targetShape, so the
                                    // trigger never points to a shape on a different slide.
                                    if (keyValuePair.Key.Timing.TriggerShape == sourceShape)
                                    {
                                        effectCopy.Timing.TriggerShape = targetShape;
                                    }
                                    else if (sameSlide)
                                    {
                                        effectCopy.Timing.TriggerShape = dictionary.ElementAt(i).Key.Timing.TriggerShape;
                                    }
                                    else
                                    {
                                        effectCopy.Timing.TriggerShape = ((fallbackTriggerShape != null) && (PowerPointTools2.PowerPointHelpers.GetOwningSlide(fallbackTriggerShape) == targetSlide)) ? fallbackTriggerShape : targetShape;
                                    }
                                }
                            }
                            catch (SystemException)
                            {
                            }
                        }
                    }
                    return SyvoMex.HRESULT.S_OK;
                }
                if (App.Animation.Shared.AnimationStore.CurrentAnimation.AppType == SyvoMex.TaldeMex.ApplicationType.APP_WPS)
                {
                    Slide targetSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(targetShape);
                    bool sameSlide = targetSlide == sourceSlide;
                    foreach (KeyValuePair<Effect, bool> keyValuePair2 in dictionary)
                    {
                        Effect key = keyValuePair2.Key;
                        if (keyValuePair2.Value)
                        {
                            // Main-sequence effects are appended (-1) to the target slide's main
                            // sequence with the last argument false. The returned copy is not kept
                            // because no trigger is remapped for them.
                            AnimationTools.AnimationEffectManager.GetInstance().AddEffectCopy(targetSlide.TimeLine.MainSequence, key, targetShape, -1, false);
                            continue;
                        }
                        // As in the type-0 path, each interactive effect gets its own new
                        // interactive sequence, and the copy is added there with the last argument
                        // true so its trigger can be set below.
                        Sequence triggerSequence = targetSlide.TimeLine.InteractiveSequences.Add(-1);
                        Effect effectCopy = AnimationTools.AnimationEffectManager.GetInstance().AddEffectCopy(triggerSequence, key, targetShape, -1, true);
                        // A trigger that was the source shape moves to targetShape; on the same
                        // slide any other trigger shape is kept.
                        if (key.Timing.TriggerShape == sourceShape)
                        {
                            effectCopy.Timing.TriggerShape = targetShape;
                        }
                        else if (sameSlide)
                        {
                            effectCopy.Timing.TriggerShape = key.Timing.TriggerShape;
                        }
                        else
                        {
                            // On another slide the WPS path always triggers on targetShape; fallbackTriggerShape is
                            // not used here.
                            effectCopy.Timing.TriggerShape = targetShape;
                        }
                    }
                }
            }
            catch (SystemException)
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            return SyvoMex.HRESULT.S_OK;

        }

        /// <summary>
        /// Checks only that shape has effects, then hands each shape in shapeList to
        /// CopyShapeAnimation with both flags false. That call's outcome is ignored, so S_OK means
        /// only that the source had effects; an empty shapeList also gives S_OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT CopyAnimationToShapes(Shape shape, ShapeRange shapeList)
        {
            if (!PowerPointTools2.PowerPointHelpers.HasAnyEffect(shape))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            foreach (Shape shape2 in shapeList)
            {
                CopyShapeAnimation(shape, shape2, false, false);
            }
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// With no shape given, the copy goes onto the effect's own shape, duplicating the effect
        /// in place. The copy is appended (-1) to the sequence the effect belongs to. Any exception
        /// yields null instead of propagating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Effect CloneEffectToShape(Effect effect, Shape shape = null)
        {
            try
            {
                if (shape == null)
                {
                    shape = effect.Shape;
                }
                Sequence sequence = effect.Parent as Sequence;
                return AnimationTools.AnimationEffectManager.GetInstance().AddEffectCopy(sequence, effect, shape, -1, false);
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Appends a property-type behavior to the end of effecta's behaviors. A negative duration
        /// or triggerDelayTime leaves that timing value at its default; for example, duration 0.5
        /// with triggerDelayTime -1 sets only Duration. Errors while setting timing are ignored,
        /// but setting the property and its points is outside the try, so failures there reach the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationBehavior AddPropertyBehavior(AnimationBehaviors effecta, MsoAnimProperty msoAnimProperty, object start, object end, float duration = -1, float triggerDelayTime = -1)
        {
            //入场、退场、强调动画设置开始状态和结束状态
            AnimationBehavior animationBehavior = effecta.Add(MsoAnimType.msoAnimTypeProperty, -1);
            try
            {
                if (duration >= 0)
                {
                    animationBehavior.Timing.Duration = duration;
                }
                if (triggerDelayTime >= 0)
                {
                    animationBehavior.Timing.TriggerDelayTime = triggerDelayTime;
                }
            }
            catch
            {
            }
            animationBehavior.PropertyEffect.Property = msoAnimProperty;
            // Gives a two-keyframe animation that runs from start to end.
            SetStartAndEndPoints(animationBehavior, start, end);
            return animationBehavior;
        }

        /// <summary>
        /// Follows the same steps as AddPropertyBehavior, but the keyframes come from points, whose
        /// keys are the times. An empty dictionary leaves the behavior with no points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationBehavior AddPropertyBehaviorWithPoints(AnimationBehaviors effecta, MsoAnimProperty msoAnimProperty, Dictionary<float, object> points, float duration = -1, float triggerDelayTime = -1)
        {
            //通过关键帧设置动画的状态
            AnimationBehavior animationBehavior = effecta.Add(MsoAnimType.msoAnimTypeProperty, -1);
            try
            {
                if (duration >= 0)
                {
                    animationBehavior.Timing.Duration = duration;
                }
                if (triggerDelayTime >= 0)
                {
                    animationBehavior.Timing.TriggerDelayTime = triggerDelayTime;
                }
            }
            catch
            {
            }
            animationBehavior.PropertyEffect.Property = msoAnimProperty;
            AddPointsFromDictionary(animationBehavior, points);
            return animationBehavior;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStartAndEndPoints(AnimationBehavior effecta, object start, object end)
        {
            // Points are appended after any the behavior already has, at times 0 and 1, the
            // beginning and end of the behavior's duration.
            AnimationPoint animationPoint = effecta.PropertyEffect.Points.Add(-1);
            animationPoint.Time = 0;
            animationPoint.Value = start;
            animationPoint = effecta.PropertyEffect.Points.Add(-1);
            animationPoint.Time = 1;
            animationPoint.Value = end;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddPointsFromDictionary(AnimationBehavior effecta, Dictionary<float, object> points)
        {
            // Each entry becomes one appended point, in the dictionary's enumeration order. Keys
            // are unique, so no two added points share a time.
            foreach (KeyValuePair<float, object> point in points)
            {
                AnimationPoint animationPoint = effecta.PropertyEffect.Points.Add(-1);
                animationPoint.Time = point.Key;
                animationPoint.Value = point.Value;
            }
        }

        /// <summary>
        /// Clones the first clonable main effect of each shape in list order. The list only counts
        /// successful clones and is not returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTriggerTypes(List<Shape> multipleTriggerTestCaseShape)
        {
            List<Effect> list = new List<Effect>();
            foreach (Shape shape in multipleTriggerTestCaseShape)
            {
                Effect effect = CloneFirstEffectForShape(shape);
                if (effect != null)
                {
                    // Only the first successful clone keeps On Page Click; every later one is set
                    // to With Previous so it starts with the one before it. For example, with
                    // shapes A (no main effects), B and C, B's clone starts on click and C's with
                    // it.
                    effect.Timing.TriggerType = ((list.Count != 0) ? MsoAnimTriggerType.msoAnimTriggerWithPrevious : MsoAnimTriggerType.msoAnimTriggerOnPageClick);
                    list.Add(effect);
                }
            }
        }

        /// <summary>
        /// Tries the shape's main effects in order and stops at the first one that clones. The
        /// clone lands on the same shape in the source effect's sequence, is set to On Page Click,
        /// and is passed through ReverseEffect, whose result is returned. Returns null when there
        /// are no main effects or every clone fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Effect CloneFirstEffectForShape(Shape shape)
        {
            List<Effect> list = PowerPointTools2.PowerPointHelpers.GetMainEffects(shape);
            if (list.Count > 0)
            {
                foreach (Effect effect in list)
                {
                    Effect effect2 = CloneEffectToShape(effect, null);
                    if (effect2 != null)
                    {
                        effect2.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                        return ReverseEffect(effect2);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true at the first behavior that is scale, rotation or color, or motion with a
        /// null or empty path; a motion behavior that has a path does not count. An effect with no
        /// behaviors gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasMotionOrScaleBehavior(Effect effect)
        {
            foreach (AnimationBehavior animationBehavior in effect.Behaviors)
            {
                if (animationBehavior.Type == MsoAnimType.msoAnimTypeScale || animationBehavior.Type == MsoAnimType.msoAnimTypeRotation || animationBehavior.Type == MsoAnimType.msoAnimTypeColor || (animationBehavior.Type == MsoAnimType.msoAnimTypeMotion && string.IsNullOrEmpty(animationBehavior.MotionEffect.Path)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delegates to AnimationCopier in AnimBehaviorWay mode for the effect and its shape, then
        /// casts the result. A null result comes back as null, and a result of any other type
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<int, AnimationXmlReader.BehaviorValues> GetBehaviorValues(Effect effect)
        {
            return (Dictionary<int, AnimationXmlReader.BehaviorValues>)Animation2.AnimationCopier.GetInstance().PasteAnimationFromClipboard(Animation2.AnimationCopier.AnimationProperty.AnimBehaviorWay, effect.Shape, effect);
        }

    }
}
