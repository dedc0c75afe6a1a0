/*
 * Replaces a PowerPoint shape (the source) with another shape (the target), so the target takes
 * over the source's place, size, tags, colors, picture effects and animation, and the source is
 * then deleted. DuplicateShape drives the process and calls the helpers CopyPictureEffects,
 * CopyFillColor and CopyLineColor, plus the layout helpers FitSize, CenterOnShape, MoveCenterTo
 * and SetShapeZOrder. When the source sits inside a group, the group is rebuilt with the target in
 * the source's slot. The group's tags, animation order and, when setting 0 is enabled, its z-order
 * are restored afterwards. The instance flag isCloning is raised only for the span of one call and
 * then set back.
 */
using SyvoMex;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PowerPointLayout
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Copies a single solid fill color from source to target, and only when each side resolves
        /// to exactly one color. A plain shape qualifies if its fill is visible and solid. A group
        /// qualifies if all its visible-filled members are solid and share one color. Any COM
        /// failure is swallowed, so the target may be left partly recolored.
        /// </summary>
        public void CopyFillColor(Shape source, Shape target)
        {
            try
            {
                // -1 marks "no color found yet". It stays -1 for a group whose members all have
                // hidden fills, and the later checks then skip all recoloring.
                var sourceColor = -1;
                var uniform = true;
                if ((source.Type != MsoShapeType.msoGroup) && (source.Fill.Visible == MsoTriState.msoTrue) && (source.Fill.Type == MsoFillType.msoFillSolid))
                {
                    sourceColor = global::Formatting.AppState.GetColorValue(source.Fill.ForeColor);
                }
                else if (source.Type == MsoShapeType.msoGroup)
                {
                    // Members with a hidden fill are ignored. The first visible solid member sets
                    // the color, and any later member with a different color makes the group
                    // non-uniform.
                    foreach (Shape member in source.GroupItems)
                    {
                        // A visible gradient, pattern or picture fill on any member rules out a
                        // single source color, so the scan stops at once.
                        if ((member.Fill.Visible == MsoTriState.msoTrue) && (member.Fill.Type != MsoFillType.msoFillSolid))
                        {
                            uniform = false;
                            break;
                        }
                        if (member.Fill.Visible == MsoTriState.msoTrue)
                        {
                            if (sourceColor == -1)
                            {
                                sourceColor = global::Formatting.AppState.GetColorValue(member.Fill.ForeColor);
                            }
                            else if (sourceColor != global::Formatting.AppState.GetColorValue(member.Fill.ForeColor))
                            {
                                uniform = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    uniform = false;
                }
                // Both conditions are needed: uniform alone would still be true for a group with
                // no visible fills, where sourceColor is still -1.
                if (uniform && (sourceColor != -1))
                {
                    var targetColor = -1;
                    uniform = true;
                    if ((target.Type != MsoShapeType.msoGroup) && (target.Fill.Visible == MsoTriState.msoTrue) && (target.Fill.Type == MsoFillType.msoFillSolid))
                    {
                        targetColor = global::Formatting.AppState.GetColorValue(target.Fill.ForeColor);
                    }
                    else if (target.Type == MsoShapeType.msoGroup)
                    {
                        foreach (Shape targetMember in target.GroupItems)
                        {
                            // Members carrying this tag are left out of the target scan, so their
                            // fill neither sets nor breaks the target's uniform color.
                            if (global::Formatting.AppState.ShapeHasTag(targetMember, Localization.Strings.D72t4iZ4Ada(64570)))
                            {
                                continue;
                            }
                            if ((targetMember.Fill.Visible == MsoTriState.msoTrue) &&
                                (targetMember.Fill.Type != MsoFillType.msoFillSolid))
                            {
                                uniform = false;
                                break;
                            }
                            if (targetMember.Fill.Visible == MsoTriState.msoTrue)
                            {
                                if (targetColor == -1)
                                {
                                    targetColor = global::Formatting.AppState.GetColorValue(targetMember.Fill.ForeColor);
                                }
                                else if (targetColor != global::Formatting.AppState.GetColorValue(targetMember.Fill.ForeColor))
                                {
                                    uniform = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        uniform = false;
                    }
                    // Recoloring only replaces an existing color and never adds a fill. For
                    // example, source red with target blue recolors the target. A target with no
                    // visible solid fill (targetColor -1) is left alone, and so is one already
                    // red.
                    if (uniform && (sourceColor != targetColor) && (targetColor != -1))
                    {
                        if (target.Type == MsoShapeType.msoGroup)
                        {
                            foreach (Shape recolored in target.GroupItems)
                            {
                                // Each member is wrapped separately, so one member that fails does
                                // not stop the rest from being recolored.
                                try
                                {
                                    if ((recolored.Fill.Visible == MsoTriState.msoTrue) &&
                                        (recolored.Fill.Type == MsoFillType.msoFillSolid))
                                    {
                                        // Untagged solid members take the color as their fill.
                                        // Tagged members keep their fill and take the color on
                                        // their outline instead, and only if that outline is
                                        // visible.
                                        if (!global::Formatting.AppState.ShapeHasTag(recolored,
                                                Localization.Strings.D72t4iZ4Ada(64570)))
                                        {
                                            recolored.Fill.ForeColor.RGB = sourceColor;
                                        }
                                        else if (recolored.Line.Visible == MsoTriState.msoTrue)
                                        {
                                            recolored.Line.ForeColor.RGB = sourceColor;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            target.Fill.ForeColor.RGB = sourceColor;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Line-color counterpart of CopyFillColor, following the same uniform-color rules. It does
        /// not check the line style and has no exception handler, so COM errors reach the caller.
        /// </summary>
        public void CopyLineColor(Shape source, Shape target)
        {
            var sourceColor = -1;
            var uniform = true;
            if ((source.Type != MsoShapeType.msoGroup) && (source.Line.Visible == MsoTriState.msoTrue))
            {
                sourceColor = global::Formatting.AppState.GetColorValue(source.Line.ForeColor);
            }
            else if (source.Type == MsoShapeType.msoGroup)
            {
                foreach (Shape member in source.GroupItems)
                {
                    if (member.Line.Visible != MsoTriState.msoTrue)
                    {
                        continue;
                    }
                    if (sourceColor == -1)
                    {
                        sourceColor = global::Formatting.AppState.GetColorValue(member.Line.ForeColor);
                    }
                    else if (sourceColor != global::Formatting.AppState.GetColorValue(member.Line.ForeColor))
                    {
                        uniform = false;
                        break;
                    }
                }
            }
            else
            {
                uniform = false;
            }
            // Stops when the source's visible lines disagree on color, or when no visible line
            // exists at all.
            if (!uniform || (sourceColor == -1))
            {
                return;
            }
            var targetColor = -1;
            uniform = true;
            if ((target.Type != MsoShapeType.msoGroup) && (target.Line.Visible == MsoTriState.msoTrue))
            {
                targetColor = global::Formatting.AppState.GetColorValue(target.Line.ForeColor);
            }
            else if (target.Type == MsoShapeType.msoGroup)
            {
                // Group members with a hidden line are skipped. They also are not recolored below,
                // because the loop at the end checks Line.Visible again.
                foreach (Shape targetMember in target.GroupItems)
                {
                    if (targetMember.Line.Visible != MsoTriState.msoTrue)
                    {
                        continue;
                    }
                    if (targetColor == -1)
                    {
                        targetColor = global::Formatting.AppState.GetColorValue(targetMember.Line.ForeColor);
                    }
                    else if (targetColor != global::Formatting.AppState.GetColorValue(targetMember.Line.ForeColor))
                    {
                        uniform = false;
                        break;
                    }
                }
            }
            else
            {
                uniform = false;
            }
            // As with fill, the target changes only if it already has one uniform line color that
            // differs from the source's.
            if (uniform && (sourceColor != targetColor) && (targetColor != -1))
            {
                if (target.Type == MsoShapeType.msoGroup)
                {
                    foreach (Shape recolored in target.GroupItems)
                    {
                        if (recolored.Line.Visible == MsoTriState.msoTrue)
                        {
                            recolored.Line.ForeColor.RGB = sourceColor;
                        }
                    }
                }
                else
                {
                    target.Line.ForeColor.RGB = sourceColor;
                }
            }
        }

        /// <summary>
        /// Puts target in place of source and returns the shape that now stands there. For a
        /// grouped source, this is the rebuilt group and not the target. The source is deleted,
        /// except on the early return for a non-group top-level shape. Each optional flag switches
        /// on one extra transfer: colors, a square size, rotation, picture tinting, or formatting.
        /// </summary>
        public Shape DuplicateShape(
            Shape source, Shape target, bool copyColors = false, bool makeSquare = false, bool copyRotation = false, bool recolorPicture = true,
            bool copyFormatting = false)
        {
            try
            {
                var sourceShapes = global::Formatting.AppState.GetParentShapes(source);
                var targetShapes = global::Formatting.AppState.GetParentShapes(target);
                // When the two shapes live in different containers, the target is moved into the
                // source's collection by cut and paste. If that fails, the target stays where it
                // was.
                if (sourceShapes.Parent != targetShapes.Parent)
                {
                    target.Cut();
                    // Paste returns a 1-based ShapeRange, and its first item becomes the new
                    // target reference, because the cut shape is gone.
                    target = sourceShapes.Paste()[1];
                }
            }
            catch
            {
            }

            try
            {
                var colorValue = 0;
                // Tinting runs only for pictures whose source holds this tag with an integer
                // value. That value is read as an OLE RGB color and passed to the picture
                // replacer.
                if ((target.Type == MsoShapeType.msoPicture) && recolorPicture &&
                    global::Formatting.AppState.ShapeHasTag(source, Localization.Strings.D72t4iZ4Ada(56638)) &&
                    int.TryParse(global::Formatting.AppState.GetShapeTagValue(source, Localization.Strings.D72t4iZ4Ada(56638)), out colorValue))
                {
                    var sourceSlide = source.Parent as Slide;
                    var originalPicture = target;
                    target = SgQk4YGfQwtim9fClH7.PictureReplacer.AddTintedPictureToSlide(sourceSlide, target,
                        ColorHelpers.ColorConverter.FromOleRgb(colorValue));
                    // The original picture is deleted only after the tinted copy exists, and
                    // target already points at the copy.
                    originalPicture.Delete();
                }
            }
            catch
            {
            }

            if (copyFormatting)
            {
                try
                {
                    // PickUp then Apply copies the source's formatting onto the target through the
                    // application's format painter. The two calls must stay in this order.
                    source.PickUp();
                    target.Apply();
                }
                catch
                {
                }
            }

            // Runs after the tinting step, so the source's picture effects land on whichever
            // picture is now the target.
            CopyPictureEffects(source, target);
            if (global::Formatting.AppState.IsGroupedShape(source))
            {
                var parentGroup = global::Formatting.AppState.GetTopLevelShape(source);
                var groupTags = new Dictionary<string, string>();
                int tagIndex;
                // The group's tags are copied into a dictionary now, because the group is replaced
                // by a newly made group further down.
                if (parentGroup.Tags.Count > 0)
                {
                    for (tagIndex = 1; tagIndex <= parentGroup.Tags.Count; tagIndex++)
                    {
                        groupTags.Add(parentGroup.Tags.Name(tagIndex), parentGroup.Tags.Value(tagIndex));
                    }
                }

                // Returns early when the top-level shape is not a group. In that case the source
                // is not deleted and no size, tags or colors are copied.
                if (parentGroup.Type != MsoShapeType.msoGroup)
                {
                    return target;
                }
                var groupZOrder = -1;
                var members = GetInstance().ListGroupItems(parentGroup.GroupItems);
                // With setting 0 enabled, members are kept in z-order, and the group's own
                // z-position is saved so it can be restored on the new group.
                if (Preferences.ShapeSettings.GetInstance().IsEnabled(0))
                {
                    members = members.OrderBy(item => item.ZOrderPosition).ToList();
                    groupZOrder = parentGroup.ZOrderPosition;
                }

                var groupEffects = global::Formatting.AppState.GetAllEffects(parentGroup);
                var groupEffectIndices = new List<int>();
                Shape effectHolder = null;
                // Effect indices are saved in ascending order. A pasted copy of the group holds
                // the animation so it can be moved onto the rebuilt group later.
                if (groupEffects.Count > 0)
                {
                    groupEffects = groupEffects.OrderBy(item => item.Index).ToList();
                    foreach (var effect in groupEffects)
                    {
                        groupEffectIndices.Add(effect.Index);
                    }

                    effectHolder = Exporting.ShapeCloner.PasteShapeCopy(parentGroup, true, true, true);
                }

                // isCloning is forced to true only for the ApplyAnimationRecursively call and then
                // set back, so a caller that already had it set keeps that state.
                var isCut = isCloning;
                isCloning = true;
                ApplyAnimationRecursively(parentGroup, false);
                isCloning = isCut;
                if (Preferences.ShapeSettings.GetInstance().IsEnabled(0))
                {
                    SetShapeZOrder(target, global::Formatting.AppState.FindShapeIndex(source));
                }

                if (copyColors)
                {
                    CopyFillColor(source, target);
                    CopyLineColor(source, target);
                }

                if (copyRotation)
                {
                    target.Rotation = source.Rotation;
                }

                var regrouped = new List<Shape>();
                foreach (var member in members)
                {
                    if (member == source)
                    {
                        var width = source.Width;
                        var height = source.Height;
                        // makeSquare grows the smaller side to match the larger one. For example,
                        // 120×80 becomes 120×120 before being fitted against the target's current
                        // size.
                        if (makeSquare)
                        {
                            if (width > height)
                            {
                                height = width;
                            }
                            else
                            {
                                width = height;
                            }
                        }
                        var fittedSize = GetInstance().FitSize(new SizeF(width, height),new SizeF(target.Width, target.Height), false);
                        target.Width = fittedSize.Width;
                        target.Height = fittedSize.Height;
                        // Source tags are copied one by one through 1-based indices onto the
                        // target before the source member is deleted.
                        for (var j = 1; j <= source.Tags.Count; j++)
                        {
                            global::Formatting.AppState.SetTag(target, source.Tags.Name(j), source.Tags.Value(j));
                        }
                        regrouped.Add(target);
                        // The target is centered on the member before the member is deleted,
                        // because after Delete the member's position can no longer be read.
                        CenterOnShape(target, member);
                        member.Delete();
                    }
                    else
                    {
                        regrouped.Add(member);
                    }
                }
                
                var targetSlide=(Slide)target.Parent;
                var memberIds = global::Formatting.AppState.GetShapeIndices(regrouped, false);
                // The new group is built from the shapes' indices on the target's slide. This
                // requires target.Parent to be a Slide, or the cast throws.
                var newGroup = targetSlide.Shapes.Range(memberIds.ToArray()).Group();
                if (effectHolder != null)
                {
                    Tblkn7EImrfFLwFE0Ty.EffectCopier.CopyShapeAnimation(effectHolder, newGroup, false, false);
                    effectHolder.Delete();
                    groupEffects = global::Formatting.AppState.GetAllEffects(newGroup);
                    groupEffects = groupEffects.OrderBy(item => item.Index).ToList();
                    // After the animation is copied from the holder, the holder is deleted, and
                    // the new group's effects are moved back to the positions they held in the
                    // original group.
                    Tblkn7EImrfFLwFE0Ty.EffectCopier.GetInstance().MoveEffectsToPositions(groupEffects, groupEffectIndices);
                }

                // Group tags are restored whether or not the group had animations.
                if (groupTags.Count > 0)
                {
                    foreach (var keyValuePair in groupTags)
                    {
                        global::Formatting.AppState.SetTag(newGroup, keyValuePair.Key, keyValuePair.Value);
                    }
                }

                // groupZOrder stays -1 unless setting 0 was enabled, so z-order is restored only
                // in that case.
                if (groupZOrder != -1)
                {
                    SetShapeZOrder(newGroup, groupZOrder);
                }

                return newGroup;
            }

            // Path for a source outside any group. The effect indices are recorded now, because
            // the source is deleted further down.
            var sourceEffects = global::Formatting.AppState.GetAllEffects(source);
            var sourceEffectIndices = new List<int>();
            if (sourceEffects.Count > 0)
            {
                sourceEffects = sourceEffects.OrderBy(item => item.Index).ToList();
                foreach (var sourceEffect in sourceEffects)
                {
                    sourceEffectIndices.Add(sourceEffect.Index);
                }
            }

            // The z-position is read from the source before it is deleted.
            var zOrderPosition = global::Formatting.AppState.FindShapeIndex(source);
            if (Preferences.ShapeSettings.GetInstance().IsEnabled(0))
            {
                SetShapeZOrder(target, zOrderPosition);
            }

            var position = global::Layout.GeometryMath.GetShapeCenter(source);
            var newWidth = source.Width;
            var newHeight = source.Height;
            if (makeSquare)
            {
                if (newWidth > newHeight)
                {
                    newHeight = newWidth;
                }
                else
                {
                    newWidth = newHeight;
                }
            }

            // A zero dimension, as in a flat line of 200×0, is not passed to FitSize. Only the
            // non-zero side is set, so 200×0 sets Width to 200 and leaves Height as it was.
            if (global::Layout.GeometryMath.NearlyEqual(newWidth, 0f) || global::Layout.GeometryMath.NearlyEqual(newHeight, 0f))
            {
                if (!global::Layout.GeometryMath.NearlyEqual(newWidth, 0f))
                {
                    target.Width = newWidth;
                }

                if (!global::Layout.GeometryMath.NearlyEqual(newHeight, 0f))
                {
                    target.Height = newHeight;
                }
            }
            else
            {
                var fittedSize = GetInstance().FitSize(new SizeF(newWidth, newHeight),new SizeF(target.Width, target.Height), false);
                // A failure while applying the fitted size is ignored. The target keeps whatever
                // size it had reached.
                try
                {
                    target.Width = fittedSize.Width;
                    target.Height = fittedSize.Height;
                }
                catch (Exception)
                {
                }
            }

            // The target is centered on the source's original center, so a change in size leaves
            // the midpoint in place.
            MoveCenterTo(target, position);
            for (var k = 1; k <= source.Tags.Count; k++)
            {
                global::Formatting.AppState.SetTag(target, source.Tags.Name(k), source.Tags.Value(k));
            }

            // Colors and rotation are copied while the source still exists. They must run before
            // the Delete calls below.
            if (copyColors)
            {
                CopyFillColor(source, target);
                CopyLineColor(source, target);
            }

            if (copyRotation)
            {
                target.Rotation = source.Rotation;
            }

            // Animation is copied before the source is deleted. The target's effects are then
            // sorted and moved to the source's former indices, so the slide's timeline order stays
            // the same.
            if (sourceEffects.Count > 0)
            {
                Tblkn7EImrfFLwFE0Ty.EffectCopier.CopyShapeAnimation(source, target, false, false);
                source.Delete();
                sourceEffects = global::Formatting.AppState.GetAllEffects(target);
                sourceEffects = sourceEffects.OrderBy(item => item.Index).ToList();
                Tblkn7EImrfFLwFE0Ty.EffectCopier.GetInstance().MoveEffectsToPositions(sourceEffects, sourceEffectIndices);
            }
            else
            {
                source.Delete();
            }

            return target;
        }

        /// <summary>
        /// Copies each source tag onto the target through SetTag, using 1-based tag indices.
        /// </summary>
        public void CopyTags(Shape source, Shape target)
        {
            if (source.Tags.Count <= 0)
            {
                return;
            }

            for (var i = 1; i <= source.Tags.Count; i++)
            {
                global::Formatting.AppState.SetTag(target, source.Tags.Name(i), source.Tags.Value(i));
            }
        }

        public void CopyPictureEffects(Shape source, Shape target)
        {
            try
            {
                // Does nothing in WPS, or in PowerPoint when appVersion as an int is 2 or less.
                if ((global::AppContext.AppAccessor.GetCurrent().AppType == SyvoMex.TaldeMex.ApplicationType.APP_POWERPOINT &&
                     (int)global::AppContext.AppAccessor.GetCurrent().appVersion <= 2) ||
                    (global::AppContext.AppAccessor.GetCurrent().AppType ==
                     SyvoMex.TaldeMex.ApplicationType.APP_WPS))
                {
                    return;
                }

                if (source.Fill.PictureEffects.Count <= 0)
                {
                    return;
                }

                // Effects are copied only to targets that are pictures or that have a picture or
                // texture fill.
                if (target.Type == MsoShapeType.msoPicture ||
                    target.Fill.Type == MsoFillType.msoFillTextured ||
                    target.Fill.Type == MsoFillType.msoFillPicture)
                {
                    if (target.Fill.PictureEffects.Count > 0)
                    {
                        try
                        {
                            // Index 1 is deleted repeatedly because the collection renumbers after
                            // each delete. Deleting by a rising index would skip every other
                            // effect.
                            while (target.Fill.PictureEffects.Count > 0)
                            {
                                target.Fill.PictureEffects[1].Delete();
                            }
                        }
                        catch
                        {
                        }
                    }

                    for (var i = 1; i <= source.Fill.PictureEffects.Count; i++)
                    {
                        var sourceEffect = source.Fill.PictureEffects[i];
                        try
                        {
                            // Each source effect is inserted as a new effect of the same type. Its
                            // parameters are copied one to one, up to the smaller of the two
                            // parameter counts. A failure on one effect does not stop the rest.
                            var insertedEffect = target.Fill.PictureEffects.Insert(sourceEffect.Type);
                            for (var j = 1; j <= insertedEffect.EffectParameters.Count; j++)
                            {
                                if (j > sourceEffect.EffectParameters.Count)
                                {
                                    break;
                                }

                                insertedEffect.EffectParameters[j].Value =
                                    sourceEffect.EffectParameters[j].Value;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
