/*
 * Holds the ShapeArranger helpers for four jobs: changing shapes' stacking order, deciding whether
 * two PowerPoint shape references denote the same shape, turning shapes into pasted PNG or JPG
 * pictures, and adding pictures, media or a radial diagram to slides. The identity helpers build
 * on one another: GetShapeContainerKind classifies a shape's parent, IsSameContainer compares two
 * parents, IsSameShape adds an Id comparison, and the list and range lookups call IsSameShape for
 * each element. The paste helpers copy through PowerPointHelper2, paste with PasteSpecial onto the
 * owning slide, and re-centre the result. Several z-order steps run only while the FileOwnership
 * feature gate reports the feature as available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Drawing;
using System.IO;
using PowerPointTools2;
using OfficeFeatures;
using Telemetry.Usage;
using PowerPointClipboard;
using Layout;
using Conversion;
using App.Animation.Shared;
using Resources3;

namespace ShapeArrangement
{
    partial class ShapeArranger
    {
        #region Shape Folder Functions

        //sorting
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetShapeZOrder(Shape shape, int z_index)
        {
            // With no parent shape collection there is no count to clamp against, so the method
            // does nothing.
            var shapes = PowerPointHelpers.GetParentShapes(shape);
            if (shapes == null)
                return;

            // Targets at or below 1 go straight to the back and targets at or above the collection
            // count go straight to the front, so out-of-range values such as 0 or 99 are clamped.
            // Only positions strictly between these take the stepwise path below.
            if (z_index <= 1)
                shape.ZOrder(MsoZOrderCmd.msoSendToBack);
            else if (z_index >= shapes.Count)
                shape.ZOrder(MsoZOrderCmd.msoBringToFront);
            else
            {
                // Stepwise moves happen only when the feature gate allows them. Otherwise a middle
                // target leaves the shape where it is.
                if(FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.FileOwnership))
                {
                    var currentZ = PowerPointHelpers.FindShapeIndex(shape);
                    if(currentZ != z_index)
                    {
                        // The shape moves one step per unit of distance. For example, currentZ 2
                        // and z_index 5 give three BringForward calls, while currentZ 6 and
                        // z_index 3 give three SendBackward calls.
                        for(var i=0; i<Math.Abs(z_index-currentZ); ++i)
                        {
                            shape.ZOrder(z_index > currentZ ? MsoZOrderCmd.msoBringForward : MsoZOrderCmd.msoSendBackward);
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetShapesZOrder(List<Shape> sp_list, int z_index)
        {
            // The whole batch is skipped when the feature gate is off, so no shape in the list
            // moves.
            if(FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.FileOwnership))
            {
                // The list is sorted ascending by GetShapeZOrderIndex and then reversed, so shapes
                // are repositioned from the highest index to the lowest. Each shape is given the
                // same target z_index.
                sp_list = sp_list.OrderBy(p => GetShapeZOrderIndex(p)).ToList();
                sp_list.Reverse();
                foreach(var sp in sp_list)
                {
                    SetShapeZOrder(sp, z_index);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Shape> OrderShapesByAnimation(List<Shape> sp_list)
        {
            // When none of the shapes has a main effect, the caller's own list instance is
            // returned unchanged.
            var effect_list = PowerPointHelpers.GetMainEffectsForShapes(sp_list);
            if(effect_list.Count == 0)
                return sp_list;

            List<Shape> result = new List<Shape>();
            // Effects are put into the order given by GetEffectIndex6. A shape's place in the
            // result is taken from its first effect in that order, and later effects of the same
            // shape are skipped by the reference check.
            effect_list = effect_list.OrderBy(p => GetEffectIndex6(p)).ToList();
            foreach(var effect in effect_list)
            {
                if(result.FindIndex(p => ReferenceEquals(p, effect.Shape)) == -1)
                    result.Add(effect.Shape);
            }
            // Shapes without any effect keep their original relative order and follow after every
            // animated shape. For example, [A, B, C] where only C and A are animated, in that
            // order, gives [C, A, B].
            foreach(var sp in sp_list)
            {
                if(result.FindIndex(p => ReferenceEquals(p, sp)) == -1)
                    result.Add(sp);
            }
            return result;
        }

        //checking duplication between 2 objects
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetShapeContainerKind(Shape sp)
        {
            // The result encodes the parent type: 3 for a master, 2 for a custom layout, 1 for a
            // slide or a Shapes collection, and 0 for anything else or when reading Parent throws.
            try
            {
                if(sp.Parent is Master)
                    return 3;
                if(sp.Parent is CustomLayout)
                    return 2;
                if((sp.Parent is Slide) || (sp.Parent is Shapes))
                    return 1;
            }
            catch { }
            return 0;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsSameContainer(Shape sp1, Shape sp2)
        {
            try
            {
                // Shapes of different container kinds can never share a container. Two shapes that
                // both classify as 0 fall through every branch and count as the same container.
                int container_type = GetShapeContainerKind(sp1);
                if(container_type != GetShapeContainerKind(sp2))
                    return false;

                if(container_type == 1)
                {
                    // Slide-level shapes must share the slide ID, the custom layout index and,
                    // unless the host is APP_WPS, the very same Master object.
                    var parent1 = PowerPointHelpers.GetOwningSlide(sp1);
                    var parent2 = PowerPointHelpers.GetOwningSlide(sp2);

                    if(parent1.SlideID != parent2.SlideID)
                    {
                        return false;
                    }

                    if(parent1.CustomLayout.Index != parent2.CustomLayout.Index)
                        return false;
                    if(AnimationStore.CurrentAnimation.AppType != SyvoMex.TaldeMex.ApplicationType.APP_WPS && !ReferenceEquals(parent1.Master, parent2.Master))
                        return false;
                }
                else if(container_type == 2)
                {
                    CustomLayout parent1 = sp1.Parent as CustomLayout;
                    CustomLayout parent2 = sp2.Parent as CustomLayout;

                    // Layout-level shapes need the same layout index and also the same layout
                    // object reference.
                    if(parent1.Index != parent2.Index)
                        return false;
                    if(!ReferenceEquals(parent1, parent2))
                        return false;
                }
                else if(container_type == 3)
                {
                    Master parent1 = sp1.Parent as Master;
                    Master parent2 = sp2.Parent as Master;
                    if(!ReferenceEquals(parent1, parent2))
                        return false;
                }
                // Any exception raised while reading parents, slides or layouts makes the
                // comparison report false rather than propagate.
                return true;
            }
            catch { }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsSameShape(Shape shape1, Shape shape2, bool bSameSlide = false)
        {
            // Identical references match at once, and this includes two nulls. A single null falls
            // through to the final false.
            if(ReferenceEquals(shape1, shape2))
                return true;

            if(shape1 != null && shape2 != null)
            {
                //make an exception for locked shape, they still could be got except id
                try
                {
                    // Reading Id is a probe: if either shape throws here, the shapes are treated
                    // as different before any container checks run.
                    var id1 = shape1.Id;
                    var id2 = shape2.Id;
                }
                catch
                {
                    return false;
                }

                int type = GetShapeContainerKind(shape1);
                if(type != GetShapeContainerKind(shape2))
                    return false;

                // Passing bSameSlide skips the container comparison, so only the container kind
                // and the Id must agree. Otherwise both the container and the Id must match.
                return ((bSameSlide) || IsSameContainer(shape1, shape2)) && shape1.Id == shape2.Id;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AreSameShapeLists(List<Shape> shape_list1, List<Shape> shape_list2, bool bSameSlide = false)
        {
            if(shape_list1 == null || shape_list2 == null)
                return false;
            // Lists of different length never match. Membership is then checked in one direction
            // only, each shape of the first list against the second list. As a result [A, A]
            // compared with [A, B] passes.
            if(shape_list1.Count != shape_list2.Count)
                return false;
            return shape_list1.All(shape => ListContainsShape(shape_list2, shape));
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RangeContainsShape(ShapeRange shape_range, Shape shape, bool bSameSlide = false)
        {
            // Each member of the range is compared with IsSameShape, so the result is true as soon
            // as one member matches.
            return shape_range.Cast<Shape>().Any(sp => IsSameShape(shape, sp, bSameSlide));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ListContainsShape(List<Shape> shape_list, Shape shape, bool bSameSlide = false)
        {
            return shape_list.Any(sp => IsSameShape(shape, sp, bSameSlide));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int IndexOfShapeInList(List<Shape> shape_list, Shape shape, bool bSameSlide = false)
        {
            // The index is zero-based to fit List indexing. -1 means no element matched.
            int index = 0;
            foreach(var sp in shape_list)
            {
                if(IsSameShape(shape, sp, bSameSlide))
                    return index;
                ++index;
            }
            return -1;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int IndexOfShapeInRange(ShapeRange shape_range, Shape shape, bool bSameSlide = false)
        {
            // The index starts at 1 so the result can be used directly as a ShapeRange index,
            // which is one-based. -1 still means no match.
            int index = 1;
            foreach(Shape sp in shape_range)
            {
                if(IsSameShape(shape, sp, bSameSlide))
                    return index; //for shape range direct
                ++index;
            }
            return -1;
        }

        #endregion

        #region Paste Relate

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape PasteShapeAsPng(Shape parent_sp, bool bMoveUpward = false)
        {
            // The copy goes through the clipboard, and PasteSpecial then places it onto the slide
            // that owns parent_sp as a single PNG picture. That picture is element 1 of the
            // returned range.
            PowerPointHelper2.CopyShape(parent_sp);

            var parent_slide = PowerPointHelpers.GetOwningSlide(parent_sp);
            var range = parent_slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);

            // The picture is centred on the source shape so that it covers the same area.
            CenterOnShape(range[1], parent_sp);
            if(FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.FileOwnership))
            {
                if(bMoveUpward)
                {
                    // The picture sits at ZOrderPosition count after pasting and is sent back
                    // count - index + 1 times. For example, a parent at 3 and a paste at 10 give 8
                    // SendBackward steps. This runs only when the gate is on and bMoveUpward is
                    // set.
                    int index = parent_sp.ZOrderPosition;
                    int count = range[1].ZOrderPosition;
                    for(int i = 0; i <= count - index; ++i)
                        range[1].ZOrder(MsoZOrderCmd.msoSendBackward);
                }
            }
            return range[1];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape PasteShapeAsJpg(Shape parent_sp, bool bMoveUpward = false)
        {
            // This does the same as PasteShapeAsPng except that the paste format is JPG.
            PowerPointHelper2.CopyShape(parent_sp);
            var parent_slide = PowerPointHelpers.GetOwningSlide(parent_sp);
            var range = parent_slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteJPG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);
            CenterOnShape(range[1], parent_sp);

            if(FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.FileOwnership))
            {
                if(bMoveUpward)
                {
                    int index = parent_sp.ZOrderPosition;
                    int count = range[1].ZOrderPosition;
                    for(int i = 0; i <= count - index; ++i)
                        range[1].ZOrder(MsoZOrderCmd.msoSendBackward);
                }
            }
            return range[1];
        }

        /// <summary>
        /// Common
        /// </summary>
        /// <param name="target_range">grouped or any objects</param>
        /// <param name="bMoveUpward">options to perform a zorder-upward sorting</param>
        /// <returns>return single shape</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape PasteRangeAsPng(ShapeRange target_range, bool bMoveUpward = false)
        {
            PowerPointHelper2.CopyShapeRange(target_range);
            // The range's parent is cast to Slide, so the paste target is the slide that holds the
            // ranged shapes.
            var parent_slide = target_range.Parent as Slide;
            var range = parent_slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);
            // The picture is centred on the shapes of the whole range rather than on a single
            // shape.
            CenterShapeOnShapes(range[1], target_range);

            if(FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.FileOwnership))
            {
                if(bMoveUpward)
                {
                    // The loop starts at the slide's shape count and finds the lowest
                    // ZOrderPosition among the ranged shapes. That value is the reference point
                    // for the backward steps that follow.
                    int index = parent_slide.Shapes.Count;
                    foreach(Shape sp in target_range)
                    {
                        if(sp.ZOrderPosition < index)
                            index = sp.ZOrderPosition;
                    }
                    int count = range[1].ZOrderPosition;
                    for(int i = 0; i <= count - index; ++i)
                        range[1].ZOrder(MsoZOrderCmd.msoSendBackward);
                }
            }
            return range[1];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape PasteRangeAsJpg(ShapeRange target_range, bool bMoveUpward = false)
        {
            // This does the same as PasteRangeAsPng except that the paste format is JPG.
            PowerPointHelper2.CopyShapeRange(target_range);
            var parent_slide = target_range.Parent as Slide;
            var range = parent_slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteJPG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse);
            CenterShapeOnShapes(range[1], target_range);

            if(FeatureGate.GetInstance().IsFeatureAvailable(FeatureGate.OfficeFeature.FileOwnership))
            {
                if(bMoveUpward)
                {
                    int index = parent_slide.Shapes.Count;
                    foreach(Shape sp in target_range)
                    {
                        if(sp.ZOrderPosition < index)
                            index = sp.ZOrderPosition;
                    }
                    int count = range[1].ZOrderPosition;
                    for(int i = 0; i <= count - index; ++i)
                        range[1].ZOrder(MsoZOrderCmd.msoSendBackward);
                }
            }
            return range[1];
        }
        #endregion

        #region Shape Drawing

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape AddPictureFromFile(string filename, float left = 0, float top = 0, float width = -1, float height = -1, bool bNewSlide = false)
        {
            Shape shape = null;
            try
            {
                // The picture is added only when slides are selected. Without a selection the
                // method returns null and adds nothing.
                if(PowerPointHelpers.HasSelectedSlides(null))
                {
                    // The first selected slide is taken, using index 1 because the collection is
                    // one-based. It is the target unless bNewSlide replaces it.
                    Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                    // An undo entry is opened before the insertion.
                    PowerPointHelpers.StartUndoEntry();
                    if(bNewSlide)
                    {
                        var presentation = PowerPointHelpers.GetActivePresentation();
                        // With bNewSlide, a blank slide is appended after the last slide and
                        // receives the picture instead of the selected slide.
                        slide = presentation.Slides.Add(presentation.Slides.Count + 1, PpSlideLayout.ppLayoutBlank);
                    }
                    // The picture is embedded rather than linked: LinkToFile is false and
                    // SaveWithDocument is true. The width and height arguments, -1 by default, are
                    // passed through unchanged.
                    var new_shape = slide.Shapes.AddPicture(filename,
                                        MsoTriState.msoFalse,
                                        MsoTriState.msoTrue,
                                        left, top, width, height);
                    shape = new_shape;
                }
            }
            catch(Exception)
            {
                // Any failure, such as a missing file or an unreadable format, gives null instead
                // of an exception.
                shape = null;
            }
            return shape;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape AddMediaFromFile(string filename, float left = 0, float top = 0, float width = -1, float height = -1)
        {
            Shape shape = null;
            try
            {
                if(PowerPointHelpers.HasSelectedSlides(null))
                {
                    Slide slide = PowerPointHelpers.GetSelectedSlides()[1];
                    PowerPointHelpers.StartUndoEntry();
                    // This follows the same selection and undo steps as AddPictureFromFile, but
                    // inserts the file as an embedded media object and offers no new-slide option.
                    var new_shape = slide.Shapes.AddMediaObject2(filename, MsoTriState.msoFalse, MsoTriState.msoTrue,
                                        left, top, width, height);
                    shape = new_shape;
                }
            }
            catch(Exception)
            {
                shape = null;
            }
            return shape;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape AddPictureToSlide(Slide slide, string filename, float left = 0, float top = 0, float width = -1, float height = -1)
        {
            Shape shape = null;
            try
            {
                {
                    // The caller supplies the slide, so no selection check is made. Any exception
                    // still results in null.
                    PowerPointHelpers.StartUndoEntry();
                    var new_shape = slide.Shapes.AddPicture(filename,
                                        MsoTriState.msoFalse,
                                        MsoTriState.msoTrue,
                                        left, top, width, height);
                    shape = new_shape;
                }
            }
            catch(Exception)
            {
                shape = null;
            }
            return shape;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopySelectionAsImage(bool isjpg = false)
        {
            // A usage event is recorded first, with a different set of string-table entries for
            // JPG and PNG.
            if(isjpg)
                UsageTracker.GetInstance().Record(StringTable.GetString2(63258), StringTable.GetString2(63266), StringTable.GetString2(63276), StringTable.GetString2(63282));
            else
                UsageTracker.GetInstance().Record(StringTable.GetString2(63258), StringTable.GetString2(63304), StringTable.GetString2(63276), StringTable.GetString2(63314));

            var selectedShapes = PowerPointHelpers.GetSelectedShapeRange();
            // Holding Shift exports the selection to a file instead of pasting a picture. The file
            // goes to the desktop with a name made from the current file time and the matching
            // extension, and Explorer opens with the file selected if it was written. The method
            // then returns.
            if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
            {
                string desktopFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                string picturePath = desktopFolderPath + string.Format("\\TaldeMexMagic-SaveAs-{0}{1}", DateTime.Now.ToFileTime(), isjpg ? ".jpg" : ".png");
                PowerPointHelper2.ExportShapeRange(selectedShapes, picturePath, !isjpg);
                if(File.Exists(picturePath))
                {
                    System.Diagnostics.Process.Start("Explorer", "/select," + picturePath);
                }
                return;
            }
            Slide srcSlide = selectedShapes.Parent as Slide;
            // The bounds and the list of original shapes are captured before the paste, so they
            // describe only the selection and not the new picture.
            RectangleF selectionAway = GeometryHelper.GetShapeRangeBounds(selectedShapes, 1, 1);
            List<Shape> delete_list = ListShapes(selectedShapes);
            PowerPointHelper2.CopyShapeRange(selectedShapes);

            var shape_range = srcSlide.Shapes.PasteSpecial(
                                isjpg ? PpPasteDataType.ppPasteJPG : PpPasteDataType.ppPastePNG,
                                MsoTriState.msoFalse,
                                "",
                                0,
                                "",
                                MsoTriState.msoFalse);
            // The picture's centre is moved to the centre of the captured selection bounds. For
            // example, bounds with Left 100, Top 50, Width 200 and Height 80 give a centre of
            // (200, 90).
            MoveShapeCenterTo(shape_range[1], new PointF(selectionAway.Left + selectionAway.Width / 2, selectionAway.Top + selectionAway.Height / 2));

            // Holding Control, checked after the paste, deletes the original shapes so that only
            // the picture remains.
            if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
            {
                foreach(Shape sp in delete_list)
                {
                    sp.Delete();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Shape AddRadialDiagram(Slide slide, int count, float width, float height, float cx, float cy, bool bDrawCircle, bool bRect, bool bNumber)
        {
            /*
             * Slide slide: slide to draw
             * int count: sectors of round picture
             * float width: width of round picture
             * float height: height of round picture
             * float cx: center x  and cy: center y of the picture
             * bool bDrawCircle: if false, a single oval is left unfilled
             * bool bRect: if true, we draw arcs instead of pie sectors
             * bool bNumber: if true, we add a text box for each sector
             */

            if(count == 1)
            {
                // A count of 1 produces a single oval centred on (cx, cy), with its fill hidden
                // when bDrawCircle is false. This branch, like a count of 0 or less, ends at the
                // final return null rather than returning the oval.
                var shape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeOval, cx - width / 2, cy - height / 2, width, height);
                if(!bDrawCircle)
                    shape.Fill.Visible = MsoTriState.msoFalse;
            }
            else if(count > 1)
            {
                // The sectors share the circle equally and start at -90 degrees. For example,
                // count 4 gives the sector spans -90..0, 0..90, 90..180 and 180..270.
                float angle = 360.0f / count;
                float current_angle = -90.0f;
                List<Shape> del_shapes = new List<Shape>();

                // The loop form i-- > 0 runs exactly count times. Each pass sets Adjustments 1 and
                // 2 to a sector's start and end angle on a full-size pie or arc.
                for(int i = count; i-- > 0;)
                {
                    var shape = slide.Shapes.AddShape(bRect ? MsoAutoShapeType.msoShapeArc : MsoAutoShapeType.msoShapePie,
                        cx - width / 2,
                        cy - height / 2,
                        width,
                        height);
                    shape.Adjustments[1] = current_angle;
                    shape.Adjustments[2] = current_angle + angle;
                    current_angle += angle;
                    del_shapes.Add(shape);
                }

                Shape text;
                if(bNumber)
                {
                    // Labels are aimed at the middle of each sector. For count 4 the angles are
                    // -45, 45, 135 and 225.
                    current_angle = -90.0f + angle / 2;
                    for(int i = count; i-- > 0;)
                    {
                        // Each label is a full-width, 20-point-high textbox centred vertically on
                        // cy. Rotating it therefore turns it about the diagram centre.
                        text = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                            cx - width / 2, cy - 10, width, 20);
                        text.TextFrame2.TextRange.Text = "";
                        text.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(Color.White);
                        // Angles in [-90, 90) keep their rotation and align right. Other angles
                        // are turned by 180 degrees and align left, so the text is not upside
                        // down. For example, 135 becomes 315 and 225 becomes 45.
                        if(current_angle >= -90.0f && current_angle < 90.0f)
                        {
                            text.Rotation = current_angle;
                            text.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignRight;
                        }
                        else
                        {
                            text.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignLeft;
                            if(current_angle >= 90.0f && current_angle <= 180.0f)
                            {
                                text.Rotation = current_angle + 180.0f;
                            }
                            else
                            {
                                text.Rotation = current_angle - 180.0f;
                            }
                        }
                        del_shapes.Add(text);
                        current_angle += angle;
                    }
                }

                // The first shape replaces the current selection and every other shape is added to
                // it. Grouping that selection then joins all sectors and labels into one returned
                // shape.
                del_shapes[0].Select(MsoTriState.msoTrue);
                for(int i = 1; i < del_shapes.Count; ++i)
                    del_shapes[i].Select(MsoTriState.msoFalse);
                var group = PowerPointHelpers.GetSelectedShapeRange().Group();
                // When the diagram uses pie sectors and bDrawCircle is false, the whole group is
                // made invisible.
                if(!bRect && !bDrawCircle)
                    group.Visible = MsoTriState.msoFalse;
                return group;
            }
            return null;
        }
        #endregion
    }
}
