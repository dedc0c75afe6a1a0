/*
 * Builds string fingerprints of PowerPoint animation effects and edits the shapes behind a slide's
 * scene entries. SerializeEffectList hashes the joined output of SerializeEffect, which appends
 * the effect type, an optional exit flag, and the timing, behavior, parameter and information
 * strings made by the helpers below. SetItemText, CopyShapeIntoScene, DistributeShapes and
 * DuplicateSceneItem change ShapeEntry objects held in a SlideContext. They keep
 * context.ShapeIdList, a list of shape ids split on '|', in step with the slide by rewriting one
 * tag on every linked shape. DistributeShapes works through DuplicateSceneItem and
 * CopyShapeIntoScene, and DuplicateSceneItem calls itself per group member with includeGroup false
 * so the recursion stops after one level.
 */
namespace SlideAnimation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal partial class SlideAnimator
    {
        /// <summary>
        /// Joins the per-effect strings in list order and hashes the result, so the same effects in
        /// another order give another hash. With 100 or more effects nothing is serialized: the
        /// current time's text is hashed instead, so such lists give a result tied to the moment of
        /// the call rather than to their effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerializeEffectList(List<Microsoft.Office.Interop.PowerPoint.Effect> effects)
        {
            string serialized = "";
            // The boundary is strict: 99 effects are serialized one by one, 100 switch to the time
            // string.
            if (effects.Count < 100)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in effects)
                {
                    serialized = serialized + this.SerializeEffect(effect);
                }
            }
            else
            {
                serialized = DateTime.Now.ToString();
            }
            return Hashing.FileHashHelper.ComputeHash(serialized);
        }

        /// <summary>
        /// Any exception from any part replaces the whole piece with one fixed resource string, so
        /// every effect that fails to read adds the same text and earlier parts of its string are
        /// dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerializeEffect(Microsoft.Office.Interop.PowerPoint.Effect effect)
        {
            string serialized = "";
            try
            {
                serialized = effect.EffectType.ToString();
                // The exit flag is appended only when the helper accepts the effect; other effects
                // produce a string without it.
                if (AnimationTools2.AnimationHelper.IsSupportedEffect(effect))
                {
                    serialized = serialized + effect.Exit.ToString();
                }
                // The parts are appended in a fixed order, type first and information last, so
                // equal effects always yield equal strings.
                serialized = serialized + this.SerializeTiming(effect.Timing);
                serialized = serialized + this.SerializeBehaviors(effect.Behaviors);
                serialized = serialized + this.SerializeEffectParameters(effect.EffectParameters);
                serialized = serialized + this.SerializeEffectInformation(effect.EffectInformation);
            }
            catch
            {
                return Resources3.StringTable.GetString2(0x10e4e);
            }
            return serialized;
        }

        /// <summary>
        /// Formats the seven numeric timing values with the same resource format string, then
        /// appends the five boolean flags and the trigger type with plain ToString and no separator
        /// of its own. Nothing here catches, so a failing property read goes up to SerializeEffect,
        /// which then returns its fixed fallback text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerializeTiming(Microsoft.Office.Interop.PowerPoint.Timing timing)
        {
            string serialized = "";
            serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), timing.TriggerDelayTime);
            serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), timing.Duration);
            serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), timing.RepeatCount);
            serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), timing.RepeatDuration);
            serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), timing.Speed);
            serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), timing.Accelerate);
            serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), timing.Decelerate);
            serialized = serialized + timing.AutoReverse.ToString();
            serialized = serialized + timing.BounceEnd.ToString();
            serialized = serialized + timing.RewindAtEnd.ToString();
            serialized = serialized + timing.SmoothStart.ToString();
            serialized = serialized + timing.Restart.ToString();
            return (serialized + timing.TriggerType.ToString());
        }

        /// <summary>
        /// Starts with the behavior count, then per behavior appends its type, a type-specific
        /// detail and its own duration and delay. Property behaviors add the property and, when
        /// non-zero, the point count; set behaviors add the property; filter behaviors add the
        /// filter type; other types add no detail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerializeBehaviors(Microsoft.Office.Interop.PowerPoint.AnimationBehaviors behaviors)
        {
            string serialized = "";
            serialized = serialized + behaviors.Count;
            foreach (Microsoft.Office.Interop.PowerPoint.AnimationBehavior behavior in behaviors)
            {
                // The type is appended outside the try, so an exception here leaves this method
                // and reaches SerializeEffect's catch.
                serialized = serialized + behavior.Type.ToString();
                // A failure inside this try drops only the rest of this behavior's detail; its
                // type is already appended and the loop goes on with the next behavior.
                try
                {
                    Microsoft.Office.Interop.PowerPoint.MsoAnimType type = behavior.Type;
                    if (type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeProperty)
                    {
                        serialized = serialized + behavior.PropertyEffect.Property.ToString();
                        // A zero point count adds nothing, so a property behavior with no points
                        // differs from one with points only by the missing number.
                        if (behavior.PropertyEffect.Points.Count > 0)
                        {
                            serialized = serialized + behavior.PropertyEffect.Points.Count;
                        }
                    }
                    else
                    {
                        type = behavior.Type;
                        if (type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeSet)
                        {
                            serialized = serialized + behavior.SetEffect.Property.ToString();
                        }
                        else
                        {
                            type = behavior.Type;
                            if (type == Microsoft.Office.Interop.PowerPoint.MsoAnimType.msoAnimTypeFilter)
                            {
                                serialized = serialized + behavior.FilterEffect.Type.ToString();
                            }
                        }
                    }
                    // Duration comes before delay here, the reverse of the order used in
                    // SerializeTiming.
                    serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), behavior.Timing.Duration);
                    serialized = serialized + string.Format(Resources3.StringTable.GetString2(0x1316a), behavior.Timing.TriggerDelayTime);
                }
                catch
                {
                }
            }
            return serialized;
        }

        /// <summary>
        /// Each parameter is read in its own try, so a value that cannot be read for this effect is
        /// skipped without losing the others. A skipped value leaves no marker in the string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerializeEffectParameters(Microsoft.Office.Interop.PowerPoint.EffectParameters parameters)
        {
            string serialized = "";
            try
            {
                serialized = serialized + parameters.Amount.ToString();
            }
            catch (SystemException)
            {
            }
            try
            {
                serialized = serialized + parameters.Direction;
            }
            catch (SystemException)
            {
            }
            try
            {
                serialized = serialized + parameters.FontName;
            }
            catch (SystemException)
            {
            }
            try
            {
                serialized = serialized + parameters.Relative;
            }
            catch (SystemException)
            {
            }
            try
            {
                serialized = serialized + parameters.Size;
            }
            catch (SystemException)
            {
            }
            return serialized;
        }

        /// <summary>
        /// One try covers all three reads: if a later read throws, the values already appended stay
        /// and the rest are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerializeEffectInformation(Microsoft.Office.Interop.PowerPoint.EffectInformation information)
        {
            string serialized = "";
            try
            {
                serialized = information.AfterEffect.ToString();
                serialized = serialized + information.AnimateBackground.ToString();
                serialized = serialized + information.BuildByLevelEffect.ToString();
            }
            catch (SystemException)
            {
            }
            return serialized;
        }
        /// <summary>
        /// Writes text into the shape behind an entry, choosing the path by the entry's category,
        /// kind and tag. A null or inaccessible entry, or any SystemException along the way, yields
        /// S_FAILED.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT SetItemText(SlideContext context, ShapeEntry entry, string text)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Shape originalShape;
                float width;
                float height;
                Microsoft.Office.Interop.PowerPoint.Shapes shapes;
                Microsoft.Office.Interop.PowerPoint.Shape textBox;
                Dictionary<string, string> tags;
                List<Microsoft.Office.Interop.PowerPoint.Shape> textParts;
                int index;
                if ((entry != null) && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(entry.PowerPointShape))
                {
                    // Smart-text entries return S_OK from every branch below, even when nothing
                    // was changed.
                    if (entry.Category == FillScope.SceneSmartText)
                    {
                        if (entry.PictureKindValue == SceneKind.SceneSmartSiglText)
                        {
                            // When the slide already holds this text, or the shape has no text
                            // frame, nothing is written and control falls to the S_OK return after
                            // the else block.
                            if ((entry.PowerPointShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) && (entry.PowerPointShape.TextFrame2.TextRange.Text != text))
                            {
                                entry.Text = text;
                                entry.PowerPointShape.TextFrame2.TextRange.Text = text;
                                return SyvoMex.HRESULT.S_OK;
                            }
                        }
                        else
                        {
                            ShapeEntry childEntry;
                            // Compares against the cached Text, not the slide. Equal text
                            // skips the whole rebuild.
                            if (entry.Text == text)
                            {
                                return SyvoMex.HRESULT.S_OK;
                            }
                            // Rebuilds the smart text: old child shapes are deleted, a temporary
                            // textbox with the new text takes the original's formatting, it is
                            // split into part shapes, and the parts replace the original and its
                            // children.
                            originalShape = entry.PowerPointShape;
                            // Size is read before the original shape is deleted later in this
                            // block.
                            width = originalShape.Width;
                            height = originalShape.Height;
                            // Child shapes are removed from the slide before the list is cleared,
                            // so no orphan shapes stay behind.
                            foreach (ShapeEntry child in entry.Children)
                            {
                                child.PowerPointShape.Delete();
                            }
                            entry.Children.Clear();
                            shapes = PowerPointTools2.PowerPointHelpers.GetParentShapes(originalShape);
                            textBox = null;
                            if (originalShape.TextFrame2.Orientation == Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal)
                            {
                                // The box length grows with the character count, e.g. a shape 40
                                // wide and the text "hello" give a box 200 wide; the vertical
                                // branch does the same with height.
                                textBox = shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, originalShape.Left, originalShape.Top, width * text.Length, originalShape.TextFrame2.TextRange.BoundHeight);
                            }
                            else
                            {
                                textBox = shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationVertical, originalShape.Left, originalShape.Top, originalShape.TextFrame2.TextRange.BoundWidth, height * text.Length);
                            }
                            textBox.TextFrame2.TextRange.Text = text;
                            // PickUp copies the original's formatting and Apply puts it on the new
                            // box, so the split parts start from the original look.
                            originalShape.PickUp();
                            textBox.Apply();
                            // Tags are read now because the original shape is deleted a few steps
                            // later.
                            tags = PowerPointTools2.PowerPointHelpers.GetShapeTags(originalShape);
                            textParts = ShapeArrangement.ShapeArranger.GetInstance().SplitTextIntoShapes(textBox, 4, false, true);
                            // The box's formatting is picked up and then applied to every part
                            // after the original is gone.
                            textBox.PickUp();
                            originalShape.Delete();
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape part in textParts)
                            {
                                part.Apply();
                            }
                            // The temporary box is deleted only after the parts have taken its
                            // formatting.
                            textBox.Delete();
                            // Every part gets the original's tags; the first part becomes the
                            // entry's own shape and each later part becomes a new child entry of
                            // kind SceneSmartGroupText, e.g. three parts give the entry one shape
                            // and two children.
                            for (index = 0; index < textParts.Count; index++)
                            {
                                foreach (KeyValuePair<string, string> pair in tags)
                                {
                                    PowerPointTools2.PowerPointHelpers.SetShapeTag(textParts[index], pair.Key, pair.Value);
                                }
                                if (index == 0)
                                {
                                    entry.PowerPointShape = textParts[index];
                                }
                                else
                                {
                                    childEntry = new ShapeEntry(textParts[index], FillScope.SceneSmartText, SceneKind.SceneSmartGroupText, null);
                                    entry.Children.Add(childEntry);
                                }
                            }
                            // Updating the cached text makes a repeat call with the same text stop
                            // at the early S_OK check.
                            entry.Text = text;
                        }
                        return SyvoMex.HRESULT.S_OK;
                    }
                    // Entries with no tag are changed directly; here equal text or a missing text
                    // frame returns S_FAILED, unlike the smart-text paths.
                    if (entry.Tag == "")
                    {
                        if ((entry.PowerPointShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) && (entry.PowerPointShape.TextFrame2.TextRange.Text != text))
                        {
                            entry.Text = text;
                            entry.PowerPointShape.TextFrame2.TextRange.Text = text;
                            return SyvoMex.HRESULT.S_OK;
                        }
                        return SyvoMex.HRESULT.S_FAILED;
                    }
                    // CollectLabels fills the dictionary through ref; only its keys are used
                    // below.
                    Dictionary<ShapeEntry, string> labels = new Dictionary<ShapeEntry, string>();
                    context.CollectLabels(ref labels);
                    SyvoMex.HRESULT result = SyvoMex.HRESULT.S_FAILED;
                    if (labels.Count <= 0)
                    {
                        return result;
                    }
                    // Every labeled entry sharing this entry's tag is updated, so one call can
                    // change several shapes; the result is S_OK if at least one shape's text
                    // changed.
                    foreach (KeyValuePair<ShapeEntry, string> label in labels)
                    {
                        ShapeEntry candidate = label.Key;
                        if (((candidate.Tag == entry.Tag) && PowerPointTools2.PowerPointHelpers.IsShapeAccessible(candidate.PowerPointShape)) && ((candidate.PowerPointShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) && (candidate.PowerPointShape.TextFrame2.TextRange.Text != text)))
                        {
                            candidate.Text = text;
                            candidate.PowerPointShape.TextFrame2.TextRange.Text = text;
                            result = SyvoMex.HRESULT.S_OK;
                        }
                    }
                    return result;
                }
            }
            catch (SystemException)
            {
            }
            return SyvoMex.HRESULT.S_FAILED;
        }

        /// <summary>
        /// Adds a new shape to the scene as a copy of an entry's role: sizes and centers it on the
        /// entry's shape, copies animation and tags, adds a cloned entry for it and links its id
        /// into ShapeIdList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT CopyShapeIntoScene(SlideContext context, ShapeEntry entry, Microsoft.Office.Interop.PowerPoint.Shape newShape, bool update = true)
        {
            // A hidden entry is swapped for the first visible entry in context.Entries with the
            // same category and kind; without one the call fails and nothing changes.
            if (entry.IsHidden)
            {
                bool found = false;
                foreach (ShapeEntry candidate in context.Entries)
                {
                    if (((candidate.Category == entry.Category) && (candidate.PictureKindValue == entry.PictureKindValue)) && !candidate.IsHidden)
                    {
                        entry = candidate;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return SyvoMex.HRESULT.S_FAILED;
                }
            }
            if ((!context.AllItemsMatch(entry) || !PowerPointTools2.PowerPointHelpers.IsShapeAccessible(entry.PowerPointShape)) || !PowerPointTools2.PowerPointHelpers.IsShapeAccessible(newShape))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            // The new shape is resized to the rectangle the arranger fits inside the entry's width
            // and height, then centered on the entry's shape.
            RectangleF bounds = ShapeArrangement.ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(entry.PowerPointShape.Width, entry.PowerPointShape.Height), new SizeF(newShape.Width, newShape.Height), false);
            newShape.Width = bounds.Width;
            newShape.Height = bounds.Height;
            ShapeArrangement.ShapeArranger.GetInstance().CenterOnShape(newShape, entry.PowerPointShape);
            if (PowerPointTools2.PowerPointHelpers.HasAnyEffect(entry.PowerPointShape))
            {
                SlideAnimation2.ShapeAnimator.CopyShapeAnimation(entry.PowerPointShape, newShape, true, false);
            }
            // PowerPoint tag collections are 1-based, so the loop runs from 1 up to Count
            // inclusive.
            for (int i = 1; i <= entry.PowerPointShape.Tags.Count; i++)
            {
                PowerPointTools2.PowerPointHelpers.SetShapeTag(newShape, entry.PowerPointShape.Tags.Name(i), entry.PowerPointShape.Tags.Value(i));
            }
            // The clone keeps the entry's other data but points at the new shape; IsApplied is
            // cleared so the context counts as not yet applied.
            ShapeEntry item = (ShapeEntry) entry.Clone();
            item.PowerPointShape = newShape;
            context.Entries.Add(item);
            context.IsApplied = false;
            // The first id is stored alone; later ids are joined with a separator from the
            // resource table.
            if (context.ShapeIdList == "")
            {
                context.ShapeIdList = newShape.Id.ToString();
            }
            else
            {
                context.ShapeIdList = context.ShapeIdList + Resources3.StringTable.GetString2(0xed90) + newShape.Id.ToString();
            }
            Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(newShape);
            // The list is split on '|' and every shape found on the slide gets a tag holding the
            // whole joined list.
            List<string> shapeIds = context.ShapeIdList.Split(new char[] { '|' }).ToList<string>();
            bool searchEnabled = true;
            foreach (string idText in shapeIds)
            {
                Microsoft.Office.Interop.PowerPoint.Shape linkedShape = PowerPointTools2.PowerPointHelpers.FindShapeById(slide, idText, searchEnabled);
                if (linkedShape != null)
                {
                    PowerPointTools2.PowerPointHelpers.SetShapeTag(linkedShape, Resources3.StringTable.GetString2(0x12828), context.ShapeIdList);
                }
                else
                {
                    // Once one id fails to resolve, searchEnabled stays false for every later id
                    // in the list.
                    searchEnabled = false;
                }
            }
            return SyvoMex.HRESULT.S_OK;
        }

        /// <summary>
        /// Pairs a list of new shapes with scene entries and replaces each entry's shape through
        /// DuplicateSceneItem; shapes left over become new entries through CopyShapeIntoScene.
        /// Fails without changes if the context does not accept the entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT DistributeShapes(SlideContext context, ShapeEntry entry, List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, string groupName = "")
        {
            List<ShapeEntry> targetEntries = new List<ShapeEntry>();
            if (context.AllItemsMatch(entry))
            {
                // In fill-all mode the targets are the entry plus every SceneShape entry that is a
                // picture shape or is grouped under groupName, where an empty groupName accepts
                // any group.
                if (context.FillAllShapes)
                {
                    targetEntries.Add(entry);
                    foreach (ShapeEntry candidate in context.Entries)
                    {
                        bool added = false;
                        if (candidate.Category == FillScope.SceneShape)
                        {
                            if ((candidate.PictureKindValue == SceneKind.ScenePicShape) || (candidate.IsGrouped && ((groupName == "") || (candidate.GroupName == groupName))))
                            {
                                // IndexOf keeps the entry and any candidate from being listed
                                // twice, which would also make the dictionary Add below throw.
                                if (targetEntries.IndexOf(candidate) == -1)
                                {
                                    targetEntries.Add(candidate);
                                    added = true;
                                }
                            }
                        }
                        // Children are searched only when their parent was not added itself.
                        if (!added && (candidate.Children.Count > 0))
                        {
                            foreach (ShapeEntry child in candidate.Children)
                            {
                                if (child.Category == FillScope.SceneShape)
                                {
                                    if ((child.PictureKindValue == SceneKind.ScenePicShape) || (child.IsGrouped && ((groupName == "") || (child.GroupName == groupName))))
                                    {
                                        if (targetEntries.IndexOf(child) == -1)
                                        {
                                            targetEntries.Add(child);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    Dictionary<ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape> entryShapes = new Dictionary<ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape>();
                    // Targets beyond the shape count get pasted copies of the shapes taken in
                    // turn, e.g. 5 targets and 2 shapes give targets 2, 3 and 4 copies of shapes
                    // 0, 1 and 0.
                    for (int i = 0; i < targetEntries.Count; i++)
                    {
                        if (i < shapes.Count)
                        {
                            entryShapes.Add(targetEntries[i], shapes[i]);
                            continue;
                        }
                        entryShapes.Add(targetEntries[i], PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shapes[i % shapes.Count], true, true, true));
                    }
                    foreach (KeyValuePair<ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape> pair in entryShapes)
                    {
                        // includeGroup is true here, so DuplicateSceneItem may spread each shape
                        // over the entry's own group.
                        this.DuplicateSceneItem(context, pair.Key, pair.Value, true, true, true);
                    }
                    // Extra shapes, e.g. 4 shapes for 2 targets, make shapes 2 and 3 new entries
                    // copied from the entry.
                    if (targetEntries.Count < shapes.Count)
                    {
                        for (int j = targetEntries.Count; j < shapes.Count; j++)
                        {
                            this.CopyShapeIntoScene(context, entry, shapes[j], true);
                        }
                    }
                }
                else
                {
                    // Otherwise targets are limited to picture or grouped shapes whose group name
                    // equals the entry's own.
                    targetEntries.Add(entry);
                    foreach (ShapeEntry candidate in context.Entries)
                    {
                        bool added = false;
                        if (candidate.Category == FillScope.SceneShape)
                        {
                            if (((candidate.Category == FillScope.SceneShape) && (candidate.PictureKindValue == SceneKind.ScenePicShape)) || candidate.IsGrouped)
                            {
                                if ((candidate.GroupName == entry.GroupName) && (targetEntries.IndexOf(candidate) == -1))
                                {
                                    targetEntries.Add(candidate);
                                    added = true;
                                }
                            }
                        }
                        if (!added && (candidate.Children.Count > 0))
                        {
                            foreach (ShapeEntry child in candidate.Children)
                            {
                                if (((child.Category == FillScope.SceneShape) && (child.PictureKindValue == SceneKind.ScenePicShape)) || child.IsGrouped)
                                {
                                    if ((child.GroupName == entry.GroupName) && (targetEntries.IndexOf(child) == -1))
                                    {
                                        targetEntries.Add(child);
                                    }
                                }
                            }
                        }
                    }
                    Dictionary<ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape> groupEntryShapes = new Dictionary<ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape>();
                    // Here only the first min(shapes, targets) pairs are made; surplus targets
                    // keep their shapes, and includeGroup false stops the group spread.
                    for (int k = 0; (k < shapes.Count) && (k < targetEntries.Count); k++)
                    {
                        groupEntryShapes.Add(targetEntries[k], shapes[k]);
                    }
                    foreach (KeyValuePair<ShapeEntry, Microsoft.Office.Interop.PowerPoint.Shape> pair2 in groupEntryShapes)
                    {
                        this.DuplicateSceneItem(context, pair2.Key, pair2.Value, true, true, false);
                    }
                    if (targetEntries.Count < shapes.Count)
                    {
                        for (int m = targetEntries.Count; m < shapes.Count; m++)
                        {
                            this.CopyShapeIntoScene(context, entry, shapes[m], true);
                        }
                    }
                }
                return SyvoMex.HRESULT.S_OK;
            }
            return SyvoMex.HRESULT.S_FAILED;
        }
        /// <summary>
        /// Replaces an entry's shape with a new one and rewrites its id in ShapeIdList. Fails
        /// without changes unless the context accepts the entry and both shapes are accessible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyvoMex.HRESULT DuplicateSceneItem(SlideContext context, ShapeEntry entry, Microsoft.Office.Interop.PowerPoint.Shape newShape, bool update = true, bool keepEffects = true, bool includeGroup = true)
        {
            if ((!context.AllItemsMatch(entry) || !PowerPointTools2.PowerPointHelpers.IsShapeAccessible(entry.PowerPointShape)) || !PowerPointTools2.PowerPointHelpers.IsShapeAccessible(newShape))
            {
                return SyvoMex.HRESULT.S_FAILED;
            }
            List<ShapeEntry> groupEntries = new List<ShapeEntry>();
            // In an automatic context with includeGroup set, an entry with a group name has the
            // new shape spread over every picture or grouped entry, or child, in that group.
            if (context.IsAutomatic && !string.IsNullOrEmpty(entry.GroupName))
            {
                if (includeGroup)
                {
                    groupEntries.Add(entry);
                    foreach (ShapeEntry candidate in context.Entries)
                    {
                        bool added = false;
                        if (((candidate.Category == FillScope.SceneShape) && (candidate.PictureKindValue == SceneKind.ScenePicShape)) || candidate.IsGrouped)
                        {
                            if ((candidate.GroupName == entry.GroupName) && (groupEntries.IndexOf(candidate) == -1))
                            {
                                groupEntries.Add(candidate);
                                added = true;
                            }
                        }
                        if (!added && (candidate.Children.Count > 0))
                        {
                            foreach (ShapeEntry child in candidate.Children)
                            {
                                if (((child.Category == FillScope.SceneShape) && (child.PictureKindValue == SceneKind.ScenePicShape)) || child.IsGrouped)
                                {
                                    if ((child.GroupName == entry.GroupName) && (groupEntries.IndexOf(child) == -1))
                                    {
                                        groupEntries.Add(child);
                                    }
                                }
                            }
                        }
                    }
                    // A group of only the entry itself falls through to the plain replacement
                    // below.
                    if (groupEntries.Count > 1)
                    {
                        List<Microsoft.Office.Interop.PowerPoint.Shape> newShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                        newShapes.Add(newShape);
                        List<Microsoft.Office.Interop.PowerPoint.Shape> groupShapes = newShapes;
                        // The list grows with pasted copies of newShape until there is one shape
                        // per member, e.g. three members get newShape and two copies.
                        while (groupShapes.Count < groupEntries.Count)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape item = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(newShape, true, true, true);
                            groupShapes.Add(item);
                        }
                        // After the loop both lists have equal length, so the modulo indices equal
                        // i; each recursive call passes includeGroup false and takes the plain
                        // path.
                        for (int i = 0; i < groupShapes.Count; i++)
                        {
                            this.DuplicateSceneItem(context, groupEntries[i % groupEntries.Count], groupShapes[i % groupShapes.Count], true, true, false);
                        }
                        return SyvoMex.HRESULT.S_OK;
                    }
                }
            }
            // The old id is captured before ReplaceShape; for a shape inside a group the top-level
            // group's id is used, the form in which the list holds it.
            int shapeId = entry.PowerPointShape.Id;
            string oldIdText = shapeId.ToString();
            bool isGrouped = PowerPointTools2.PowerPointHelpers.IsGroupedShape(entry.PowerPointShape);
            if (isGrouped)
            {
                shapeId = PowerPointTools2.PowerPointHelpers.GetTopLevelShape(entry.PowerPointShape).Id;
                oldIdText = shapeId.ToString();
            }
            // keepEffects is passed through; the shape returned by ReplaceShape becomes the
            // entry's shape.
            newShape = ShapeArrangement.ShapeArranger.GetInstance().ReplaceShape(entry.PowerPointShape, newShape, false, false, false, keepEffects, true, false, true, false);
            shapeId = newShape.Id;
            string newIdText = shapeId.ToString();
            if (isGrouped)
            {
                newIdText = PowerPointTools2.PowerPointHelpers.GetTopLevelShape(newShape).Id.ToString();
            }
            entry.PowerPointShape = newShape;
            Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(newShape);
            List<string> source = context.ShapeIdList.Split(new char[] { '|' }).ToList<string>();
            // Only the first occurrence of the old id is replaced; the list is rejoined, stored
            // back, and every resolvable linked shape gets its tag rewritten, with searchEnabled
            // dropping to false after the first miss.
            if (source.IndexOf(oldIdText) != -1)
            {
                source[source.IndexOf(oldIdText)] = newIdText;
                string joinedIds = "";
                foreach (string idText in source)
                {
                    if (joinedIds == "")
                    {
                        joinedIds = idText;
                    }
                    else
                    {
                        joinedIds = joinedIds + Resources3.StringTable.GetString2(0xed90) + idText;
                    }
                }
                context.ShapeIdList = joinedIds;
                bool searchEnabled = true;
                foreach (string idText in source)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape linkedShape = PowerPointTools2.PowerPointHelpers.FindShapeById(slide, idText, searchEnabled);
                    if (linkedShape != null)
                    {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(linkedShape, Resources3.StringTable.GetString2(0x12828), context.ShapeIdList);
                        continue;
                    }
                    searchEnabled = false;
                }
            }
            else
            {
                // When the old id is not in the list, a log entry is written and the list is left
                // alone, yet the call still returns S_OK since the shape was replaced.
                ActivityLogging.XmlActivityLogger.GetInstance().WriteEntry(Resources3.StringTable.GetString2(0x13178), Resources3.StringTable.GetString2(0x13190), true);
            }
            return SyvoMex.HRESULT.S_OK;
        }
    }
}
