/*
 * Builds PowerPoint animations for a selection of shapes. ApplyChainedAnimation either makes every
 * shape a click trigger that animates all the others, or builds a step-by-step sequence where each
 * step also fans timed secondary effects out to the rest of the shapes through ApplyMotionEffects.
 * Effects are first looked up in an animation stream, then in a file, and some paths fall back to
 * a built-in grow/shrink effect when the lookup yields nothing. ApplyPairwiseAnimation walks the
 * selection as consecutive pairs and hands each pair to AnimateShapeChain.
 */
using Layout;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointTools2;
using SyvoMex;
using Resources3;
using ShapeArrangement;
using SlideAnimation2;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using AnimationDirection = SlideAnimation.SlideAnimator.AnimationDirection;
using AnimationGroup = SlideAnimation.SlideAnimator.AnimationGroup;

namespace PowerPointAnimation2
{
    internal partial class SlideAnimator
    {
        /// <summary>
        /// Adds one secondary effect for each shape in the range other than the source effect's own
        /// shape, in the source effect's sequence, timed to start partway through the source. Which
        /// effect is built depends on styleName: two styles are matched against string-table
        /// entries and built from property keyframes, any other non-empty style is looked up with
        /// group index 3, and an empty style adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyMotionEffects(Effect sourceEffect, ShapeRange shapes, string animationFile = "", Stream animationStream = null, string styleName = "")
        {
            Shape sourceShape = sourceEffect.Shape;
            // New effects go into the same sequence as the source, so an interactive source keeps
            // its followers in its own trigger sequence.
            Sequence sequence = sourceEffect.Parent as Sequence;
            // A source started by clicking a shape makes every follower a trigger effect too, so
            // it joins that trigger's sequence rather than the click order.
            bool isTriggered = sourceEffect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerOnShapeClick;
            SizeF slideSize = PowerPointHelpers.GetSlideSize();
            PointF sourceCenter = GeometryHelper.GetShapeCenter(sourceShape);
            // Each follower runs for a third of the source duration plus 0.1 s; for a 1.5 s source
            // that is 0.6 s.
            float duration = sourceEffect.Timing.Duration / 3f + 0.1f;
            // The stagger divides half the source duration by the full range count, source shape
            // included; 1.5 s over 4 shapes gives 0.1875 s per step.
            float delayStep = sourceEffect.Timing.Duration / 2f / (float)shapes.Count;
            int index = 0;
            foreach (Shape target in shapes)
            {
                // The source shape is skipped and does not advance index, so the first follower
                // gets index 1.
                if (target != sourceShape)
                {
                    index++;
                    Effect effect = null;
                    // The two keyframe styles are told apart only by comparing styleName with
                    // string-table entries.
                    if (styleName == StringTable.GetString2(57768))
                    {
                        try
                        {
                            if (isTriggered)
                            {
                                // Passing target as the trigger shape is only a placeholder; the
                                // next line retargets the trigger to the source's trigger shape.
                                effect = sequence.AddTriggerEffect(target, MsoAnimEffect.msoAnimEffectCustom, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, target, "", MsoAnimateByLevel.msoAnimateLevelNone);
                                effect.Timing.TriggerShape = sourceEffect.Timing.TriggerShape;
                            }
                            else
                            {
                                effect = sequence.AddEffect(target, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                            }
                            // Behaviors.Add with index -1 appends, so width and then height
                            // behaviors follow whatever the custom effect already holds, each with
                            // keyframes at time 0, 0.5 and 1 whose values are string-table
                            // expressions.
                            AnimationBehavior animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                            animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimWidth;
                            AnimationPoint animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                            animationPoint.Time = 0f;
                            animationPoint.Value = StringTable.GetString2(57152);
                            animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                            animationPoint.Time = 0.5f;
                            animationPoint.Value = StringTable.GetString2(56234);
                            animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                            animationPoint.Time = 1f;
                            animationPoint.Value = StringTable.GetString2(56170);
                            animationBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                            animationBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimHeight;
                            animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                            animationPoint.Time = 0f;
                            animationPoint.Value = StringTable.GetString2(57184);
                            animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                            animationPoint.Time = 0.5f;
                            animationPoint.Value = StringTable.GetString2(56322);
                            animationPoint = animationBehavior.PropertyEffect.Points.Add(-1);
                            animationPoint.Time = 1f;
                            animationPoint.Value = StringTable.GetString2(56258);
                            // Behaviors is 1-based, so this removes the first behavior in the
                            // collection; an error here is ignored so the effect is still timed
                            // below.
                            try
                            {
                                effect.Behaviors[1].Delete();
                            }
                            catch
                            {
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if (styleName == StringTable.GetString2(57762))
                    {
                        // Unlike the first style, this block has no outer try, so a COM failure
                        // here reaches the caller.
                        PointF targetCenter = GeometryHelper.GetShapeCenter(target);
                        PointF extendedPoint = GeometryHelper.GetExtendedPoint(sourceCenter, targetCenter, 12f);
                        // The horizontal offset is expressed as a fraction of slide width, the
                        // unit the X expression works in; if the extended point lies 12 points
                        // right of the target center on a 960-point-wide slide, offsetX is 12/960
                        // = 0.0125.
                        float offsetX = (extendedPoint.X - targetCenter.X) / slideSize.Width;
                        // The vertical offset is likewise a fraction of slide height, computed
                        // from the same extended point.
                        float offsetY = (extendedPoint.Y - targetCenter.Y) / slideSize.Height;
                        if (isTriggered)
                        {
                            effect = sequence.AddTriggerEffect(target, MsoAnimEffect.msoAnimEffectCustom, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, target, "", MsoAnimateByLevel.msoAnimateLevelNone);
                            effect.Timing.TriggerShape = sourceEffect.Timing.TriggerShape;
                        }
                        else
                        {
                            effect = sequence.AddEffect(target, MsoAnimEffect.msoAnimEffectCustom, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        }
                        // X and Y each get three keyframes: the start and end use the same
                        // string-table value, and only the midpoint at 0.5 carries the computed
                        // offset.
                        AnimationBehavior motionBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                        motionBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimX;
                        AnimationPoint motionPoint = motionBehavior.PropertyEffect.Points.Add(-1);
                        motionPoint.Time = 0f;
                        motionPoint.Value = StringTable.GetString2(56556);
                        motionPoint = motionBehavior.PropertyEffect.Points.Add(-1);
                        motionPoint.Time = 0.5f;
                        // offsetX is formatted with the invariant culture, so the expression
                        // string always has a dot as decimal separator.
                        motionPoint.Value = StringTable.GetString2(69840) + offsetX.ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.GetString2(59442);
                        motionPoint = motionBehavior.PropertyEffect.Points.Add(-1);
                        motionPoint.Time = 1f;
                        motionPoint.Value = StringTable.GetString2(56556);
                        motionBehavior = effect.Behaviors.Add(MsoAnimType.msoAnimTypeProperty, -1);
                        motionBehavior.PropertyEffect.Property = MsoAnimProperty.msoAnimY;
                        motionPoint = motionBehavior.PropertyEffect.Points.Add(-1);
                        motionPoint.Time = 0f;
                        motionPoint.Value = StringTable.GetString2(56572);
                        motionPoint = motionBehavior.PropertyEffect.Points.Add(-1);
                        motionPoint.Time = 0.5f;
                        motionPoint.Value = StringTable.GetString2(69860) + offsetY.ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.GetString2(59442);
                        motionPoint = motionBehavior.PropertyEffect.Points.Add(-1);
                        motionPoint.Time = 1f;
                        motionPoint.Value = StringTable.GetString2(56572);
                        try
                        {
                            // Behaviors is 1-based; this drops the first behavior ahead of the two
                            // appended ones and ignores any error.
                            effect.Behaviors[1].Delete();
                        }
                        catch
                        {
                        }
                    }
                    else if (styleName != "")
                    {
                        // A triggered source passes its trigger shape to the lookup, an
                        // untriggered one passes null; in both cases the stream wins over the
                        // file, and if neither is given effect stays null.
                        if (isTriggered)
                        {
                            if (animationStream != null)
                            {
                                effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(animationStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 3, target, sourceEffect.Timing.TriggerShape);
                            }
                            else if (animationFile != "")
                            {
                                effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(animationFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 3, target, sourceEffect.Timing.TriggerShape);
                            }
                        }
                        else if (animationStream != null)
                        {
                            effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(animationStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 3, target, null);
                        }
                        else if (animationFile != "")
                        {
                            effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(animationFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 3, target, null);
                        }
                    }
                    // Only a created or found effect is timed; a missing one simply adds nothing
                    // for that shape.
                    if (effect != null)
                    {
                        // With Previous plus a delay makes every follower start from the source's
                        // own start point.
                        effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        effect.Timing.Duration = duration;
                        // Delay is half the source duration plus one stagger step per follower;
                        // with a 1.5 s source and 4 shapes the first follower starts at 0.75 +
                        // 0.1875 = 0.9375 s and the second at 1.125 s.
                        effect.Timing.TriggerDelayTime = sourceEffect.Timing.Duration / 2f + delayStep * (float)index;
                    }
                }
            }
        }

        /// <summary>
        /// Always returns S_OK. For TriggerOntrigger each shape becomes a click trigger that plays
        /// its own effect and, with it, an effect on every other shape; any other direction builds
        /// a click-driven chain in which each shape in turn enters and triggers ApplyMotionEffects
        /// followers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ApplyChainedAnimation(AnimationDirection direction, ShapeRange shapes, string animationFile = "", Stream animationStream = null, string styleName = "")
        {
            // The slide owning the range supplies the main and interactive timelines used by the
            // fallback effects.
            Slide slide = shapes.Parent as Slide;
            if (direction == AnimationDirection.TriggerOntrigger)
            {
                List<Shape> list = ShapeArranger.GetInstance().ListShapes(shapes);
                foreach (Shape shape in list)
                {
                    Effect effect = null;
                    if (animationStream != null)
                    {
                        // Group index 1 is looked up with the shape as both target and trigger, so
                        // clicking the shape starts its own effect.
                        effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(animationStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 1, shape, shape);
                    }
                    else if (animationFile != "")
                    {
                        effect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(animationFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 1, shape, shape);
                    }
                    // Fallback when no stream or file produced an effect: a grow/shrink effect in
                    // a new interactive sequence, triggered by clicking the shape itself.
                    if (effect == null)
                    {
                        Sequence sequence = slide.TimeLine.InteractiveSequences.Add(-1);
                        effect = sequence.AddTriggerEffect(shape, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, shape, "", MsoAnimateByLevel.msoAnimateLevelNone);
                        // The trigger type given at creation is overwritten with On Page Click
                        // right away.
                        effect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                        ShapeAnimator.GetInstance().AddPropertyBehavior(effect.Behaviors, MsoAnimProperty.msoAnimHeight, StringTable.GetString2(56258), StringTable.GetString2(57088), -1f, -1f);
                        ShapeAnimator.GetInstance().AddPropertyBehavior(effect.Behaviors, MsoAnimProperty.msoAnimWidth, StringTable.GetString2(56170), StringTable.GetString2(57064), -1f, -1f);
                        try
                        {
                            // Behaviors is 1-based; this removes the first behavior so the two
                            // added property behaviors remain; errors are ignored.
                            effect.Behaviors[1].Delete();
                        }
                        catch
                        {
                        }
                    }
                    // A copy of the list without the current shape; the current shape is the
                    // trigger for all of these.
                    List<Shape> otherShapes = new List<Shape>();
                    otherShapes.AddRange(list.ToArray());
                    otherShapes.Remove(shape);
                    if (otherShapes.Count > 0)
                    {
                        foreach (Shape otherShape in otherShapes)
                        {
                            Effect otherEffect = null;
                            if (animationStream != null)
                            {
                                // Group index 2 is looked up for each other shape with the current
                                // shape as trigger.
                                otherEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(animationStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 2, otherShape, shape);
                            }
                            else if (animationFile != "")
                            {
                                otherEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(animationFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 2, otherShape, shape);
                            }
                            if (otherEffect == null)
                            {
                                Sequence otherSequence = slide.TimeLine.InteractiveSequences.Add(-1);
                                // Each fallback gets its own new interactive sequence, triggered
                                // by clicking the current shape, with height and width behaviors
                                // whose from/to values are the reverse string-table pairs of the
                                // trigger shape's own effect.
                                otherEffect = otherSequence.AddTriggerEffect(otherShape, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimTriggerType.msoAnimTriggerOnShapeClick, shape, "", MsoAnimateByLevel.msoAnimateLevelNone);
                                ShapeAnimator.GetInstance().AddPropertyBehavior(otherEffect.Behaviors, MsoAnimProperty.msoAnimHeight, StringTable.GetString2(57184), StringTable.GetString2(56258), -1f, -1f);
                                ShapeAnimator.GetInstance().AddPropertyBehavior(otherEffect.Behaviors, MsoAnimProperty.msoAnimWidth, StringTable.GetString2(57152), StringTable.GetString2(56170), -1f, -1f);
                                try
                                {
                                    otherEffect.Behaviors[1].Delete();
                                }
                                catch
                                {
                                }
                            }
                            // With Previous makes all other shapes' effects play together once the
                            // trigger fires.
                            otherEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                        }
                    }
                }
            }
            else
            {
                // The shape from the previous iteration; it receives a group index 2 effect when
                // the next shape is reached, so each step links two neighbors.
                Shape previousShape = null;
                foreach (Shape currentShape in shapes)
                {
                    Effect exitEffect = null;
                    // The first shape has no predecessor, so its step has no exit effect and falls
                    // to the exitEffect == null branch below.
                    if (previousShape != null)
                    {
                        if (animationStream != null)
                        {
                            exitEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(animationStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 2, previousShape, null);
                        }
                        else if (animationFile != "")
                        {
                            exitEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(animationFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 2, previousShape, null);
                        }
                        // A found group index 2 effect starts the step on a click and becomes the
                        // source for the followers on all other shapes.
                        if (exitEffect != null)
                        {
                            exitEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                            ApplyMotionEffects(exitEffect, shapes, animationFile, animationStream, styleName);
                        }
                    }
                    Effect entryEffect = null;
                    if (animationStream != null)
                    {
                        entryEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(animationStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 1, currentShape, null);
                    }
                    else if (animationFile != "")
                    {
                        entryEffect = AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(animationFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 1, currentShape, null);
                    }
                    // Fallback entry is a grow/shrink effect in the main sequence: On Page Click
                    // for the first shape, With Previous afterwards; the branch below sets the
                    // final trigger type either way.
                    if (entryEffect == null)
                    {
                        entryEffect = slide.TimeLine.MainSequence.AddEffect(currentShape, MsoAnimEffect.msoAnimEffectGrowShrink, MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
                        entryEffect.Timing.TriggerType = ((previousShape == null) ? MsoAnimTriggerType.msoAnimTriggerOnPageClick : MsoAnimTriggerType.msoAnimTriggerWithPrevious);
                        ShapeAnimator.GetInstance().AddPropertyBehavior(entryEffect.Behaviors, MsoAnimProperty.msoAnimHeight, StringTable.GetString2(56258), StringTable.GetString2(57088), -1f, -1f);
                        ShapeAnimator.GetInstance().AddPropertyBehavior(entryEffect.Behaviors, MsoAnimProperty.msoAnimWidth, StringTable.GetString2(56170), StringTable.GetString2(57064), -1f, -1f);
                        try
                        {
                            entryEffect.Behaviors[1].Delete();
                        }
                        catch
                        {
                        }
                    }
                    // Without an exit effect (first shape, or no lookup result) the entry effect
                    // itself starts the step on a click and drives the followers; with one, the
                    // entry rides along With Previous. For shapes A, B, C with a stream, A's entry
                    // starts step one, A's exit starts step two with B's entry alongside, and so
                    // on.
                    if (exitEffect == null)
                    {
                        entryEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                        ApplyMotionEffects(entryEffect, shapes, animationFile, animationStream, styleName);
                    }
                    else if (currentShape == shapes[1])
                    {
                        entryEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                    }
                    else
                    {
                        entryEffect.Timing.TriggerType = MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                    }
                    // previousShape ends the loop as the last shape, or null for an empty range.
                    previousShape = currentShape;
                }
                // Runs the same group index 2 lookup for the last shape, which no later iteration
                // reaches; the returned effect is not used.
                if (previousShape != null)
                {
                    if (animationStream != null)
                    {
                        AnimationImport.AnimationXmlReader.GetInstance().FindEffectInStream(animationStream, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 2, previousShape, null);
                    }
                    else if (animationFile != "")
                    {
                        AnimationImport.AnimationXmlReader.GetInstance().FindEffectInFile(animationFile, new KeyValuePair<AnimationGroup, int>(AnimationGroup.Sp_Normal, 0), 2, previousShape, null);
                    }
                }
            }
            return HRESULT.S_OK;
        }

        /// <summary>
        /// Takes the first shape as the anchor and walks the range, handing each consecutive pair
        /// to AnimateShapeChain; for A, B, C the pairs are (A, B) then (B, C).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HRESULT ApplyPairwiseAnimation(AnimationDirection direction, ShapeRange shapes, string animationFile = "", Stream animationStream = null)
        {
            // ShapeRange indexing is 1-based, so this is the first shape.
            Shape shape = shapes[1];
            HRESULT hresult = HRESULT.S_OK;
            foreach (Shape nextShape in shapes)
            {
                // Skips the anchor itself, which on the first pass is the first shape of the
                // range.
                if (shape != nextShape)
                {
                    List<Shape> pair = new List<Shape>
                    {
                        shape,
                        nextShape
                    };
                    Shape resultShape = null;
                    MsoAnimDirection animDirection = MsoAnimDirection.msoAnimDirectionBottomLeft;
                    // Each call gets a fresh resultShape and a starting direction of bottom-left,
                    // with the shape list, false and -1 as the remaining settings.
                    hresult = AnimateShapeChain(pair, ref resultShape, ref animDirection, false, -1, animationFile, animationStream);
                    if (hresult == HRESULT.S_OK)
                    {
                        hresult = HRESULT.S_OK;
                    }
                    // The second shape of this pair becomes the anchor of the next, which chains
                    // the pairs.
                    shape = nextShape;
                }
            }
            // Returns the result of the last AnimateShapeChain call, or S_OK when the range holds
            // a single shape and no pair was built.
            return hresult;
        }
    }
}
