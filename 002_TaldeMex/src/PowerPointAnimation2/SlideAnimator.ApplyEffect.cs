/*
 * Applies slide animation effects to PowerPoint shapes, either a named effect or one picked at
 * random. ApplyEffect switches on the direction value and hands the shape range to a flash-effect
 * animator or to text-splitting, text-effect, random or range animation helpers. It then usually
 * clears the clipboard and returns S_OK. ApplyRandomEffect builds a pool of Dimensions entries for
 * one shape: Width 0 means Height holds an AnimationDirection value, and Width 1 means Height, as
 * a string, is a key into an XML node dictionary. It draws one entry and either sends it back
 * through ApplyEffect on a one-shape range or has the XML reader build the effect from the node.
 */
namespace PowerPointAnimation2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Office.Interop.PowerPoint;

    internal partial class SlideAnimator
    {
        /// <summary>
        /// Applies the effect named by a to the shapes in b. Only the large flash group receives c
        /// and d; every other branch ignores them. A direction that matches no case does nothing in
        /// the switch but still goes through the clipboard step and returns S_OK. The only early
        /// S_FAILED return is the keyword case when no text is selected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ApplyEffect(SlideAnimation.SlideAnimator.AnimationDirection a, Microsoft.Office.Interop.PowerPoint.ShapeRange b, bool c = false, string d = "") {
            // Direction values are grouped by handler, so adding a new direction means putting it
            // under the right case label; otherwise it silently falls through the whole switch.
            switch (a) {
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashSimplex:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScale:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLite:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteHide:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteBig:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteBigHide:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleMove2:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleMove3:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashWipeLeft:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashWipeRight:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeUD:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLR:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeRand:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLongUD:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLongLR:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeScale:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMFadeScale:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicScale:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicSmall:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScalePage:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleShadow:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleRotateShadow:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashFloatDown:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashFlaotUp:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashBreakShake:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate1:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate2:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate3:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPathRand:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPathHRand:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPathVRand:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMoveOut:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMoveIn:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashMoved:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashCharScaleFade:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicThreeCircle:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicTextFrame:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicApear:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicEffect:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicBlock:
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCut:
                    // Each of these directions is passed unchanged, together with b, c and d, to
                    // the shared ShapeAnimator instance, which decides the concrete animation from
                    // a.
                    SlideAnimation2.ShapeAnimator.GetInstance().ApplyFlashEffect(b, a, c, d);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashSplitWord:
                    // The two flags select word versus character splitting and whether the split
                    // runs in-screen: word/no, char/no, word/yes and char/yes for the four cases
                    // in order.
                    SplitTextAnimation(b, true, false);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashSplitChar:
                    SplitTextAnimation(b, false, false);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashSplitWordInScren:
                    SplitTextAnimation(b, true, true);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashSplitCharInScren:
                    SplitTextAnimation(b, false, true);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashBlackWhiteScren:
                    // The integer passed to ApplyTextEffectToRange picks the text effect variant:
                    // 4 for this black-and-white case, 3 for keyword, 1 for big and 2 for small.
                    ApplyTextEffectToRange(b, 4);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashKeyWord:
                    // The selected text range is used only as a precondition: the effect below
                    // still works on b, but it is refused when the user has no text selected.
                    var txtRange = PowerPointTools2.PowerPointHelpers.GetSelectedTextRange();
                    if (txtRange == null) {
                        Dialogs3.MessageDisplay.Show2(Resources3.StringTable.GetString2(71520), null, Resources3.StringTable.GetString2(55902), Dialogs3.MessageDisplay.MessageButtons.OK, true, true, Resources3.StringTable.GetString2(55914), Resources3.StringTable.GetString2(55922), -1, false, Resources3.StringTable.GetString2(55914), false, Dialogs3.MessageDisplay.MessageIcon.Warning, string.Empty, false);
                        // Returning here skips the clipboard step below, so a refused keyword
                        // request leaves the clipboard as it was.
                        return SyvoMex.HRESULT.S_FAILED;
                    }
                    ApplyTextEffectToRange(b, 3);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashShapeBig:
                    ApplyTextEffectToRange(b, 1);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashShapeSmall:
                    ApplyTextEffectToRange(b, 2);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.FlashRand:
                    // The random case hands the whole range to ApplyRandomEffects; the c and d
                    // arguments are not forwarded.
                    ApplyRandomEffects(b);
                    break;
                case SlideAnimation.SlideAnimator.AnimationDirection.SizeShow:
                case SlideAnimation.SlideAnimator.AnimationDirection.ColorShow:
                case SlideAnimation.SlideAnimator.AnimationDirection.ScaleColorShow:
                    // All three show variants go to AnimateShapeRange with the same fixed value 3,
                    // and the direction a tells them apart.
                    AnimateShapeRange(a, b, 3);
                    break;
            }
            // A fresh Random is seeded from the hash code of a newly created
            // RNGCryptoServiceProvider object, so each call gets its own seed.
            Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            // Next(100) yields 0 to 99, so the test passes for 94 of the 100 values: the clipboard
            // is cleared for 6 through 99 and left alone for 0 through 5.
            if (random.Next(100) > 5) {
                PowerPointClipboard.PowerPointHelper2.ClearClipboard();
            }
            
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Picks one effect at random for shape a and applies it. b forces the picture-only pool
        /// when the fallback runs, c is forwarded to ApplyEffect, d maps string keys to XML effect
        /// definitions, and e is an optional list of preferred Dimensions entries. It returns
        /// S_FAILED only when no entry is available. Exceptions raised while applying the chosen
        /// effect are caught and ignored, and S_OK is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SyvoMex.HRESULT ApplyRandomEffect(Microsoft.Office.Interop.PowerPoint.Shape a, bool b, bool c = false, Dictionary<string, System.Xml.XmlNode> d = null, List<SlideAnimation.SlideAnimator.Dimensions> e = null) {
            // Seeded the same way as in ApplyEffect; every draw in this call, including the 60
            // percent picture preference and the final index, comes from this one instance.
            Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
            // The base pool holds 26 directions that work on any shape; picture effects,
            // FlashMShakeRand and XML-backed entries are added later depending on the shape and on
            // e.
            List<SlideAnimation.SlideAnimator.AnimationDirection> allDirections = new List<SlideAnimation.SlideAnimator.AnimationDirection>();
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashSimplex);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScale);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLite);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteHide);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteBig);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteBigHide);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleMove2);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleMove3);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeUD);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLR);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLongUD);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeLongLR);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeScale);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMFadeScale);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashBlackWhiteScren);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashShapeBig);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashShapeSmall);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScalePage);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleShadow);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleRotateShadow);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashFloatDown);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashFlaotUp);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.SizeShow);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.ColorShow);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.ScaleColorShow);
            allDirections.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashBreakShake);
            // candidates is the same list object as allDirections, not a copy, so the Clear and
            // Add calls below change the base pool itself.
            List<SlideAnimation.SlideAnimator.AnimationDirection> candidates = allDirections;
            List<SlideAnimation.SlideAnimator.Dimensions> choices = new List<SlideAnimation.SlideAnimator.Dimensions>();
            // A shape carrying this tag gets a fixed pool of scale-style effects, and the picture
            // test, e and d are not consulted at all.
            if (PowerPointTools2.PowerPointHelpers.ShapeHasTag(a, Resources3.StringTable.GetString2(71558))) {
                candidates.Clear();
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashSimplex);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScale);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLite);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteHide);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLiteBigHide);
                // FlashScaleLite is added a second time here, so it fills 2 of the 11 slots and is
                // drawn with probability 2/11 instead of 1/11.
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleLite);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeScale);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMFadeScale);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScalePage);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleShadow);
                candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashScaleRotateShadow);
                // Each direction becomes a Width 0 entry whose Height is the enum's integer value,
                // the form the final step decodes with a cast back to AnimationDirection.
                foreach (SlideAnimation.SlideAnimator.AnimationDirection candidate in candidates) {
                    List<SlideAnimation.SlideAnimator.Dimensions> targetList = choices;
                    SlideAnimation.SlideAnimator.Dimensions dimensions = new SlideAnimation.SlideAnimator.Dimensions();
                    dimensions.Width = 0;
                    dimensions.Height = (int)candidate;
                    targetList.Add(dimensions);
                }
            } else {
                // Because && binds tighter than ||, this reads as picture or linked picture, or
                // else a visible fill that is textured or picture-filled.
                if (a.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || a.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || a.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (a.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured || a.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)) {
                    // Adding the picture directions here lets Width 0 entries in e that name them
                    // pass the filter below.
                    candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicScale);
                    candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicSmall);
                    candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate1);
                    candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate2);
                    candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate3);
                }
                // Entries of e are kept only if usable: a Width 0 entry needs its direction in
                // candidates, and a Width 1 entry needs its Height, as a string, to be a key in d.
                // Entries with any other Width are dropped.
                if (e != null && e.Count > 0) {
                    // FlashMShakeRand is a candidate only when e is given, so a Width 0 entry for
                    // it in e is kept while the same entry in the base pool never appears.
                    candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeRand);
                    foreach (SlideAnimation.SlideAnimator.Dimensions entry in e) {
                        AnimationState state = new AnimationState();
                        state.anim = entry;
                        // A Width 0 entry that is not found in candidates falls through to the Width 1
                        // test, which then fails, so it is dropped.
                        if (state.anim.Width == 0) {
                            List<SlideAnimation.SlideAnimator.AnimationDirection> directions = candidates;
                            // FindIndex returns -1 when the predicate built from state matches no
                            // direction in candidates; any other result keeps the entry.
                            Predicate<SlideAnimation.SlideAnimator.AnimationDirection> matches = new Predicate<SlideAnimation.SlideAnimator.AnimationDirection>(state.MatchesType);
                            if (directions.FindIndex(matches) != -1) {
                                choices.Add(state.anim);
                                continue;
                            }
                        }
                        if (state.anim.Width == 1 && d != null && d.ContainsKey(state.anim.Height.ToString())) {
                            choices.Add(state.anim);
                        }
                    }
                }
                // The fallback runs when e was null, empty, or had every entry filtered out, so a
                // non-empty choices list from e always wins over the generic pool.
                if (choices.Count <= 0) {
                    if (a.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || a.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || a.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (a.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured || a.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)) {
                        // Next(100) < 60 holds for 0 to 59, so picture effects are preferred in 60
                        // of 100 draws.
                        bool preferPictureEffects = random.Next(100) < 60;
                        if (preferPictureEffects || b) {
                            // When the list is not cleared (40 percent, with b false), the five
                            // picture effects are appended a second time to the base pool that
                            // already holds them from above. That gives them double weight among
                            // roughly 36 entries.
                            candidates.Clear();
                        }
                        candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicScale);
                        candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicSmall);
                        candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate1);
                        candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate2);
                        candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashPicCircleRotate3);
                        // The fade-scale and shake-scale entries are appended only when preferPictureEffects is
                        // true and b is false, so with b set the list holds exactly the five
                        // picture effects.
                        if (preferPictureEffects && !b) {
                            candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMFadeScale);
                            candidates.Add(SlideAnimation.SlideAnimator.AnimationDirection.FlashMShakeScale);
                        }
                        foreach (SlideAnimation.SlideAnimator.AnimationDirection candidate in candidates) {
                            // Same Width 0 encoding as the tagged branch, so the final step treats
                            // all these entries as directions.
                            choices.Add(new SlideAnimation.SlideAnimator.Dimensions { Width = 0, Height = (int)candidate });
                        }
                    } else if (e != null && e.Count > 0) {
                        // When every entry of e was filtered out, e itself becomes the pool
                        // unfiltered, so the drawn entry can be a Width 1 entry whose key is
                        // missing from d, or has another Width entirely.
                        choices = e;
                    } else {
                        // A non-picture shape with no e falls back to the 26 base directions, each
                        // as a Width 0 entry.
                        foreach (SlideAnimation.SlideAnimator.AnimationDirection candidate in candidates) {
                            List<SlideAnimation.SlideAnimator.Dimensions> targetList2 = choices;
                            SlideAnimation.SlideAnimator.Dimensions dimensions2 = new SlideAnimation.SlideAnimator.Dimensions();
                            dimensions2.Width = 0;
                            dimensions2.Height = (int)candidate;
                            targetList2.Add(dimensions2);
                        }
                    }
                }
            }
            // choices is not expected to be empty here; if it is, the call fails without applying
            // anything.
            if (choices.Count == 0) {
                // Returns before any effect is applied or the clipboard is touched.
                return SyvoMex.HRESULT.S_FAILED;
            }
            int index = random.Next(choices.Count);
            // index is already below choices.Count, so the modulo never changes it; choices is
            // non-empty here because of the check above.
            SlideAnimation.SlideAnimator.Dimensions chosen = choices[index % choices.Count];
            // Any exception from here on, including a lookup on a null d for a non-zero Width, is
            // caught and ignored, and the method still reports S_OK.
            try {
                if (chosen.Width == 0) {
                    int directionValue = chosen.Height;
                    List<Microsoft.Office.Interop.PowerPoint.Shape> singleShape = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    singleShape.Add(a);
                    // Going through ApplyEffect on a one-element range reuses its dispatch,
                    // including its chance of clearing the clipboard.
                    ApplyEffect((SlideAnimation.SlideAnimator.AnimationDirection)directionValue, PowerPointTools2.PowerPointHelpers.ToShapeRange(singleShape), c, "");
                } else if (d.ContainsKey(chosen.Height.ToString()) && d[chosen.Height.ToString()].NodeType == System.Xml.XmlNodeType.Element) {
                    Microsoft.Office.Interop.PowerPoint.Effect effect = null;
                    // ReadEffect builds the effect on shape a from the XML element; the Effect
                    // returned through the ref parameter is not used afterwards.
                    AnimationImport.AnimationXmlReader.GetInstance().ReadEffect((System.Xml.XmlElement)d[chosen.Height.ToString()], a, ref effect);
                }
            } catch {
            }
            
            // S_OK is returned whether an effect was applied, skipped for a non-element node, or
            // abandoned after an exception.
            return SyvoMex.HRESULT.S_OK;
        }
    }
}
