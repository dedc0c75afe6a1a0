/*
 * Turns a double-click on one animation button into edits of the PowerPoint selection, such as
 * effects, motion paths, merged slides or grouped shapes, picked by `CurrentAnimation`.
 * `DoDbClick` first checks that enough shapes are selected, then hands the selection to a
 * `ShapeAnimator` method, and finally calls the helper's `RunOfficeCommand`. Two kinds need more
 * than one click and keep state on the button between clicks. The photo kinds collect
 * `FrameAnimationBuilder`s in `frameBuilders`. The page kind keeps `pendingTargets` and
 * `sourceSlide` from a first click so that a later click on another slide can build the
 * transition.
 */
using System.Runtime.CompilerServices;

namespace SlideAnimationTools
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DiagramShapes;
    using Dialogs3;
    using EffectSequencing;
    using Layout;
    using Microsoft.Office.Interop.PowerPoint;
    using PowerPointTools2;
    using Resources3;
    using ShapeArrangement;
    using SlideAnimation2;
    using SlideFrameAnimation;

    internal partial class AnimationButton : ShapeItem
    {
        /// <summary>
        /// Handles a double-click in two passes over `CurrentAnimation`. The first switch rejects a
        /// selection that is too small and shows a warning. The second switch does the work. Most
        /// branches pass the current shape range straight to one `ShapeAnimator` method. Some
        /// branches return early and so skip the closing `RunOfficeCommand`: failed checks, the
        /// first click of a two-click kind, and the text branches of `increaseNum`.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DoDbClick()
        {
            // The helper starts its undo entry before any branch touches the slides, and it does
            // so even when a check below then returns.
            PowerPointHelpers.StartUndoEntry();
            // Kinds not listed in either group get no shape-count check here; some of them do
            // their own checks in the second switch.
            switch (CurrentAnimation)
            {
                case AnimationKind.moveCureLine:
                case AnimationKind.autoFlow:
                case AnimationKind.scaleFromAnim:
                case AnimationKind.shapeTipShow:
                case AnimationKind.shapeBackToCustom:
                case AnimationKind.stepShowAnim:
                case AnimationKind.StepScaleAnim:
                case AnimationKind.dataWillAnim:
                case AnimationKind.stepLineShow:
                case AnimationKind.stepLineShow1:
                case AnimationKind.pkShowAnim:
                case AnimationKind.fadeWipeAnim:
                case AnimationKind.fadeToShowAnim:
                case AnimationKind.frameImage:
                case AnimationKind.contentScale:
                case AnimationKind.fromToScaleCure:
                    // These kinds work on a relation between shapes, so a selection of zero or one
                    // shape is refused.
                    if (!PowerPointHelpers.HasSelectedShapes(null) || PowerPointHelpers.GetSelectedShapeRange().Count < 2)
                    {
                        ShowNotice(StringTable.GetString2(69390));
                        return;
                    }

                    break;
                case AnimationKind.strongShowAnim:
                case AnimationKind.hotCircle:
                case AnimationKind.pictureTurn:
                case AnimationKind.pictureTurn2:
                case AnimationKind.pictureTurnH:
                case AnimationKind.pictureTurnV:
                case AnimationKind.ribble:
                case AnimationKind.horseLampH:
                case AnimationKind.horseLampV:
                case AnimationKind.firstInCenter:
                case AnimationKind.lineFlyIn:
                case AnimationKind.lineFlyOut:
                case AnimationKind.speedLine:
                case AnimationKind.shapePhoto:
                case AnimationKind.shapeStepPhoto:
                case AnimationKind.shapeShadow:
                case AnimationKind.shapeParticle:
                case AnimationKind.shapeBackToOri:
                case AnimationKind.shapePageShow:
                case AnimationKind.flashSimplex:
                case AnimationKind.flashSscale:
                case AnimationKind.flashWipeLeft:
                case AnimationKind.flashWipeRight:
                case AnimationKind.flashMShakeUD:
                case AnimationKind.flashMShakeLR:
                case AnimationKind.flashMShakeScale:
                case AnimationKind.flashMFadeScale:
                case AnimationKind.flashKeyWord:
                case AnimationKind.flashSplitWord:
                case AnimationKind.flashSplitChar:
                case AnimationKind.flashSplitWordInScren:
                case AnimationKind.flashSplitCharInScren:
                case AnimationKind.flashBlackWhiteScren:
                case AnimationKind.flashShapeBig:
                case AnimationKind.flashShapeSmall:
                    // For these kinds a single selected shape is enough; only an empty selection
                    // is refused.
                    if (!PowerPointHelpers.HasSelectedShapes(null))
                    {
                        ShowNotice(StringTable.GetString2(69424));
                        return;
                    }

                    break;
                default:
                    break;
            }

            // Reaching this switch means any check above passed; a kind with no case here gets
            // only the closing `RunOfficeCommand`.
            switch (CurrentAnimation)
            {
                case AnimationKind.fadeWipeAnim:
                    ShapeAnimator.GetInstance().AnimateShapeRange(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.fadeToShowAnim:
                    ShapeAnimator.GetInstance().AnimateShapesPairwise(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.StepScaleAnim:
                    ShapeAnimator.GetInstance().ConnectShapesFromRange(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.stepShowAnim:
                    ShapeAnimator.GetInstance().ConnectShapesInSequence(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.strongShowAnim:
                    ShapeAnimator.GetInstance().AddGrowShrinkSequence(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.stepLineShow:
                    ShapeAnimator.GetInstance().ExitWithConnectorWipe(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.stepLineShow1:
                    ShapeAnimator.GetInstance().AnimateShapeChainReversed(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.autoFlow:
                    ShapeAnimator.GetInstance().AnimateShapesFromEdge(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.scaleFromAnim:
                case AnimationKind.shapeTipShow:
                    // One method serves both kinds, and the flag is true only for `shapeTipShow`.
                    ShapeAnimator.GetInstance().AddZoomMotionSequence(PowerPointHelpers.GetSelectedShapeRange(), CurrentAnimation == AnimationKind.shapeTipShow);
                    break;
                case AnimationKind.dataWillAnim:
                    ShapeAnimator.GetInstance().ConnectShapesToFirst(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.hotCircle:
                    ShapeAnimator.GetInstance().AddHighlightPulses(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.moveCureLine:
                    ShapeAnimator.GetInstance().AnimateAlongPaths(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.pkShowAnim:
                    ShapeAnimator.GetInstance().AnimateShapesOrbit(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.increaseNum:
                    // Selected characters win over a selection of whole text shapes. For selected
                    // characters, only the first shape of the range (interop collections start at
                    // 1) is passed with that text.
                    if (PowerPointHelpers.HasSelectedText())
                    {
                        var textRange1 = PowerPointHelpers.GetSelectedTextRange();
                        ShapeAnimator.GetInstance().AnimateNumberSequence(PowerPointHelpers.GetSelectedShapeRange()[1], textRange1, true);
                        // This branch runs the closing command itself and returns, while the
                        // text-frame branch below returns without it.
                        PowerPointHelpers.RunOfficeCommand();
                        return;
                    }
                    else if (PowerPointHelpers.HasSelectedTextContent())
                    {
                        // Passing true here, against false in `decreaseNum`, is the only
                        // difference between the two kinds in this call.
                        ShapeAnimator.GetInstance().AnimateTextFrames(PowerPointHelpers.GetSelectedShapeRange(), true);
                        return;
                    }
                    else
                    {
                        // Neither selected text nor text content was found, so a warning is shown
                        // and the code falls through to `RunOfficeCommand`.
                        ShowNotice(StringTable.GetString2(252532));
                    }

                    break;
                case AnimationKind.decreaseNum:
                    // Mirrors `increaseNum` with the direction flag false, but every branch here
                    // falls through to `RunOfficeCommand`.
                    if (PowerPointHelpers.HasSelectedText())
                    {
                        var textRange2 = PowerPointHelpers.GetSelectedTextRange();
                        ShapeAnimator.GetInstance().AnimateNumberSequence(PowerPointHelpers.GetSelectedShapeRange()[1], textRange2, false);
                    }
                    else if (PowerPointHelpers.HasSelectedTextContent())
                    {
                        ShapeAnimator.GetInstance().AnimateTextFrames(PowerPointHelpers.GetSelectedShapeRange(), false);
                    }
                    else
                    {
                        ShowNotice(StringTable.GetString2(252532));
                    }

                    break;
                case AnimationKind.pictureTurn:
                case AnimationKind.pictureTurn2:
                    // The second argument is true only for `pictureTurn2`.
                    ShapeAnimator.GetInstance().MatchShapeSizes(PowerPointHelpers.GetSelectedShapeRange(), CurrentAnimation == AnimationKind.pictureTurn2);
                    break;
                case AnimationKind.pictureTurnH:
                    ShapeAnimator.GetInstance().AnimateHorizontalSpread(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.pictureTurnV:
                    ShapeAnimator.GetInstance().AnimateVerticalSpread(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.showInCenter:
                    ShapeAnimator.GetInstance().AnimateShapeSequence(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.frameImage:
                    ShapeAnimator.GetInstance().AnimateTextCharacters(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.ribble:
                    ShapeAnimator.GetInstance().AddRippleEffects(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.contentScale:
                    ShapeAnimator.GetInstance().ApplyPeekAnimation(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.horseLampH:
                    // Horizontal and vertical differ only in the boolean passed to
                    // `GroupAndFlyOut`.
                    ShapeAnimator.GetInstance().GroupAndFlyOut(PowerPointHelpers.GetSelectedShapeRange(), true);
                    break;
                case AnimationKind.horseLampV:
                    ShapeAnimator.GetInstance().GroupAndFlyOut(PowerPointHelpers.GetSelectedShapeRange(), false);
                    break;
                case AnimationKind.fromToScaleCure:
                    // `fromToScaleCure` passes (false, false) and `fromToScaleLine` passes (true,
                    // false) to the same method; `fromToScaleLine` has no shape-count check above.
                    ShapeAnimator.GetInstance().AlignShapes(PowerPointHelpers.GetSelectedShapeRange(), false, false);
                    break;
                case AnimationKind.fromToScaleLine:
                    ShapeAnimator.GetInstance().AlignShapes(PowerPointHelpers.GetSelectedShapeRange(), true, false);
                    break;
                case AnimationKind.firstInCenter:
                    ShapeAnimator.GetInstance().AnimateRangeFromCenter(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.lineFlyIn:
                case AnimationKind.lineFlyOut:
                    ShapeAnimator.GetInstance().AddMotionPathEffects(PowerPointHelpers.GetSelectedShapeRange(), CurrentAnimation == AnimationKind.lineFlyIn);
                    break;
                case AnimationKind.shapeShadow:
                    // The trailing integer picks a variant inside `CharHide`; this kind passes 1.
                    ShapeAnimator.GetInstance().CharHide(PowerPointHelpers.GetSelectedShapeRange(), 1);
                    break;
                case AnimationKind.onePicToTop:
                    // Works on the presentation rather than the shape selection, so it needs at
                    // least two slides in the whole deck.
                    if (PowerPointHelpers.GetActivePresentation().Slides.Count <= 1)
                    {
                        ShowNotice(StringTable.GetString2(252584));
                        return;
                    }

                    // Calls the slide-level animator with `AnimationDirection.None` instead of a
                    // shape range.
                    PowerPointAnimation2.SlideAnimator.ApplySlideAnimation(global::SlideAnimation.SlideAnimator.AnimationDirection.None);
                    break;
                case AnimationKind.shapeMoveFirst:
                    // Needs at least two slides in the slide selection; a null range from the
                    // helper is treated the same as too few slides.
                    var slideRange = PowerPointHelpers.GetSelectedSlides();
                    if (slideRange == null || slideRange.Count <= 1)
                    {
                        ShowNotice(StringTable.GetString2(252622));
                        return;
                    }

                    // The selected slides go to `MergeSlides` only after the count check.
                    ShapeAnimator.GetInstance().MergeSlides(slideRange);
                    break;
                case AnimationKind.StepScaleAndMove:
                    ShapeAnimator.GetInstance().AlignShapeRange(PowerPointHelpers.GetSelectedShapeRange(), true, true);
                    break;
                case AnimationKind.flashSimplex:
                case AnimationKind.flashSscale:
                case AnimationKind.flashWipeLeft:
                case AnimationKind.flashWipeRight:
                case AnimationKind.flashMShakeUD:
                case AnimationKind.flashMShakeLR:
                case AnimationKind.flashMShakeScale:
                case AnimationKind.flashMFadeScale:
                    // The enum value itself is cast to `AnimationDirection`, so the number behind
                    // each flash member is what selects the effect; the empty string and false are
                    // passed unchanged for every flash kind.
                    ShapeAnimator.GetInstance().ApplyFlashEffect(
                        PowerPointHelpers.GetSelectedShapeRange(), (global::SlideAnimation.SlideAnimator.AnimationDirection)CurrentAnimation, false, "");
                    break;
                case AnimationKind.flashSplitWord:
                    // The two booleans of `CharFlicker` are word-versus-character (true = word)
                    // and the in-screen variant (true for the `InScren` kinds).
                    ShapeAnimator.GetInstance().CharFlicker(PowerPointHelpers.GetSelectedShapeRange(), true, false);
                    break;
                case AnimationKind.flashSplitChar:
                    ShapeAnimator.GetInstance().CharFlicker(PowerPointHelpers.GetSelectedShapeRange(), false, false);
                    break;
                case AnimationKind.flashSplitWordInScren:
                    ShapeAnimator.GetInstance().CharFlicker(PowerPointHelpers.GetSelectedShapeRange(), true, true);
                    break;
                case AnimationKind.flashSplitCharInScren:
                    ShapeAnimator.GetInstance().CharFlicker(PowerPointHelpers.GetSelectedShapeRange(), false, true);
                    break;
                case AnimationKind.flashBlackWhiteScren:
                    // `CharBlink` takes a mode number: this kind uses 4, `flashKeyWord` 3,
                    // `flashShapeBig` 1 and `flashShapeSmall` 2.
                    ShapeAnimator.GetInstance().CharBlink(PowerPointHelpers.GetSelectedShapeRange(), 4);
                    break;
                case AnimationKind.flashKeyWord:
                    // `flashKeyWord` requires a selected text range, yet the call below passes the
                    // whole shape range with mode 3.
                    var textRange = PowerPointHelpers.GetSelectedTextRange();
                    if (textRange == null)
                    {
                        ShowNotice(StringTable.GetString2(71520));
                        return;
                    }

                    ShapeAnimator.GetInstance().CharBlink(PowerPointHelpers.GetSelectedShapeRange(), 3);
                    break;
                case AnimationKind.flashShapeBig:
                    ShapeAnimator.GetInstance().CharBlink(PowerPointHelpers.GetSelectedShapeRange(), 1);
                    break;
                case AnimationKind.flashShapeSmall:
                    ShapeAnimator.GetInstance().CharBlink(PowerPointHelpers.GetSelectedShapeRange(), 2);
                    break;
                case AnimationKind.shapePhoto:
                case AnimationKind.shapeStepPhoto:
                    // The first click only captures a starting frame for each selected shape,
                    // shows a notice and returns. Later clicks add frames and, unless Ctrl is
                    // held, build the effects.
                    if (!framesCaptured)
                    {
                        try
                        {
                            // Any builders left from an earlier series are dropped before
                            // capturing starts.
                            frameBuilders.Clear();
                            foreach (Shape shape in PowerPointHelpers.GetSelectedShapeRange())
                            {
                                // After the `Clear` above, a shape already in the dictionary can
                                // only occur if the same shape is met twice in this loop; such a
                                // shape gets an extra frame instead of a new builder.
                                if (!frameBuilders.ContainsKey(shape))
                                {
                                    frameBuilders.Add(shape, new FrameAnimationBuilder(shape, true));
                                }
                                else
                                {
                                    var pair2 = frameBuilders[shape];
                                    pair2.TryAddFrame(0.5f);
                                }
                            }
                        }
                        catch
                        {
                        }

                        // The flag is set even if the capture loop threw part way, because the
                        // empty catch swallows the error.
                        framesCaptured = true;
                        ShowNotice(StringTable.GetString2(252656));
                        return;
                    }

                    // On each later click, every selected shape either starts a new builder or
                    // adds a frame to its existing one, using the 0.5 value also used in the
                    // capture loop.
                    var shapes = PowerPointHelpers.GetSelectedShapeRange();
                    foreach (Shape shape in shapes)
                    {
                        if (!frameBuilders.ContainsKey(shape))
                        {
                            frameBuilders.Add(shape, new FrameAnimationBuilder(shape, true));
                        }
                        else
                        {
                            var pair2 = frameBuilders[shape];
                            pair2.TryAddFrame(0.5f);
                        }
                    }

                    var tempEffects = new List<Effect>();
                    // Holding Ctrl keeps the frames and the flag untouched, so more clicks can add
                    // further frames before the effects are built.
                    if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
                    {
                        var pair = true;
                        // Named `shape`, but each item is a key/value pair whose `Value` is the
                        // `FrameAnimationBuilder`.
                        foreach (var shape in frameBuilders)
                        {
                            // Each builder detaches its first frame before building, in both photo
                            // modes.
                            shape.Value.DetachFirstFrame();
                            if (CurrentAnimation == AnimationKind.shapeStepPhoto)
                            {
                                var effectList = shape.Value.BuildEffects(false);
                                if (effectList != null && effectList.Count != 0)
                                {
                                    tempEffects.AddRange(effectList.ToArray());
                                }
                            }
                            else
                            {
                                // In plain photo mode each builder yields at most one effect. The
                                // first non-null effect fires on shape click and every later one
                                // runs with the previous effect.
                                var timeEffect = shape.Value.BuildEffect(false);

                                // A null effect is skipped before the flag is read, so the click
                                // trigger goes to the next builder that does produce an effect.
                                if (timeEffect == null) continue;

                                if (pair)
                                {
                                    pair = false;
                                    timeEffect.Timing.TriggerType =
                                        MsoAnimTriggerType.msoAnimTriggerOnShapeClick;
                                }
                                else
                                {
                                    timeEffect.Timing.TriggerType =
                                        MsoAnimTriggerType.msoAnimTriggerWithPrevious;
                                }
                            }
                        }

                        // Step mode collects many effects from all builders and reorganises them
                        // into timelines here; nothing happens when no builder produced any
                        // effect.
                        if (CurrentAnimation == AnimationKind.shapeStepPhoto && tempEffects.Count > 0)
                        {
                            // Sorting by `Index`, the effect's position in the slide sequence,
                            // lets runs of neighbouring effects be detected below.
                            tempEffects = tempEffects.OrderBy(a => a.Index).ToList();
                            // -1 marks that no timeline has been started yet.
                            var lastpage = -1;
                            var singleEffects = new List<EffectTimeline>();
                            EffectTimeline cur = null;
                            foreach (var effect in tempEffects)
                            {
                                // The first effect always opens a timeline.
                                if (lastpage == -1)
                                {
                                    cur = new EffectTimeline(effect);
                                    lastpage = effect.Index;
                                    continue;
                                }

                                // An effect joins the open timeline only when it directly follows
                                // the last one and starts with the previous effect. Example:
                                // indices 4, 5 and 6 with 5 and 6 set to with-previous form one
                                // timeline, and a following index 8 starts a new one.
                                if (lastpage == effect.Index - 1 &&
                                    effect.Timing.TriggerType == MsoAnimTriggerType.msoAnimTriggerWithPrevious &&
                                    cur != null)
                                {
                                    cur.AddEffect(effect);
                                    lastpage = effect.Index;
                                }
                                else
                                {
                                    // The finished timeline is stored as a new `EffectTimeline`
                                    // built from the open timeline's `EffectGroups`, and the
                                    // current effect opens the next timeline.
                                    singleEffects.Add(new EffectTimeline(cur.EffectGroups));
                                    cur = new EffectTimeline(effect);
                                    lastpage = effect.Index;
                                }
                            }

                            // The last open timeline is never closed inside the loop, so it is
                            // added here.
                            singleEffects.Add(cur);
                            foreach (var singleEffect in singleEffects)
                            {
                                // Each timeline is regrouped by start time with the flag true.
                                singleEffect.RegroupByStartTime(true);
                            }

                            // After regrouping, the earliest effect by the sorted order is set to
                            // start on page click.
                            tempEffects[0].Timing.TriggerType =
                                MsoAnimTriggerType.msoAnimTriggerOnPageClick;
                        }

                        // Resetting here means the next click starts a fresh capture series.
                        framesCaptured = false;
                        frameBuilders.Clear();
                    }

                    break;
                case AnimationKind.shapeParticle:
                    ShapeAnimator.GetInstance().AnimateOutlineDotsRange(PowerPointHelpers.GetSelectedShapeRange());
                    break;
                case AnimationKind.shapePageShow:
                    // The first click records what to animate from and on which slide. A later
                    // click, made once targets and a source slide exist, builds the animation on
                    // the slide then selected.
                    if (pendingTargets.Count == 0 || sourceSlide == null)
                    {
                        // With selected text, the single target is that text range together with
                        // the shape that holds its `TextFrame`.
                        if (PowerPointHelpers.HasSelectedText())
                        {
                            var selectedText = PowerPointHelpers.GetSelectedTextRange();
                            var parent = (selectedText.Parent as TextFrame).Parent as Shape;
                            pendingTargets.Clear();
                            pendingTargets.Add(new ShapeTarget(TargetKind.Text, parent, selectedText));
                        }
                        else
                        {
                            // Without selected text, every selected shape is added as a shape
                            // target; this branch does not clear the list first.
                            var shapeRange = PowerPointHelpers.GetSelectedShapeRange();
                            foreach (Shape shape in shapeRange)
                            {
                                pendingTargets.Add(new ShapeTarget(TargetKind.Shap, shape));
                            }
                        }

                        // The first slide of the slide selection becomes the source; a later click
                        // compares against it.
                        sourceSlide = PowerPointHelpers.GetSelectedSlides()[1];
                        ShowNotice(StringTable.GetString2(252734));
                        return;
                    }

                    // The destination is the first selected slide at the time of the second click.
                    var slide = PowerPointHelpers.GetSelectedSlides()[1];
                    // Only the kind of the first pending target decides the branch, and for text
                    // targets only the first target's text is used.
                    if (pendingTargets[0].Kind == TargetKind.Text)
                    {
                        if (PowerPointHelpers.HasSelectedText())
                        {
                            ShapeAnimator.GetInstance().AddTextMorphBetweenSlides(
                                slide, PowerPointHelpers.GetSelectedTextRange(), sourceSlide, pendingTargets[0].TargetText);
                        }
                        else
                        {
                            var shapeList = new List<Shape>();
                            // Text on the source slide is animated against whole shapes when the
                            // second selection holds no selected text.
                            PowerPointHelpers.CollectSelectedShapesOut(out shapeList);
                            ShapeAnimator.GetInstance().AnimateShapesOnSlide(
                                slide, shapeList, sourceSlide, pendingTargets[0].TargetText);
                        }
                    }
                    else
                    {
                        // For shape targets, the shapes selected now and the stored source shapes
                        // are passed as two lists to `AnimateShapesWithCycledTargets`.
                        var oldShapeArray = new List<Shape>();
                        var newShapeArray = new List<Shape>();

                        PowerPointHelpers.CollectSelectedShapesOut(out oldShapeArray);
                        foreach (var pair in pendingTargets)
                        {
                            newShapeArray.Add(pair.TargetShape);
                        }

                        // The current selection goes in as the old list and the stored targets as
                        // the new list, with the destination and source slides.
                        ShapeAnimator.GetInstance().AnimateShapesWithCycledTargets(slide, oldShapeArray, sourceSlide, newShapeArray);
                    }

                    // Targets are cleared after use but `sourceSlide` keeps its value; the next
                    // first click therefore depends only on the empty list.
                    pendingTargets.Clear();
                    break;
                case AnimationKind.shapeBackToOri:
                case AnimationKind.shapeBackToCustom:
                    // One method serves both kinds; the flag is true only for `shapeBackToOri`.
                    ShapeAnimator.GetInstance().GatherShapeRange(
                        PowerPointHelpers.GetSelectedShapeRange(), CurrentAnimation == AnimationKind.shapeBackToOri);
                    break;
            }

            // Every branch that reaches the end of the switch, including kinds with no case, runs
            // this helper command last.
            PowerPointHelpers.RunOfficeCommand();
        }

        /// <summary>
        /// Starts on `fadeWipeAnim` and creates empty collections, so the click handler can use
        /// them without null checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationButton()
        {
            CurrentAnimation = AnimationKind.fadeWipeAnim;
            snapshots = new List<ShapeSnapshot>();
            pendingTargets = new List<ShapeTarget>();
            frameBuilders = new Dictionary<Shape, FrameAnimationBuilder>();
        }

        /// <summary>
        /// Picks which branch `DoDbClick` takes; public so the owner can set it before a click.
        /// </summary>
        public AnimationKind CurrentAnimation;
        /// <summary>
        /// True between the capture click and the build click of the photo kinds.
        /// </summary>
        private bool framesCaptured;

        /// <summary>
        /// Shows a warning box with a single OK button, using fixed captions from the string table
        /// and the given message as body.
        /// </summary>
        private static void ShowNotice(string message)
        {
            MessageDisplay.Show2(message, null, StringTable.GetString2(55902), MessageDisplay.MessageButtons.OkOnly, true, true,
                StringTable.GetString2(55914), StringTable.GetString2(55922), -1, false, StringTable.GetString2(55914), false,
                MessageDisplay.MessageIcon.Warning, "", false);
        }

        /// <summary>
        /// One frame builder per shape, kept across clicks while photo frames are collected.
        /// </summary>
        private Dictionary<Shape, FrameAnimationBuilder> frameBuilders;

        /// <summary>
        /// Records the rotation, size, centre and, when visible, fill colour of a shape, so that
        /// later changes can be turned into a custom effect that animates between the recorded
        /// state and the current one.
        /// </summary>
        private class ShapeSnapshot
        {
            private Shape shape;
            private float rotation;
            private SizeF size = new SizeF(0, 0);
            private PointF center = PointF.Empty;
            /// <summary>
            /// -1 means no fill colour was recorded, which turns off the colour behaviour in
            /// `BuildEffect`.
            /// </summary>
            private int fillColor = -1;

            /// <summary>
            /// Captures the shape's state at construction. The fill colour is read only when
            /// `HasVisibleLineOrFill` reports a visible line or fill.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ShapeSnapshot(Shape s)
            {
                shape = s;
                rotation = s.Rotation;
                size = new SizeF(s.Width, s.Height);
                center = GeometryHelper.GetShapeCenter(s);
                if (ShapeArranger.GetInstance().HasVisibleLineOrFill(s, false))
                    fillColor = PowerPointHelpers.ResolveColorRgb(s.Fill.ForeColor);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Refresh()
            {
                // Re-reads the state from the live shape. If reading fails, the empty catch keeps
                // whatever values were already stored. Without a visible fill, the old colour
                // stays.
                try
                {
                    var n= shape.Name;
                    rotation = shape.Rotation;
                    size = new SizeF(shape.Width, shape.Height);
                    center = GeometryHelper.GetShapeCenter(shape);
                    // The colour is updated only under the same visibility test as in the
                    // constructor.
                    if (ShapeArranger.GetInstance()
                        .HasVisibleLineOrFill(shape, false))
                        fillColor = PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                }
                catch
                {
                }
            }

            /// <summary>
            /// Adds a custom effect to the main sequence of the shape's slide and then adds one
            /// behaviour for each property that differs from the snapshot. Each behaviour lasts 0.5
            /// s. `reverse` swaps the direction from snapshot toward current state. If nothing
            /// differs, the effect is deleted and null is returned. A throw after `AddEffect`
            /// returns the partly built effect, because the empty catch keeps `rst`.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Effect BuildEffect(bool reverse)
            {
                Effect rst = null;
                try
                {
                    var nm= shape.Name;
                    var parentSlide = PowerPointHelpers.GetOwningSlide(shape);
                    // The effect is created before any comparison, so it exists even if no
                    // behaviour is added to it later.
                    rst = parentSlide.TimeLine.MainSequence.AddEffect(
                        shape, MsoAnimEffect.msoAnimEffectCustom);
                    AnimationBehavior ab = null;
                    var sPoint = GeometryHelper.GetShapeCenter(shape);
                    var slideSize = PowerPointHelpers.GetSlideSize();
                    // The current centre is compared to the stored centre with a tolerance of
                    // 0.00001. The motion offset is the difference as a fraction of slide size:
                    // stored X 100, current X 340 and slide width 960 give (100 - 340) / 960 =
                    // -0.25.
                    if (!GeometryHelper.FloatApproxEqual(shape.Left + shape.Width / 2, center.X, 0.00001f) ||
                        !GeometryHelper.FloatApproxEqual(shape.Top + shape.Height / 2, center.Y, 0.00001f))
                    {
                        ab = rst.Behaviors.Add(MsoAnimType.msoAnimTypeMotion);
                        ab.Timing.Duration = 0.5f;
                        if (!reverse)
                        {
                            // The path text comes from a string-table format that takes the two
                            // fractional offsets; reverse uses a second format.
                            ab.MotionEffect.Path = string.Format(
                                StringTable.GetString2(56094),
                                (center.X - sPoint.X) / slideSize.Width,
                                (center.Y - sPoint.Y) / slideSize.Height);
                        }
                        else
                        {
                            ab.MotionEffect.Path = string.Format(
                                StringTable.GetString2(56132),
                                (center.X - sPoint.X) / slideSize.Width,
                                (center.Y - sPoint.Y) / slideSize.Height);
                        }
                    }

                    // Scale is added only when width or height differs from the snapshot.
                    if (!GeometryHelper.FloatApproxEqual(shape.Width, size.Width, 0.00001f) ||
                        !GeometryHelper.FloatApproxEqual(shape.Height, size.Height, 0.00001f))
                    {
                        ab = rst.Behaviors.Add(MsoAnimType.msoAnimTypeScale);
                        ab.Timing.Duration = 0.5f;
                        if (!reverse)
                        {
                            // Forward scaling starts at current size as a percentage of recorded
                            // size and ends at 100: current width 200 against recorded 100 gives
                            // FromX 200, ToX 100.
                            ab.ScaleEffect.FromX = shape.Width / size.Width * 100;
                            ab.ScaleEffect.FromY = shape.Height / size.Height * 100;
                            ab.ScaleEffect.ToX = 100;
                            ab.ScaleEffect.ToY = 100;
                        }
                        else
                        {
                            ab.ScaleEffect.ToX = shape.Width / size.Width * 100;
                            ab.ScaleEffect.ToY = shape.Height / size.Height * 100;
                            ab.ScaleEffect.FromX = 100;
                            ab.ScaleEffect.FromY = 100;
                        }
                    }

                    // Rotation is added only when the angle differs from the snapshot.
                    if (!GeometryHelper.FloatApproxEqual(shape.Rotation, rotation, 0.00001f))
                    {
                        ab = rst.Behaviors.Add(MsoAnimType.msoAnimTypeRotation);
                        ab.Timing.Duration = 0.5f;
                        // Forward rotation goes from the negated current angle to the recorded
                        // angle; reverse goes from the recorded angle to the negated current
                        // angle.
                        if (reverse)
                        {
                            ab.RotationEffect.From = rotation;
                            ab.RotationEffect.To = shape.Rotation * -1;
                        }
                        else
                        {
                            ab.RotationEffect.From = shape.Rotation * -1;
                            ab.RotationEffect.To = rotation;
                        }
                    }

                    // Colour needs a recorded fill (not -1), a fill still visible now, and a
                    // different resolved colour.
                    if (fillColor != -1 &&
                        ShapeArranger.GetInstance()
                            .HasVisibleLineOrFill(shape, false) &&
                        fillColor != PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor))
                    {
                        ab = rst.Behaviors.Add(MsoAnimType.msoAnimTypeColor);
                        ab.Timing.Duration = 0.5f;
                        if (!reverse)
                        {
                            ab.ColorEffect.From.RGB = fillColor;
                            ab.ColorEffect.To.RGB =
                                PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                        }
                        else
                        {
                            ab.ColorEffect.From.RGB =
                                PowerPointHelpers.ResolveColorRgb(shape.Fill.ForeColor);
                            ab.ColorEffect.To.RGB = fillColor;
                        }
                    }

                    // `ab` remains null only when none of the four tests added a behaviour; such
                    // an empty effect is removed.
                    if (ab == null)
                    {
                        rst?.Delete();
                        rst = null;
                    }
                    else
                    {
                        // Two near-instant set behaviours, each delayed by 0.5 s so they run after
                        // the 0.5 s animations, fix the X and Y position as fractions of slide
                        // size: the current centre forward, the recorded centre in reverse.
                        ab = rst.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
                        ab.Timing.Duration = 0.001f;
                        ab.Timing.TriggerDelayTime = 0.5f;
                        ab.SetEffect.Property = MsoAnimProperty.msoAnimX;
                        if (!reverse)
                            ab.SetEffect.To = sPoint.X / slideSize.Width;
                        else
                            ab.SetEffect.To = center.X / slideSize.Width;

                        ab = rst.Behaviors.Add(MsoAnimType.msoAnimTypeSet);
                        ab.Timing.Duration = 0.001f;
                        ab.Timing.TriggerDelayTime = 0.5f;
                        ab.SetEffect.Property = MsoAnimProperty.msoAnimY;
                        if (!reverse)
                            ab.SetEffect.To = sPoint.Y / slideSize.Height;
                        else
                            ab.SetEffect.To = center.Y / slideSize.Height;
                    }
                }
                catch
                {
                }

                return rst;
            }
        }

        /// <summary>
        /// One recorded target of the page-show kind: either a shape or a text range inside its
        /// shape.
        /// </summary>
        private class ShapeTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ShapeTarget(TargetKind kind, Shape shape, TextRange text = null)
            {
                Kind = kind;
                TargetShape = shape;
                TargetText = text;
            }

            /// <summary>
            /// Decides which of the two kinds of target `DoDbClick` handles on the second click.
            /// </summary>
            public TargetKind Kind;

            public Shape TargetShape;

            /// <summary>
            /// Null for shape targets, since the constructor defaults it.
            /// </summary>
            public TextRange TargetText;
        }

        /// <summary>
        /// Values select the branch in `DoDbClick`. The flash members are also cast to
        /// `AnimationDirection`, so inserting or reordering members changes the numbers those cases
        /// pass.
        /// </summary>
        public enum AnimationKind
        {
            autoFlow,
            scaleFromAnim,
            shapeTipShow,

            increaseNum,
            decreaseNum,

            strongShowAnim,
            stepShowAnim,
            StepScaleAnim,

            hotCircle,
            dataWillAnim,

            stepLineShow,
            stepLineShow1,
            showInCenter,
            moveCureLine,

            fadeWipeAnim,
            fadeToShowAnim,

            pictureTurn,
            pictureTurn2,
            pictureTurnH,
            pictureTurnV,
            frameImage,
            pkShowAnim,

            ribble,
            contentScale,

            horseLampH,
            horseLampV,

            fromToScaleCure,
            fromToScaleLine,
            firstInCenter,
            lineFlyIn,
            lineFlyOut,

            onePicToTop,

            shapeMoveFirst,
            speedLine,

            shapePhoto,
            shapeStepPhoto,

            shapeShadow,
            shapeParticle,
            shapeBackToOri,
            shapeBackToCustom,
            shapePageShow
            , flashSimplex 
            , flashSscale
            , flashWipeLeft
            , flashWipeRight 
            , flashMShakeUD
            , flashMShakeLR
            , flashMShakeScale
            , flashMFadeScale
            , flashKeyWord
            , flashSplitWord
            , flashSplitChar
            , flashSplitWordInScren
            , flashSplitCharInScren
            , flashBlackWhiteScren
            , flashShapeBig
            , flashShapeSmall
            , StepScaleAndMove 
        }

        /// <summary>
        /// Snapshot list created in the constructor; no code shown reads or fills it.
        /// </summary>
        private List<ShapeSnapshot> snapshots;

        /// <summary>
        /// Targets recorded by the first page-show click, waiting for the second.
        /// </summary>
        private List<ShapeTarget> pendingTargets;

        /// <summary>
        /// Slide recorded by the first page-show click; it stays set after the second click.
        /// </summary>
        private Slide sourceSlide;
    }
}
