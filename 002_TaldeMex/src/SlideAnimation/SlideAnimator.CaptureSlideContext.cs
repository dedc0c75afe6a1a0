/*
 * Captures the animation-relevant state of the current PowerPoint selection into a SlideContext
 * and decides whether an earlier capture can be reused. ReuseMatchingState collects the selected
 * shapes, or all shapes of a single selected slide, and compares them and their texts with the
 * shape-to-text snapshot the caller keeps between calls. It then either returns the earlier
 * context or rebuilds the snapshot and builds a new context through BuildStateFromShapes.
 * BuildStateFromShapes takes the first shape that BuildSlideData turns into a context, can require
 * the remaining shapes to agree with it, and then overlays settings stored as slide tags through
 * ReadSlideTags. ClassifyShape sorts a single ShapeEntry into the context's category lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.CompilerServices;
namespace SlideAnimation
{
    #region LibraryHelpers

    partial class SlideAnimator
    {
        #region Is Exist

        /// <summary>
        /// Returns animationParameters unchanged when the same shapes are selected and no tracked
        /// text has changed; otherwise it rebuilds OrgiShapes and returns a fresh context. It
        /// returns null when nothing is selected, when several slides are selected, or when any
        /// call throws. This method only ever sets delShapes to true and never resets it, so the
        /// caller has to clear it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SlideContext ReuseMatchingState(SlideContext animationParameters, ref Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string> OrgiShapes, ref bool delShapes)
        {
            try
            {
                // Starts empty so that with neither shapes nor slides selected, the count check
                // below fails and the method returns null.
                List<Microsoft.Office.Interop.PowerPoint.Shape> selectShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                if (PowerPointTools2.PowerPointHelpers.HasSelectedShapes(null))
                {
                    // A shape selection takes precedence over a slide selection.
                    selectShapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapes(PowerPointTools2.PowerPointHelpers.GetSelectedShapeRange());
                }
                else
                {
                    if (PowerPointTools2.PowerPointHelpers.HasSelectedSlides(null))
                    {
                        // Get the selected slides
                        Microsoft.Office.Interop.PowerPoint.SlideRange aSlideRange = PowerPointTools2.PowerPointHelpers.GetSelectedSlides();
                        // Only a single slide is analysed; with several slides the snapshot
                        // becomes null, so the next call cannot match it and rebuilds.
                        if (aSlideRange.Count != 1)
                        {
                            OrgiShapes = null;
                            return null;
                        }
                        selectShapes = ShapeArrangement.ShapeArranger.GetInstance().ListShapesInCollection(aSlideRange[1].Shapes);
                    }
                }
                if (selectShapes.Count > 0)
                {
                    // A null snapshot (first call, or after a multi-slide selection), a null
                    // context or a different shape count skips the comparison and falls through to
                    // the rebuild.
                    if (OrgiShapes != null && animationParameters != null && selectShapes.Count == OrgiShapes.Count)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> compList;
                        // The snapshot's keys are the shapes recorded at the last rebuild,
                        // compared here against the current selection.
                        compList = OrgiShapes.Select(x => x.Key).ToList();

                        if (ShapeArrangement.ShapeArranger.GetInstance().AreSameShapeLists(selectShapes, compList, false))
                        {
                            // Both text checks below run even when the first one already failed;
                            // either one forces a rebuild and raises delShapes.
                            bool executeIt = true;

                            // Lets try to detect text changes
                            if (OrgiShapes.Any(HasChangedText))
                            {
                                executeIt = false;
                                delShapes = true; // We need to refresh
                            }
                            // Let's see if any text of the stored entries changed
                            if (animationParameters.HasAnyVisibleItem() == true && animationParameters.TextEntries.Count > 0)
                            {
                                if (animationParameters.TextEntries.Any(IsTextChanged))
                                {
                                    executeIt = false;
                                    delShapes = true; // We need to refresh
                                }
                            }
                            if (executeIt == true)
                            {
                                // The same one is good to go. No need to save or change anything ...
                                return animationParameters;
                            }
                        }
                    }
                    // Every selected shape gets an entry, with an empty string when it has no
                    // text, so the snapshot's count matches the selection count on the next call.
                    // A shape listed twice would make Add throw, and the catch would then return
                    // null.
                    OrgiShapes = new Dictionary<Microsoft.Office.Interop.PowerPoint.Shape, string>();
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape i in selectShapes)
                    {
                        // HasText is only consulted once the shape is known to have a text frame.
                        if (i.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && i.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            OrgiShapes.Add(i, i.TextFrame2.TextRange.Text);
                        }
                        else
                        {
                            OrgiShapes.Add(i, "");
                        }
                    }
                    // Passing true makes BuildStateFromShapes stop at the first shape that yields
                    // a context, without comparing the others.
                    return BuildStateFromShapes(selectShapes, true);
                }
            }
            catch
            {
                // Any failure yields null, and by this point OrgiShapes may already have been
                // replaced.
                return null;
            }
            // Reached only when the selection yields no shapes.
            return null;
        }
        #endregion

        #region Analyze for Animation All

        /// <summary>
        /// Converts the range to a list and passes false, so every shape that yields a context must
        /// match the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SlideContext CaptureShapeRange(Microsoft.Office.Interop.PowerPoint.ShapeRange barSelShapeRange, bool showMessage = false)
        {
            return BuildStateFromShapes(ShapeArrangement.ShapeArranger.GetInstance().ListShapes(barSelShapeRange), false);
        }

        /// <summary>
        /// Scans the shapes in order for the first one BuildSlideData turns into a context, and
        /// shapes yielding null are ignored. With showMessage false, any later context that is not
        /// IsSameAs the first makes the result null. For example, with A giving null, B a context
        /// and C an equal context, B's context is returned; if C differs, null. An empty list
        /// returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SlideContext BuildStateFromShapes(List<Microsoft.Office.Interop.PowerPoint.Shape> barSelShapeRange, bool showMessage = false)
        {
            SlideContext aAnimations = null;
            Microsoft.Office.Interop.PowerPoint.Shape aShape = null;
            for (int i = 0; i < barSelShapeRange.Count; i++)
            {
                aAnimations = BuildSlideData(barSelShapeRange[i]);
                if (aAnimations != null)
                {
                    aShape = barSelShapeRange[i];
                    if (showMessage == true)
                    {
                        break;
                    }
                    // Make sure all the rest are the same ...
                    for (int j = i + 1; j < barSelShapeRange.Count; j++)
                    {
                        SlideContext aCompAnimations1 = BuildSlideData(barSelShapeRange[j]);
                        if (aCompAnimations1 != null)
                        {
                            if (aAnimations.IsSameAs(aCompAnimations1) == false)
                            {
                                // Not the same one so we just dump it ...
                                return null;
                            }

                        }
                    }
                    // The outer loop always ends after its first hit, whichever branch was taken.
                    break;
                }
            }
            if (aAnimations != null)
            {
                // Find the slide
                Microsoft.Office.Interop.PowerPoint.Slide aSlide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(aShape);
                ReadSlideTags(aSlide, ref aAnimations);

                // When the slide tags supplied no setting values, a shared note becomes one: if
                // every non-empty Notes among the entries is identical, a resource-string key and
                // that note are added as a pair. For example, notes "x", "", "x" add the pair,
                // while "x", "y" add nothing.
                if (aAnimations.SettingValues.Count == 0)
                {
                    string aOldText = "";
                    foreach (ShapeEntry aT in aAnimations.Entries)
                    {
                        if (string.IsNullOrEmpty(aT.Notes) == false)
                        {
                            if (string.IsNullOrEmpty(aOldText) == true)
                            {
                                aOldText = aT.Notes;
                            }
                            else if (aOldText != aT.Notes)
                            {
                                // Differing notes clear the candidate, so no pair is added.
                                aOldText = "";
                                break;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(aOldText) == false)
                    {
                        aAnimations.SettingValues.Add(Resources3.StringTable.GetString2(78068));
                        aAnimations.SettingValues.Add(aOldText);
                    }
                }
            }
            return aAnimations;
        }

        #endregion

        #region Find

        /// <summary>
        /// Each tag is looked up by a name taken from the string table, and an absent or unparsable
        /// tag leaves the matching context field as it was. The context's fields are changed in
        /// place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadSlideTags(Microsoft.Office.Interop.PowerPoint.Slide aValidateSlide, ref SlideContext aAnimations)
        {
            if (PowerPointTools2.PowerPointHelpers.SlideHasTag(aValidateSlide, Resources3.StringTable.GetString2(75550)))
            {
                // Enum.Parse throws when the value is not a ColorKind name; nothing here catches
                // that, so the exception reaches the caller.
                SlideAnimator.ColorChoice.ColorKind ajvTypeAni = (SlideAnimator.ColorChoice.ColorKind)Enum.Parse(typeof(SlideAnimator.ColorChoice.ColorKind), PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(75550)));

                // Mixed and random kinds leave ColorSpec untouched; a gradient is parsed from a
                // companion tag, and any other kind reads that same tag as an integer colour.
                if (ajvTypeAni != SlideAnimator.ColorChoice.ColorKind.Color_Mixed && ajvTypeAni != SlideAnimator.ColorChoice.ColorKind.Color_Rand)
                {
                    if (ajvTypeAni == SlideAnimator.ColorChoice.ColorKind.Color_Gradient)
                    {
                        aAnimations.ColorScheme.ColorSpec = SlideAnimator.ColorChoice.ParseGradient(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(75528)));
                    }
                    else
                    {
                        // Convert.ToInt32 throws on a non-numeric value, unlike the TryParse calls
                        // further down.
                        int aPickedColor = System.Convert.ToInt32(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(75528)));
                        aAnimations.ColorScheme.ColorSpec = new SlideAnimator.ColorChoice(ajvTypeAni, aPickedColor);
                    }
                }
            }
            if (PowerPointTools2.PowerPointHelpers.SlideHasTag(aValidateSlide, Resources3.StringTable.GetString2(74254)))
            {
                string aExitColor = PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(74254));

                if (aExitColor != null)
                {
                    // The value holds '|'-separated entries of the form id,colour with an optional
                    // third part of text. For example, "3,255|7,0,Title" adds indexes 3→255 and
                    // 7→0 and text 7→"Title". Entries with fewer than two parts, or with
                    // non-integer parts, are skipped.
                    string[] aSliptValues = aExitColor.Split(new char[] { '|' });
                    if (aSliptValues.Length > 0)
                    {
                        foreach (string a in aSliptValues)
                        {
                            int aShapeId = -1;
                            int aColorValue = -1;
                            string[] aShapeAndValue = a.Split(new char[] { ',' });
                            if (aShapeAndValue.Length >= 2)
                            {
                                if (int.TryParse(aShapeAndValue[0], out aShapeId) && int.TryParse(aShapeAndValue[1], out aColorValue))
                                {
                                    // Gather the value
                                    aAnimations.ColorScheme.Indexes.Add(aShapeId, aColorValue);

                                    {
                                        if (aShapeAndValue.Length >= 3)
                                        {
                                            aAnimations.ColorScheme.Texts.Add(aShapeId, aShapeAndValue[2]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            {
                bool showReverse = false;
                // ReverseOrder changes only when the tag value parses as a boolean.
                if (PowerPointTools2.PowerPointHelpers.SlideHasTag(aValidateSlide, Resources3.StringTable.GetString2(70534)) && bool.TryParse(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(70534)), out showReverse) == true) aAnimations.ReverseOrder = showReverse;
            }
            {
                int w = 0;
                {
                    int h = 0;
                    {
                        float iw = 0; float ih = 0;
                        // Offsets are accepted only as positive integers, while the two scales
                        // below take any float that parses, including zero or negative values.
                        if (PowerPointTools2.PowerPointHelpers.SlideHasTag(aValidateSlide, Resources3.StringTable.GetString2(77462)) && int.TryParse(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(77462)), out w) == true && w > 0) aAnimations.PrimaryOffset = w;
                        if (PowerPointTools2.PowerPointHelpers.SlideHasTag(aValidateSlide, Resources3.StringTable.GetString2(77474)) && int.TryParse(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(77474)), out h) == true && h > 0) aAnimations.SecondaryOffset = h;
                        if (PowerPointTools2.PowerPointHelpers.SlideHasTag(aValidateSlide, Resources3.StringTable.GetString2(77492)) && float.TryParse(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(77492)), out iw)) aAnimations.PrimaryScale = iw;
                        if (PowerPointTools2.PowerPointHelpers.SlideHasTag(aValidateSlide, Resources3.StringTable.GetString2(77512)) && float.TryParse(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(77512)), out ih)) aAnimations.SecondaryScale = ih;
                        if (PowerPointTools2.PowerPointHelpers.SlideHasTag(aValidateSlide, Resources3.StringTable.GetString2(77538)))
                        {
                            // The setting list is replaced wholesale by the comma-separated parts.
                            // An empty tag value gives a list holding one empty string, which is
                            // still non-empty and so skips the notes fallback in
                            // BuildStateFromShapes.
                            aAnimations.SettingValues = new List<string>(PowerPointTools2.PowerPointHelpers.GetSlideTagValue(aValidateSlide, Resources3.StringTable.GetString2(77538)).Split(new char[] { ',' }).ToArray());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the entry to every category list whose test it passes, so one entry can appear in
        /// several lists, and each match sets HasItems. A null entry is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClassifyShape(ShapeEntry aChildParm, ref SlideContext aAnimations)
        {
            if (aChildParm == null) return;
            #region

            if (aChildParm.IsPictureShape())
            {
                aAnimations.HasItems = true;
                aAnimations.PictureEntries.Add(aChildParm);
            }

            if (aChildParm.IsTargetMatch())
            {
                aAnimations.HasItems = true;
                aAnimations.TargetEntries.Add(aChildParm);
            }

            if (aChildParm.IsFlagged())
            {
                aAnimations.HasItems = true;
                aAnimations.FlaggedEntries.Add(aChildParm);
            }

            if (aChildParm.IsLocked())
            {
                aAnimations.HasItems = true;
                aAnimations.LockedEntries.Add(aChildParm);
            }

            if (aChildParm.HasTag())
            {
                aAnimations.HasItems = true;
                // Tagged entries are de-duplicated by shape name, so a second shape with the same
                // name is not added.
                if (aAnimations.TaggedEntries.FindIndex(x => x.PowerPointShape.Name == aChildParm.PowerPointShape.Name) == -1) aAnimations.TaggedEntries.Add(aChildParm);
            }

            if (aChildParm.IsSelectableShape())
            {
                aAnimations.HasItems = true;
                aAnimations.SelectableEntries.Add(aChildParm);
            }

            if (aChildParm.HasEditableText())
            {
                aAnimations.HasItems = true;
                // Records the shape's text as it is now; ReuseMatchingState later checks these
                // entries with IsTextChanged.
                aAnimations.TextEntries.Add(aChildParm, aChildParm.PowerPointShape.TextFrame.TextRange.Text);
            }

            if (aChildParm.AnimationType != 0)
            {
                aAnimations.HasItems = true;
                aAnimations.AnimatedEntries.Add(aChildParm);
            }

            // A chart payload is always added to the scene entries, a grouped payload only when
            // IsValid, and a grid position only if the list holds none yet. Other payloads are not
            // added, although HasItems is still set.
            if (aChildParm.IsNumberedScene())
            {
                aAnimations.HasItems = true;
                if (aChildParm.Payload is SlideAnimator.ChartShape)
                {
                    SlideAnimator.ChartShape aAni = (SlideAnimator.ChartShape)aChildParm.Payload;
                    aAnimations.SceneEntries.Add(aChildParm);
                    return;
                }
                else if (aChildParm.Payload is SlideAnimator.GroupedShape)
                {
                    SlideAnimator.GroupedShape aAni = (SlideAnimator.GroupedShape)aChildParm.Payload;
                    if (aAni.IsValid == true)
                    {
                        aAnimations.SceneEntries.Add(aChildParm);
                        return;
                    }
                }
                else if (aChildParm.Payload is SlideAnimator.GridPosition)
                {
                    // make sure it has not been added yet ...
                    foreach (ShapeEntry aCMag in aAnimations.SceneEntries)
                    {
                        if (aCMag.Payload is SlideAnimator.GridPosition)
                        {
                            return;
                        }
                    }
                    SlideAnimator.GridPosition aAni = (SlideAnimator.GridPosition)aChildParm.Payload;
                    aAnimations.SceneEntries.Add(aChildParm);
                }
            }

            #endregion
        }

        #endregion

    }

    #endregion
}
