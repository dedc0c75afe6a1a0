/*
 * Replaces one PowerPoint shape with another and carries over its size, center, tags, colors,
 * rotation and animation order, and can also put a picture into a shape. ReplaceShape first moves
 * the new shape onto the old shape's slide when needed, optionally tints a picture, and copies
 * format, customer XML and tags. It then takes one of two paths: a shape inside a group has its
 * whole group rebuilt around the new shape, and any other shape is fitted, centered and given the
 * old effects at their old timeline slots. CopyFillColor and CopyLineColor run only when
 * ReplaceShape is asked to copy colors, and ApplyPictureFill calls ReplaceShape for pictures. The
 * static key delegates and the instance flag expandNestedGroups are the only state shared across
 * calls.
 */
namespace ShapeArrangement {
    internal partial class ShapeArranger {
        // Sort-key delegates used by ReplaceShape, each created on first use.
        private static System.Func<Microsoft.Office.Interop.PowerPoint.Shape, int> shapeZOrder;
        private static System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int> effectOrderKey2;
        /// <summary>
        /// Unlike its neighbours, this delegate is used with Select rather than OrderBy, to turn
        /// each sorted group effect into the int stored in effectPositions.
        /// </summary>
        private static System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int> effectDelayKey;
        private static System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int> effectDurationKey;
        private static System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int> effectIndexKey;
        private static System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int> movedEffectIndexKey;
        /// <summary>
        /// Copies a single solid fill color from source to target only when both sides have exactly
        /// one visible solid color and those colors differ. For example, a source group whose
        /// visible items are all solid red and a target group whose untagged items are all solid
        /// blue ends with the target red. A gradient or a second color anywhere leaves the target
        /// unchanged. Every failure is swallowed by the outer try.
        /// </summary>
        public void CopyFillColor(Microsoft.Office.Interop.PowerPoint.Shape source, Microsoft.Office.Interop.PowerPoint.Shape target) {
            try {
                // -1 means no visible solid color has been seen yet, so a source or target with no
                // visible fill at all keeps -1 and nothing is copied.
                int sourceColor = -1;
                bool uniform = true;
                if (source.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && source.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && source.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid) {
                    sourceColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(source.Fill.ForeColor);
                } else if (source.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape item in source.GroupItems) {
                        // Any visible fill that is not solid makes the group mixed, and the loop
                        // stops at the first such item.
                        if (item.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && item.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillSolid) {
                            uniform = false;
                            break;
                        }
                        if (item.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                            if (sourceColor == -1) {
                                sourceColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(item.Fill.ForeColor);
                            } else if (sourceColor != PowerPointTools2.PowerPointHelpers.ResolveColorRgb(item.Fill.ForeColor)) {
                                uniform = false;
                                break;
                            }
                        }
                    }
                } else {
                    // A single shape whose fill is hidden or not solid has no one color to copy.
                    uniform = false;
                }
                int targetColor;
                if (uniform && sourceColor != -1) {
                    targetColor = -1;
                    // The same flag is reused for the target scan; it is already true here because
                    // the outer test required it.
                    uniform = true;
                    if (target.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && target.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && target.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid) {
                        targetColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(target.Fill.ForeColor);
                    } else if (target.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape item in target.GroupItems) {
                            // Group items carrying this string-table tag are ignored when reading
                            // the target's current color.
                            if (!PowerPointTools2.PowerPointHelpers.ShapeHasTag(item, Resources3.StringTable.GetString2(62064))) {
                                if (item.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && item.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillSolid) {
                                    uniform = false;
                                    break;
                                }
                                if (item.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                                    if (targetColor == -1) {
                                        targetColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(item.Fill.ForeColor);
                                    } else if (targetColor != PowerPointTools2.PowerPointHelpers.ResolveColorRgb(item.Fill.ForeColor)) {
                                        uniform = false;
                                        break;
                                    }
                                }
                            }
                        }
                    } else {
                        uniform = false;
                    }
                    // The target must have a readable color of its own, so a target with no
                    // visible solid fill is never painted, and equal colors cause no write.
                    if (uniform && sourceColor != targetColor && targetColor != -1) {
                        if (target.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                            foreach (Microsoft.Office.Interop.PowerPoint.Shape item in target.GroupItems) {
                                // Each item has its own try so that one item that rejects the
                                // write does not stop the others.
                                try {
                                    if (item.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && item.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid) {
                                        if (!PowerPointTools2.PowerPointHelpers.ShapeHasTag(item, Resources3.StringTable.GetString2(62064))) {
                                            item.Fill.ForeColor.RGB = sourceColor;
                                        } else if (item.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                                            item.Line.ForeColor.RGB = sourceColor;
                                        }
                                    }
                                } catch {
                                }
                            }
                        } else {
                            target.Fill.ForeColor.RGB = sourceColor;
                        }
                    }
                }
            } catch {
            }
        }
        /// <summary>
        /// Same two-pass rule as CopyFillColor, applied to outline colors. It does not test the
        /// line type, does not skip tagged items and has no try/catch, so an interop exception here
        /// reaches the caller.
        /// </summary>
        public void CopyLineColor(Microsoft.Office.Interop.PowerPoint.Shape source, Microsoft.Office.Interop.PowerPoint.Shape target) {
            int sourceColor = -1;
            bool uniform = true;
            if (source.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && source.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                sourceColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(source.Line.ForeColor);
            } else if (source.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in source.GroupItems) {
                    if (item.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                        if (sourceColor == -1) {
                            sourceColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(item.Line.ForeColor);
                        } else if (sourceColor != PowerPointTools2.PowerPointHelpers.ResolveColorRgb(item.Line.ForeColor)) {
                            uniform = false;
                            break;
                        }
                    }
                }
            } else {
                uniform = false;
            }
            int targetColor;
            // Copying goes ahead only if the source had one visible line color; a group with
            // differing line colors stops here.
            if (uniform && sourceColor != -1) {
                targetColor = -1;
                uniform = true;
                if (target.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && target.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                    targetColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(target.Line.ForeColor);
                } else if (target.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape item in target.GroupItems) {
                        if (item.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                            if (targetColor == -1) {
                                targetColor = PowerPointTools2.PowerPointHelpers.ResolveColorRgb(item.Line.ForeColor);
                            } else if (targetColor != PowerPointTools2.PowerPointHelpers.ResolveColorRgb(item.Line.ForeColor)) {
                                uniform = false;
                                break;
                            }
                        }
                    }
                } else {
                    uniform = false;
                }
                // Only visible lines are recolored inside a group, and a target whose lines are
                // all hidden keeps targetColor at -1 and is left alone.
                if (uniform && sourceColor != targetColor && targetColor != -1) {
                    if (target.Type == Microsoft.Office.Core.MsoShapeType.msoGroup) {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape item in target.GroupItems) {
                            if (item.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                                item.Line.ForeColor.RGB = sourceColor;
                            }
                        }
                    } else {
                        target.Line.ForeColor.RGB = sourceColor;
                    }
                }
            }
        }
        /// <summary>
        /// Puts newShape where oldShape is and returns the shape that now stands in its place:
        /// newShape itself, or the regrouped group when oldShape was a member of a group. The
        /// options select colors, square box, rotation, picture tint, format painter, customer XML,
        /// fitting and whether oldShape survives. Only keepOriginal keeps the old shape; otherwise
        /// it is deleted.
        /// </summary>
        public Microsoft.Office.Interop.PowerPoint.Shape ReplaceShape(Microsoft.Office.Interop.PowerPoint.Shape oldShape, Microsoft.Office.Interop.PowerPoint.Shape newShape, bool copyColors = false, bool squareSize = false, bool copyRotation = false, bool recolorPicture = true, bool copyFormat = false, bool copyCustomerData = false, bool fitSize = true, bool keepOriginal = false) {
            Microsoft.Office.Interop.PowerPoint.Shapes oldShapes, newShapes;
            try {
                oldShapes = PowerPointTools2.PowerPointHelpers.GetParentShapes(oldShape);
                newShapes = PowerPointTools2.PowerPointHelpers.GetParentShapes(newShape);
                // The parents of the two Shapes collections are compared through dynamic. If they
                // differ, newShape is cut and pasted into the old shape's collection, and the
                // first item of the pasted range (1-based) becomes newShape. Any failure leaves
                // newShape as it was.
                if ((dynamic)oldShapes.Parent != (dynamic)newShapes.Parent) {
                    newShape.Cut();
                    newShape = oldShapes.Paste()[1];
                }
            } catch {
            }
            int tintColor;
            Microsoft.Office.Interop.PowerPoint.Slide slide;
            Microsoft.Office.Interop.PowerPoint.Shape originalPicture;
            try {
                tintColor = 0;
                if (newShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) {
                    // Tinting needs all of these: a picture as the new shape, recolorPicture set,
                    // and a tag on oldShape whose value parses as an int. A missing tag or a
                    // non-numeric value skips it silently.
                    if (recolorPicture && PowerPointTools2.PowerPointHelpers.ShapeHasTag(oldShape, Resources3.StringTable.GetString2(62098)) && int.TryParse(PowerPointTools2.PowerPointHelpers.GetShapeTagValue(oldShape, Resources3.StringTable.GetString2(62098)), out tintColor)) {
                        slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(oldShape);
                        originalPicture = newShape;
                        // The tinted copy is placed on the old shape's slide and replaces
                        // newShape. The untinted picture is deleted afterwards, so it must be
                        // referenced through originalPicture.
                        newShape = ImageProcessing.ImageEffects.AddTintedPictureToSlide(slide, newShape, Conversion.ColorMatcher.FromBgrHex(tintColor));
                        originalPicture.Delete();
                    }
                }
            } catch {
            }
            if (copyFormat) {
                try {
                    // PickUp and Apply use PowerPoint's format painter to carry the old shape's
                    // formatting to the new one. This happens before any resizing below.
                    oldShape.PickUp();
                    newShape.Apply();
                } catch {
                }
            }
            Microsoft.Office.Core.CustomXMLPart newPart;
            if (copyCustomerData && oldShape.CustomerData.Count > 0) {
                // Each customer XML part is recreated on the new shape by loading the old part's
                // XML into a freshly added part.
                foreach (Microsoft.Office.Core.CustomXMLPart part in oldShape.CustomerData) {
                    newPart = newShape.CustomerData.Add();
                    newPart.LoadXML(part.XML);
                }
            }
            CopyTags(oldShape, newShape);
            float itemWidth, itemHeight;
            System.Drawing.RectangleF itemBounds;
            int itemTagIndex;
            System.Collections.Generic.List<int> shapeIndices;
            Microsoft.Office.Interop.PowerPoint.Shape newGroup;
            bool formatApplied;
            // Grouped path: the group holding oldShape is rebuilt from its members, with newShape
            // in oldShape's place, and the rebuilt group is returned.
            if (PowerPointTools2.PowerPointHelpers.IsGroupedShape(oldShape)) {
                Microsoft.Office.Interop.PowerPoint.Shape topShape;
                System.Collections.Generic.Dictionary<string, string> groupTags;
                int tagIndex;
                topShape = PowerPointTools2.PowerPointHelpers.GetTopLevelShape(oldShape);
                groupTags = new System.Collections.Generic.Dictionary<string, string>();
                // The top-level group's tags are saved now and written onto the new group at the
                // end, whatever happens with animations.
                if (topShape.Tags.Count > 0) {
                    for (tagIndex = 1; tagIndex <= topShape.Tags.Count; tagIndex++) {
                        groupTags.Add(topShape.Tags.Name(tagIndex), topShape.Tags.Value(tagIndex));
                    }
                }
                // If the top-level shape is not a group, newShape is returned at once, without
                // resizing, centering, color copy or animation transfer.
                if (topShape.Type != Microsoft.Office.Core.MsoShapeType.msoGroup) {
                    return newShape;
                }
                int groupZOrder;
                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> groupItems;
                groupZOrder = -1;
                groupItems = GetInstance().ListGroupItems(topShape.GroupItems);
                // When z-order positions are available, the members are sorted by them so the
                // rebuilt group keeps its stacking. groupZOrder keeps the group's own position,
                // and -1 means it is not restored later.
                if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition)) {
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> unsortedItems = groupItems;
                    if (ShapeArranger.shapeZOrder == null) {
                        ShapeArranger.shapeZOrder = new System.Func<Microsoft.Office.Interop.PowerPoint.Shape, int>(GetZOrderPosition);
                    }
                    groupItems = System.Linq.Enumerable.ToList<Microsoft.Office.Interop.PowerPoint.Shape>(
                        System.Linq.Enumerable.OrderBy<Microsoft.Office.Interop.PowerPoint.Shape, int>(
                            unsortedItems,
                            ShapeArranger.shapeZOrder));
                    groupZOrder = topShape.ZOrderPosition;
                }
                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> groupEffects;
                System.Collections.Generic.List<int> effectPositions;
                Microsoft.Office.Interop.PowerPoint.Shape animationHolder;
                groupEffects = PowerPointTools2.PowerPointHelpers.GetAllEffects(topShape);
                effectPositions = new System.Collections.Generic.List<int>();
                animationHolder = null;
                // For an animated group, the effects are sorted and their positions recorded, and
                // a pasted copy of the group (animationHolder) keeps the animation until the new
                // group exists. The copy is deleted right after its animation is transferred.
                if (groupEffects.Count > 0) {
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> unsortedEffects = groupEffects;
                    if (ShapeArranger.effectOrderKey2 == null) {
                        ShapeArranger.effectOrderKey2 = new System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int>(GetEffectIndex);
                    }
                    groupEffects = System.Linq.Enumerable.ToList<Microsoft.Office.Interop.PowerPoint.Effect>(
                        System.Linq.Enumerable.OrderBy<Microsoft.Office.Interop.PowerPoint.Effect, int>(
                            unsortedEffects,
                            ShapeArranger.effectOrderKey2));
                    System.Collections.Generic.List<int> positions = effectPositions;
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> sortedEffects = groupEffects;
                    if (ShapeArranger.effectDelayKey == null) {
                        ShapeArranger.effectDelayKey = new System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int>(GetEffectIndex2);
                    }
                    positions.AddRange(System.Linq.Enumerable.Select<Microsoft.Office.Interop.PowerPoint.Effect, int>(
                        sortedEffects,
                        ShapeArranger.effectDelayKey));
                    animationHolder = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(topShape, true, true, true);
                }
                // expandNestedGroups is forced to true only while the group's state is captured
                // and ApplyAnimationRecursively runs, then set back so other callers see their own
                // setting.
                bool previousExpand = expandNestedGroups;
                expandNestedGroups = true;
                ConfigurationLoading.ShapeXmlExporter.EntryDetails entryDetails = new ConfigurationLoading.ShapeXmlExporter.EntryDetails();
                // The group's state is captured into entryDetails before it is changed and is
                // applied to the new group once it has been formed.
                ConfigurationLoading.ShapeXmlExporter.GetInstance().CaptureShapeState(topShape, ref entryDetails);
                ApplyAnimationRecursively(topShape, false);
                expandNestedGroups = previousExpand;
                if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition)) {
                    // newShape is moved to oldShape's index, so it sits in the same stacking slot
                    // when it joins the group.
                    SetShapeZOrder(newShape, PowerPointTools2.PowerPointHelpers.FindShapeIndex(oldShape));
                }
                if (copyColors) {
                    CopyFillColor(oldShape, newShape);
                    CopyLineColor(oldShape, newShape);
                }
                if (copyRotation) {
                    newShape.Rotation = oldShape.Rotation;
                }
                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> newItems = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                // The members are walked in the order they will be regrouped. The old member is
                // swapped for newShape, which is fitted into the old member's box, given its tags,
                // centered on it, and only then is the old member deleted. All other members are
                // kept as they are.
                foreach (Microsoft.Office.Interop.PowerPoint.Shape item in groupItems) {
                    if (item == oldShape) {
                        itemWidth = oldShape.Width;
                        itemHeight = oldShape.Height;
                        // squareSize grows the box to its longer side, so an 80 by 50 member gives
                        // an 80 by 80 box for the fit.
                        if (squareSize) {
                            if (itemWidth > itemHeight) {
                                itemHeight = itemWidth;
                            } else {
                                itemWidth = itemHeight;
                            }
                        }
                        itemBounds = GetInstance().ComputeFitRectangle(new System.Drawing.SizeF(itemWidth, itemHeight), new System.Drawing.SizeF(newShape.Width, newShape.Height), false);
                        newShape.Width = itemBounds.Width;
                        newShape.Height = itemBounds.Height;
                        for (itemTagIndex = 1; itemTagIndex <= oldShape.Tags.Count; itemTagIndex++) {
                            PowerPointTools2.PowerPointHelpers.SetShapeTag(newShape, oldShape.Tags.Name(itemTagIndex), oldShape.Tags.Value(itemTagIndex));
                        }
                        newItems.Add(newShape);
                        CenterOnShape(newShape, item);
                        item.Delete();
                    } else {
                        newItems.Add(item);
                    }
                }
                // The kept members and newShape are turned into slide indices so that a ShapeRange
                // can be built and grouped on newShape's slide.
                shapeIndices = PowerPointTools2.PowerPointHelpers.GetShapeIndices(newItems, false);
                newGroup = PowerPointTools2.PowerPointHelpers.GetOwningSlide(newShape).Shapes.Range(shapeIndices.ToArray()).Group();
                formatApplied = false;
                ConfigurationLoading.ShapeXmlExporter.GetInstance().ApplyShapeFormat(newGroup, entryDetails, ref formatApplied);
                if (animationHolder != null) {
                    SlideAnimation2.ShapeAnimator.CopyShapeAnimation(animationHolder, newGroup, false, false);
                    animationHolder.Delete();
                    // The effects now on the new group are re-read and sorted, then handed with
                    // the positions recorded earlier to MoveEffectsToPositions, so the animation
                    // sequence keeps its old slots.
                    groupEffects = PowerPointTools2.PowerPointHelpers.GetAllEffects(newGroup);
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> newEffects = groupEffects;
                    if (ShapeArranger.effectDurationKey == null) {
                        ShapeArranger.effectDurationKey = new System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int>(GetEffectIndex3);
                    }
                    groupEffects = System.Linq.Enumerable.ToList<Microsoft.Office.Interop.PowerPoint.Effect>(
                        System.Linq.Enumerable.OrderBy<Microsoft.Office.Interop.PowerPoint.Effect, int>(
                            newEffects,
                            ShapeArranger.effectDurationKey));
                    SlideAnimation2.ShapeAnimator.GetInstance().MoveEffectsToPositions(groupEffects, effectPositions);
                }
                // Group tags are restored whether or not the group had animations.
                if (groupTags.Count > 0) {
                    foreach (System.Collections.Generic.KeyValuePair<string, string> tag in groupTags) {
                        PowerPointTools2.PowerPointHelpers.SetShapeTag(newGroup, tag.Key, tag.Value);
                    }
                }
                // The group's own z-order is restored only when it was recorded above.
                if (groupZOrder != -1) {
                    SetShapeZOrder(newGroup, groupZOrder);
                }
                return newGroup;
            }
            // Plain path: the old shape's effect indices are recorded in sorted order, so the
            // effects copied to the new shape can be moved back to the same places in the
            // timeline.
            System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> shapeEffects = PowerPointTools2.PowerPointHelpers.GetAllEffects(oldShape);
            System.Collections.Generic.List<int> effectIndices = new System.Collections.Generic.List<int>();
            if (shapeEffects.Count > 0) {
                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> unsortedShapeEffects = shapeEffects;
                if (ShapeArranger.effectIndexKey == null) {
                    ShapeArranger.effectIndexKey = new System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int>(GetEffectIndex4);
                }
                shapeEffects = System.Linq.Enumerable.ToList<Microsoft.Office.Interop.PowerPoint.Effect>(
                    System.Linq.Enumerable.OrderBy<Microsoft.Office.Interop.PowerPoint.Effect, int>(
                        unsortedShapeEffects,
                        ShapeArranger.effectIndexKey));
                foreach (Microsoft.Office.Interop.PowerPoint.Effect effect in shapeEffects) {
                    effectIndices.Add(effect.Index);
                }
            }
            int shapeIndex = PowerPointTools2.PowerPointHelpers.FindShapeIndex(oldShape);
            if (OfficeFeatures.FeatureGate.GetInstance().IsFeatureAvailable(OfficeFeatures.FeatureGate.OfficeFeature.ZOrderPosition)) {
                SetShapeZOrder(newShape, shapeIndex);
            }
            // The center is read before any resizing, so the new shape ends up centered where the
            // old one was centered.
            System.Drawing.PointF center = Layout.GeometryHelper.GetShapeCenter(oldShape);
            float targetWidth, targetHeight;
            System.Drawing.RectangleF fitBounds;
            int tagPosition;
            // fitSize fits the new shape into the old shape's box through ComputeFitRectangle,
            // taking the new shape's own width and height into account.
            if (fitSize) {
                targetWidth = oldShape.Width;
                targetHeight = oldShape.Height;
                if (squareSize) {
                    if (targetWidth > targetHeight) {
                        targetHeight = targetWidth;
                    } else {
                        targetWidth = targetHeight;
                    }
                }
                // A dimension within 1e-05 of zero skips the fit. For example, a 200 by 0 line
                // sets only the width to 200 and leaves the new shape's height as it was.
                if (Layout.GeometryHelper.FloatApproxEqual(targetWidth, 0f, 1e-05f) || Layout.GeometryHelper.FloatApproxEqual(targetHeight, 0f, 1e-05f)) {
                    if (!Layout.GeometryHelper.FloatApproxEqual(targetWidth, 0f, 1e-05f)) {
                        newShape.Width = targetWidth;
                    }
                    if (!Layout.GeometryHelper.FloatApproxEqual(targetHeight, 0f, 1e-05f)) {
                        newShape.Height = targetHeight;
                    }
                } else {
                    fitBounds = GetInstance().ComputeFitRectangle(new System.Drawing.SizeF(targetWidth, targetHeight), new System.Drawing.SizeF(newShape.Width, newShape.Height), false);
                    // If PowerPoint rejects the new size, the exception is swallowed and the shape
                    // keeps its current size.
                    try {
                        newShape.Width = fitBounds.Width;
                        newShape.Height = fitBounds.Height;
                    } catch (System.Exception) {
                    }
                }
            }
            MoveShapeCenterTo(newShape, center);
            // Tags are set after resizing and centering, which leaves name-value pairs on newShape
            // that it already had but oldShape lacks.
            for (tagPosition = 1; tagPosition <= oldShape.Tags.Count; tagPosition++) {
                PowerPointTools2.PowerPointHelpers.SetShapeTag(newShape, oldShape.Tags.Name(tagPosition), oldShape.Tags.Value(tagPosition));
            }
            if (copyColors) {
                CopyFillColor(oldShape, newShape);
                CopyLineColor(oldShape, newShape);
            }
            if (copyRotation) {
                newShape.Rotation = oldShape.Rotation;
            }
            // Animation is copied before oldShape is deleted, because deleting a shape removes its
            // effects from the timeline.
            if (shapeEffects.Count > 0) {
                SlideAnimation2.ShapeAnimator.CopyShapeAnimation(oldShape, newShape, false, false);
                if (!keepOriginal) {
                    oldShape.Delete();
                }
                // The effects are re-read from the new shape and sorted, then moved to the indices
                // recorded before the copy. An empty result leaves the timeline as it is.
                shapeEffects = PowerPointTools2.PowerPointHelpers.GetAllEffects(newShape);
                System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Effect> movedEffects = shapeEffects;
                if (ShapeArranger.movedEffectIndexKey == null) {
                    ShapeArranger.movedEffectIndexKey = new System.Func<Microsoft.Office.Interop.PowerPoint.Effect, int>(GetEffectIndex5);
                }
                shapeEffects = System.Linq.Enumerable.ToList<Microsoft.Office.Interop.PowerPoint.Effect>(
                    System.Linq.Enumerable.OrderBy<Microsoft.Office.Interop.PowerPoint.Effect, int>(
                        movedEffects,
                        ShapeArranger.movedEffectIndexKey));
                if (shapeEffects.Count > 0) {
                    SlideAnimation2.ShapeAnimator.GetInstance().MoveEffectsToPositions(shapeEffects, effectIndices);
                }
            } else if (!keepOriginal) {
                oldShape.Delete();
            }
            return newShape;
        }
        /// <summary>
        /// Puts the picture file into the shape in one of three ways and returns the shape that
        /// shows it, or null when none of the cases applies. The cases are a visible picture or
        /// texture fill, a picture shape, and text with a visible picture or texture font fill. A
        /// picture-filled shape is handled by the first case even if it is also a picture.
        /// </summary>
        public Microsoft.Office.Interop.PowerPoint.Shape ApplyPictureFill(Microsoft.Office.Interop.PowerPoint.Shape shape, string picturePath) {
            Microsoft.Office.Interop.PowerPoint.Shape result = null;
            Microsoft.Office.Interop.PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
            if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured) {
                    ShapeArranger arranger = GetInstance();
                    System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape> shapes = new System.Collections.Generic.List<Microsoft.Office.Interop.PowerPoint.Shape>();
                    shapes.Add(shape);
                    // A shape whose visible fill is already a picture or texture is refilled in
                    // place and returned unchanged.
                    arranger.FillShapesWithPicture(shapes, picturePath, null, null, false, false);
                    result = shape;
                    return result;
                }
            }
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) {
                // The new picture is added at the origin with the old shape's size, because
                // ReplaceShape then fits and recenters it.
                result = GetInstance().AddCroppedPicture(slide, new System.Drawing.PointF(0f, 0f), new System.Drawing.SizeF(shape.Width, shape.Height), picturePath);
                // The arguments are: no color copy, square box, copy rotation, no tint, format
                // painter, customer XML, fit size and delete the old shape. ReplaceShape's return
                // value is not kept, so result stays the picture added above even when a rebuilt
                // group is what ReplaceShape returns.
                GetInstance().ReplaceShape(shape, result, false, true, true, false, true, true, true, false);
            } else if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame2.TextRange.Font.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                if (shape.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || shape.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured) {
                    result = shape;
                    // The text's picture fill is set without tiling and is not rotated with the
                    // shape. Text with any other font fill leaves result null.
                    result.TextFrame2.TextRange.Font.Fill.UserTextured(picturePath);
                    result.TextFrame2.TextRange.Font.Fill.TextureTile = Microsoft.Office.Core.MsoTriState.msoFalse;
                    result.TextFrame2.TextRange.Font.Fill.RotateWithObject = Microsoft.Office.Core.MsoTriState.msoFalse;
                }
            }
            return result;
        }
        /// <summary>
        /// Whether ApplyPictureFill can put a picture into the shape: a visible picture or texture
        /// fill, a picture, or text with a visible picture or texture font fill.
        /// </summary>
        public bool IsEligibleShape(Microsoft.Office.Interop.PowerPoint.Shape shape) {
            // Any interop exception while reading these properties drops through to false.
            try {
                if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured)) {
                    return true;
                }
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture || shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) {
                    return true;
                }
                // Text qualifies only when the font fill is visible and is a picture or texture,
                // the same test ApplyPictureFill applies.
                if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame2.TextRange.Font.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue) {
                    return shape.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture || shape.TextFrame2.TextRange.Font.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillTextured;
                }
            } catch {
            }
            return false;
        }
    }
}
