/*
 * Builds copies of the selected shapes along each stored curve, then rotates, scales, recolors and
 * moves them into rings around a center point. Arrange first compares the current selection with
 * the stored state, then frames the work in either a slide-centered area or the bounds of a
 * reference shape. When copies are rebuilt, each curve gets LineWidth rings of points, and the
 * source shapes are duplicated in turn onto those points; the results are appended to
 * state.ConnectionGroups. A second pass reads those groups back, so its rotate, resize, recolor
 * and move steps act on whatever copies the state holds, even when this call made none. The
 * sampling helpers feed the first pass, while BuildPolylinePath, HasVisibleLineOrFill and
 * AdjustColorByOffsets serve the second.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using Layout;
using MotionPathEditing;
using PowerPointClipboard;
using PowerPointTools2;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Copies the shapes in selectedShapes along each stored path, then rotates, resizes, recolors and
        /// places the copies. Bits of generationModeFlags choose the steps: 1 rebuilds the copies,
        /// 2 rotates, 16 resizes, 4 changes transparency or color, and 8 moves the copies onto the
        /// transformed rings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Arrange(List<Shape> selectedShapes, int generationModeFlags)
        {
            // The stored selection is recorded again when there is no state, when the count
            // differs, or when any shape in selectedShapes is not in the stored set. The same shapes in a
            // different order count as unchanged.
            bool selectionChanged = this.state == null;
            if (!selectionChanged)
            {
                bool sameCount = this.state.Shapes.Count == selectedShapes.Count;
                if (sameCount)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape element in selectedShapes)
                    {
                        // IndexOfShapeInList is asked about each shape in selectedShapes in turn,
                        // and the first miss ends the scan early, since one missing shape already
                        // means the selection changed.
                        bool notRecorded = GetInstance().IndexOfShapeInList(this.state.Shapes, element, false) == -1;
                        if (notRecorded)
                        {
                            selectionChanged = true;
                            break;
                        }
                    }
                }
                else
                {
                    selectionChanged = true;
                }
            }
            if (selectionChanged)
            {
                // The second argument is !UseStoredPaths as it stands before the fewer-than-two
                // adjustment below, because that adjustment runs after this call.
                this.RecordShapeSelection(selectedShapes, !this.LayoutOptions.UseStoredPaths);
            }
            // With fewer than two shapes there is nothing left to serve as a reference once a
            // shape is copied, so UseStoredPaths is forced on. In that mode every shape in selectedShapes is
            // copied.
            if (!this.LayoutOptions.UseStoredPaths && selectedShapes.Count < 2)
            {
                // The change is written to LayoutOptions, so it holds for later calls as well;
                // this method never sets it back.
                this.LayoutOptions.UseStoredPaths = true;
            }
            SizeF size = PowerPointHelpers.GetSlideSize();
            // Default frame: a MaxCellSize rectangle centered on the slide. Example: a 960x540
            // slide and a MaxCellSize of 200x100 give Left 380, Top 220, 200 wide and 100 high.
            // The center of this frame later serves as the pivot for angles, ring scaling and
            // re-centering.
            RectangleF area = new RectangleF(size.Width / 2f - this.LayoutOptions.MaxCellSize.Width / 2f, size.Height / 2f - this.LayoutOptions.MaxCellSize.Height / 2f, this.LayoutOptions.MaxCellSize.Width, this.LayoutOptions.MaxCellSize.Height);
            // Without a reference shape, the current tick count fills the first tag field, which
            // gives each call its own time-based value.
            string itemId = DateTime.Now.Ticks.ToString();
            bool hasBoardShape = !this.LayoutOptions.UseStoredPaths;
            // In reference mode, the last shape in selectedShapes is the reference. Its Id goes into the
            // tags, and its bounds replace the area.
            if (hasBoardShape)
            {
                Shape shape = selectedShapes[selectedShapes.Count - 1];
                itemId = shape.Id.ToString();
                area = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
            }
            // The undo entry is opened before any shape is deleted or duplicated, so all of those
            // edits come after it.
            PowerPointHelpers.StartUndoEntry();
            List<Shape> sourceShapes = new List<Shape>();
            // In reference mode the last shape is left out, so it is never duplicated. Example:
            // four selected shapes give three sources.
            int sourceCount = this.LayoutOptions.UseStoredPaths ? selectedShapes.Count : (selectedShapes.Count - 1);
            for (int i = 0; i < sourceCount; i++)
            {
                sourceShapes.Add(selectedShapes[i]);
            }
            bool rebuildCopies = (generationModeFlags & 1) != 0;
            if (rebuildCopies)
            {
                // Existing copies are removed before new ones are made. The loop then appends one
                // entry per curve to ConnectionGroups, so each entry's index lines up with
                // NodeSegments and NodePoints.
                this.DeleteShapes();
                for (int curveIndex = 0; curveIndex < this.state.NodeSegments.Count; curveIndex++)
                {
                    List<PathSection> curve = this.state.NodeSegments[curveIndex];
                    List<PointF> path = this.state.NodePoints[curveIndex];
                    // An empty section list or point list ends the whole call once the message is
                    // shown. Copies already made for earlier curves stay on the slide and in
                    // ConnectionGroups, and the second pass does not run.
                    if (curve.Count == 0 || path.Count == 0)
                    {
                        Dialogs3.MessageDisplay.Show2("Error! Object not loaded!", null, "HyperTransform", Dialogs3.MessageDisplay.MessageButtons.OK, true, true, "Error", "Error", -1, false, "Error", false, Dialogs3.MessageDisplay.MessageIcon.Error, "", false);
                        return;
                    }
                    List<List<ArrangeState.PlacedShape>> objs = new List<List<ArrangeState.PlacedShape>>();
                    // Each i2 is one ring. Ring 0 uses the stored points or the base sampling, and
                    // larger i2 values raise the sampling count through MaxRows.
                    for (int i2 = 0; i2 < this.LayoutOptions.LineWidth; i2++)
                    {
                        List<PointF> points = null;
                        // With smooth corners or a border, the points come from resampling the
                        // measured path sections rather than from the stored node points.
                        if (this.LayoutOptions.UseSmoothCorners || this.LayoutOptions.ShowBorder)
                        {
                            points = new List<PointF>();
                            List<MotionPathEditor.MeasuredSegment> beziers = new List<MotionPathEditor.MeasuredSegment>();
                            foreach (PathSection element2 in curve)
                            {
                                // Line sections need at least two points and curve sections at
                                // least four. Sections that fall short, or that have another kind,
                                // are left out of the measured list. A curve's length is
                                // approximated with 100 samples.
                                bool isLine = element2.Kind == PathSection.SectionKind.Section_Line && element2.Points.Count >= 2;
                                if (isLine)
                                {
                                    beziers.Add(new MotionPathEditor.MeasuredSegment(MotionPathEditor.SegmentKind.Line, element2.Points, (float)GeometryHelper.GetPointDistance(element2.Points[0], element2.Points[1])));
                                }
                                else
                                {
                                    bool isCurve = element2.Kind == PathSection.SectionKind.Section_Curve && element2.Points.Count >= 4;
                                    if (isCurve)
                                    {
                                        beziers.Add(new MotionPathEditor.MeasuredSegment(MotionPathEditor.SegmentKind.Curve, element2.Points, (float)GeometryHelper.GetBezierLength(element2.Points[0], element2.Points[1], element2.Points[2], element2.Points[3], 100)));
                                    }
                                }
                            }
                            // splitInto is the count handed to SampleSegments. With ShowBorder it
                            // is i2*MaxRows+ZoomFactor, and it stays 1 when ZoomFactor is not
                            // positive. Without ShowBorder, the same sum is multiplied by the
                            // number of stored points. Example: 8 points, i2=1, MaxRows=2 and
                            // ZoomFactor=3 give 8*5 = 40.
                            int splitInto = 1;
                            bool showBorder = this.LayoutOptions.ShowBorder;
                            if (showBorder)
                            {
                                if (this.LayoutOptions.ZoomFactor > 0)
                                {
                                    splitInto = i2 * this.LayoutOptions.MaxRows + this.LayoutOptions.ZoomFactor;
                                }
                            }
                            else
                            {
                                splitInto = path.Count * (i2 * this.LayoutOptions.MaxRows + this.LayoutOptions.ZoomFactor);
                            }
                            this.SampleSegments(splitInto, beziers, ref points);
                        }
                        else
                        {
                            if (i2 == 0)
                            {
                                // Ring 0 uses the stored point list object itself, not a copy of
                                // it.
                                points = path;
                            }
                            else
                            {
                                // Outer rings are resampled per section only when dashed lines
                                // with MaxRows above zero, or a ZoomFactor above 1, call for it.
                                // Otherwise they share the stored points with ring 0. Dashed mode
                                // wins when both apply and passes i2*MaxRows+ZoomFactor-1 as both
                                // counts; for example, i2=2, MaxRows=3 and ZoomFactor=1 give 6.
                                if (this.LayoutOptions.ZoomFactor > 1 || (this.LayoutOptions.UseDashedLines && this.LayoutOptions.MaxRows > 0))
                                {
                                    points = new List<PointF>();
                                    if (this.LayoutOptions.UseDashedLines && this.LayoutOptions.MaxRows > 0)
                                    {
                                        this.SampleSectionPoints(curve, i2 * this.LayoutOptions.MaxRows + this.LayoutOptions.ZoomFactor - 1, i2 * this.LayoutOptions.MaxRows + this.LayoutOptions.ZoomFactor - 1, ref points);
                                    }
                                    else
                                    {
                                        if (this.LayoutOptions.ZoomFactor > 1)
                                        {
                                            this.SampleSectionPoints(curve, this.LayoutOptions.ZoomFactor - 1, this.LayoutOptions.ZoomFactor - 1, ref points);
                                        }
                                    }
                                }
                                else
                                {
                                    points = path;
                                }
                            }
                        }
                        // Collects this ring's copies in point order, which is the order the
                        // second pass relies on when it pairs copies with transformed points by
                        // index.
                        List<ArrangeState.PlacedShape> newList = new List<ArrangeState.PlacedShape>();
                        int i3 = 0;
                        // The source shapes are used in turn, one per point, and the cycle repeats
                        // until every point has a copy. If sourceShapes is empty, no copy is made and the
                        // loop does not run.
                        while (i3 < points.Count && sourceShapes.Count > 0)
                        {
                            bool isEnd = false;
                            // Example: with sources A and B and five points, the copies are A, B,
                            // A, B, A. isEnd ends both loops as soon as the fifth point is used,
                            // even partway through a cycle.
                            for (int i4 = 0; i4 < sourceShapes.Count; i4++)
                            {
                                int shapeId = sourceShapes[i4].Id;
                                string itemID = shapeId.ToString();
                                // Each duplicate is named through TagShapeName and stored with its
                                // source shape and its point, so later steps can reach both shapes
                                // and the point.
                                Microsoft.Office.Interop.PowerPoint.Shape duplicate = PowerPointHelper2.DuplicateShape(sourceShapes[i4], false);
                                TagShapeName(duplicate, -1, "Draw");
                                newList.Add(new ArrangeState.PlacedShape(sourceShapes[i4], duplicate, points[i3]));
                                // Tag layout: a fixed prefix, then the reference Id or tick value,
                                // the source shape Id, the curve index and the point index, each
                                // followed by ##. Example: reference 12, source 7, curve 0 and
                                // point 3 give the prefix followed by 12##7##0##3##. The point
                                // index is read before i3 is advanced.
                                string itemId2 = string.Format("HyperTransformAnimationV4##template##{0}##{1}##{2}##{3}##", new object[]
                                {
                                    itemId,
                                    itemID,
                                    curveIndex.ToString(),
                                    i3.ToString()
                                });
                                PowerPointHelpers.SetShapeTag(duplicate, "templateID", itemId2);
                                i3++;
                                bool pointsUsed = i3 >= points.Count;
                                if (pointsUsed)
                                {
                                    isEnd = true;
                                    break;
                                }
                            }
                            bool reachedEnd = isEnd;
                            if (reachedEnd)
                            {
                                break;
                            }
                        }
                        objs.Add(newList);
                    }
                    // Adds one entry per curve, holding LineWidth ring lists. The second pass
                    // indexes this by curve and then by ring.
                    this.state.ConnectionGroups.Add(objs);
                }
            }
            // The pivot is the frame's center, either the slide-centered area or the reference
            // shape's middle.
            PointF center = new PointF(area.Left + area.Width / 2f, area.Top + area.Height / 2f);
            for (int segmentIndex = 0; segmentIndex < this.state.NodeSegments.Count; segmentIndex++)
            {
                List<PointF> path2 = this.state.NodePoints[segmentIndex];
                // Gives the angle in degrees from the center to the curve's first stored point,
                // then remaps it. Values in [-180, 90] gain 270, and values above 90 become 180
                // minus the angle. Examples: a point straight to the right of the center gives 0,
                // then 270; a point below it (slide Y grows downward) gives 90, then 360; a point
                // at 135 gives 45. Only rotation modes 1 and 2 use it.
                double rotate = Math.Atan2((double)(path2[0].Y - center.Y), (double)(path2[0].X - center.X)) * 180.0 / 3.1415926535897931;
                if (rotate >= -180.0 && rotate <= 90.0)
                {
                    rotate += 270.0;
                }
                else
                {
                    rotate = 180.0 - rotate;
                }
                // min and max are the smaller and larger DefaultCellSize sides, read as
                // percentages. A 50x150 size gives 0.5 and 1.5, the range used by the grid scale
                // modes.
                float min = Math.Min(this.LayoutOptions.DefaultCellSize.Height, this.LayoutOptions.DefaultCellSize.Width) / 100f;
                float max = Math.Max(this.LayoutOptions.DefaultCellSize.Height, this.LayoutOptions.DefaultCellSize.Width) / 100f;
                // A curve is skipped entirely when the state holds no copy group at its index.
                bool hasCopies = segmentIndex < this.state.ConnectionGroups.Count;
                if (hasCopies)
                {
                    List<List<ArrangeState.PlacedShape>> objs2 = this.state.ConnectionGroups[segmentIndex];
                    List<List<PointF>> lstPath = new List<List<PointF>>();
                    // This reads objs2[i5] for every ring up to LineWidth, so it relies on the
                    // groups having been built with at least that many rings.
                    for (int i5 = 0; i5 < this.LayoutOptions.LineWidth; i5++)
                    {
                        List<PointF> points2 = new List<PointF>();
                        foreach (ArrangeState.PlacedShape placedShape in objs2[i5])
                        {
                            points2.Add(placedShape.AnchorPoint);
                        }
                        // When ShadowShows is on, i5*MinHeight points are added to both the width
                        // and the height of each resized copy. Outer rings therefore grow by a
                        // fixed amount, and ring 0 gets none.
                        float deviation = this.LayoutOptions.ShowShadows ? ((float)i5 * this.LayoutOptions.MinHeight) : 0f;
                        // A new generator is made for each ring. It feeds both the random rotation
                        // mode and the random scale mode.
                        Random rand = new Random(new RNGCryptoServiceProvider().GetHashCode());
                        for (int i6 = 0; i6 < points2.Count; i6++)
                        {
                            try
                            {
                                Microsoft.Office.Interop.PowerPoint.Shape copy = objs2[i5][i6].SecondShape;
                                // The aspect lock is switched off so width and height can be set
                                // separately below. The saved value is put back once the copy is
                                // finished.
                                MsoTriState lockAspectRatio = copy.LockAspectRatio;
                                copy.LockAspectRatio = MsoTriState.msoFalse;
                                // Rotation needs both flag 2 and AllowResize.
                                bool rotateCopies = (generationModeFlags & 2) != 0 && this.LayoutOptions.AllowResize;
                                if (rotateCopies)
                                {
                                    // MinColumns picks the rotation rule. Value 1 spreads angles
                                    // evenly forward from rotate, 2 runs them backward, 3 adds a
                                    // random angle, and any other value aims the copy along the
                                    // path. Modes 1 to 3 add to the existing rotation, while the
                                    // last mode replaces it.
                                    if (this.LayoutOptions.MinColumns == 1)
                                    {
                                        // Example: with four points and rotate at 270, copy 1 gets
                                        // 90+270 = 360 added to its rotation.
                                        copy.Rotation += (float)(360.0 / (double)points2.Count * (double)i6 + rotate);
                                    }
                                    else
                                    {
                                        if (this.LayoutOptions.MinColumns == 2)
                                        {
                                            // Counts down instead: with four points, copy 1 gets
                                            // 3*90 plus rotate added.
                                            copy.Rotation += (float)(360.0 / (double)points2.Count * (double)(points2.Count - i6) + rotate);
                                        }
                                        else
                                        {
                                            if (this.LayoutOptions.MinColumns == 3)
                                            {
                                                copy.Rotation += (float)(rand.NextDouble() * 360.0);
                                            }
                                            else
                                            {
                                                // Points each copy from its own point toward the
                                                // next one, and the last copy uses the direction
                                                // from the previous point. Mode 4 then turns copies
                                                // that are wider than tall by 90 degrees; any other
                                                // value turns copies that are taller than wide.
                                                copy.Rotation = (float)((i6 != points2.Count - 1) ? GeometryHelper.GetAngleDegrees(points2[i6], points2[i6 + 1]) : GeometryHelper.GetAngleDegrees(points2[i6 - 1], points2[i6]));
                                                if (this.LayoutOptions.MinColumns == 4)
                                                {
                                                    if (copy.Width > copy.Height)
                                                    {
                                                        copy.Rotation += 90f;
                                                    }
                                                }
                                                else
                                                {
                                                    if (copy.Width < copy.Height)
                                                    {
                                                        copy.Rotation += 90f;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                bool resizeCopies = (generationModeFlags & 16) != 0;
                                if (resizeCopies)
                                {
                                    // scale stays 1 when ShowGrid is off, so only deviation is
                                    // added. MinRows 1 draws a random scale between min and max, 2
                                    // grows with the copy index, and any other value shrinks with
                                    // it. Example with min 0.5, max 1.5 and four points: mode 2
                                    // gives 0.5, 0.75, 1.0 and 1.25, and the falling mode gives
                                    // 1.5, 1.25, 1.0 and 0.75.
                                    float scale = 1f;
                                    bool showGrid = this.LayoutOptions.ShowGrid;
                                    if (showGrid)
                                    {
                                        if (this.LayoutOptions.MinRows == 1)
                                        {
                                            scale = (float)((double)min + (double)(max - min) * rand.NextDouble());
                                        }
                                        else
                                        {
                                            if (this.LayoutOptions.MinRows == 2)
                                            {
                                                scale = min + (max - min) / (float)points2.Count * (float)i6;
                                            }
                                            else
                                            {
                                                scale = min + (max - min) / (float)points2.Count * (float)(points2.Count - i6);
                                            }
                                        }
                                    }
                                    // Scaling starts from the copy's current size, so repeated
                                    // calls that do not rebuild the copies compound the change.
                                    copy.Width = copy.Width * scale + deviation;
                                    copy.Height = copy.Height * scale + deviation;
                                }
                                bool recolorCopies = (generationModeFlags & 4) != 0;
                                if (recolorCopies)
                                {
                                    // Fill and line each have their own try block, so a failure on
                                    // one does not stop the other.
                                    try
                                    {
                                        // Called here with false for the fill; the line block
                                        // below passes true.
                                        bool fillVisible = this.HasVisibleLineOrFill(copy, false);
                                        if (fillVisible)
                                        {
                                            if (this.LayoutOptions.ShowLabels || this.LayoutOptions.ShowHiddenShapes)
                                            {
                                                // Transparency grows by MinWidth percent per copy
                                                // index when labels are on with SpacingRows at 1. It
                                                // also grows by PaddingLeft percent per ring when
                                                // hidden shapes are on with MaxColumns at 0.
                                                // Example: i6=3 and MinWidth 10 give 0.3.
                                                float incTransparency = 0f;
                                                if (this.LayoutOptions.ShowLabels && this.LayoutOptions.SpacingRows == 1)
                                                {
                                                    incTransparency += (float)((double)i6 * (this.LayoutOptions.MinWidth / 100.0));
                                                }
                                                if (this.LayoutOptions.ShowHiddenShapes && this.LayoutOptions.MaxColumns == 0)
                                                {
                                                    incTransparency += (float)((double)i5 * (this.LayoutOptions.PaddingLeft / 100.0));
                                                }
                                                // A negative sum is wrapped to 1 plus the sum, so
                                                // -0.3 becomes 0.7. The result is then added to the
                                                // current transparency and clamped to [0, 1].
                                                if (incTransparency < 0f)
                                                {
                                                    incTransparency = 1f + incTransparency;
                                                }
                                                // For a group, the change goes to each member's fill
                                                // rather than to the group itself.
                                                bool isGroup = copy.Type == MsoShapeType.msoGroup;
                                                if (isGroup)
                                                {
                                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in copy.GroupItems)
                                                    {
                                                        groupItem.Fill.Transparency = Math.Max(0f, Math.Min(1f, groupItem.Fill.Transparency + incTransparency));
                                                        // With the other setting of each switch (SpacingRows
                                                        // not 1, or MaxColumns not 0), the fore color is
                                                        // shifted by ring and copy index instead. One copy
                                                        // can get both changes when one switch picks
                                                        // transparency and the other picks color.
                                                        if ((this.LayoutOptions.ShowLabels && this.LayoutOptions.SpacingRows != 1) || (this.LayoutOptions.ShowHiddenShapes && this.LayoutOptions.MaxColumns != 0))
                                                        {
                                                            this.AdjustColorByOffsets(groupItem.Fill.ForeColor, i5, i6);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    copy.Fill.Transparency = Math.Max(0f, Math.Min(1f, copy.Fill.Transparency + incTransparency));
                                                    if ((this.LayoutOptions.ShowLabels && this.LayoutOptions.SpacingRows != 1) || (this.LayoutOptions.ShowHiddenShapes && this.LayoutOptions.MaxColumns != 0))
                                                    {
                                                        this.AdjustColorByOffsets(copy.Fill.ForeColor, i5, i6);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    try
                                    {
                                        // Applies the same rules as the fill block, this time to
                                        // the line's transparency and color.
                                        bool lineVisible = this.HasVisibleLineOrFill(copy, true);
                                        if (lineVisible)
                                        {
                                            if (this.LayoutOptions.ShowLabels || this.LayoutOptions.ShowHiddenShapes)
                                            {
                                                float incTransparency2 = 0f;
                                                if (this.LayoutOptions.ShowLabels && this.LayoutOptions.SpacingRows == 1)
                                                {
                                                    incTransparency2 += (float)((double)i6 * (this.LayoutOptions.MinWidth / 100.0));
                                                }
                                                if (this.LayoutOptions.ShowHiddenShapes && this.LayoutOptions.MaxColumns == 0)
                                                {
                                                    incTransparency2 += (float)((double)i5 * (this.LayoutOptions.PaddingLeft / 100.0));
                                                }
                                                if (incTransparency2 < 0f)
                                                {
                                                    incTransparency2 = 1f + incTransparency2;
                                                }
                                                bool isGroup = copy.Type == MsoShapeType.msoGroup;
                                                if (isGroup)
                                                {
                                                    foreach (Microsoft.Office.Interop.PowerPoint.Shape groupItem in copy.GroupItems)
                                                    {
                                                        groupItem.Line.Transparency = Math.Max(0f, Math.Min(1f, groupItem.Line.Transparency + incTransparency2));
                                                        if ((this.LayoutOptions.ShowLabels && this.LayoutOptions.SpacingRows != 1) || (this.LayoutOptions.ShowHiddenShapes && this.LayoutOptions.MaxColumns != 0))
                                                        {
                                                            this.AdjustColorByOffsets(groupItem.Line.ForeColor, i5, i6);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    copy.Line.Transparency = Math.Max(0f, Math.Min(1f, copy.Line.Transparency + incTransparency2));
                                                    if ((this.LayoutOptions.ShowLabels && this.LayoutOptions.SpacingRows != 1) || (this.LayoutOptions.ShowHiddenShapes && this.LayoutOptions.MaxColumns != 0))
                                                    {
                                                        this.AdjustColorByOffsets(copy.Line.ForeColor, i5, i6);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // Skipped if an exception leaves this block early.
                                copy.LockAspectRatio = lockAspectRatio;
                            }
                            catch (SystemException)
                            {
                            }
                        }
                        // Ring 0 with a PaddingTop of 0 keeps its shape and size. Its outline is
                        // only shifted so that its bounding box is centered on the pivot.
                        if (i5 == 0 && this.LayoutOptions.PaddingTop == 0f)
                        {
                            GraphicsPath path3 = this.BuildPolylinePath(points2);
                            RectangleF bounds = path3.GetBounds();
                            Matrix matrix = new Matrix();
                            matrix.Translate(center.X - (bounds.Left + bounds.Width / 2f), center.Y - (bounds.Top + bounds.Height / 2f), MatrixOrder.Append);
                            path3.Transform(matrix);
                            lstPath.Add(new List<PointF>(path3.PathPoints));
                        }
                        else
                        {
                            // expand is this ring's outward growth, i5*MaxWidth+PaddingTop. scale2
                            // is used below as a rotation angle in degrees, i5*MaxHeight when
                            // ShowNotes is on.
                            float expand = (float)i5 * this.LayoutOptions.MaxWidth + this.LayoutOptions.PaddingTop;
                            float scale2 = this.LayoutOptions.ShowNotes ? ((float)i5 * this.LayoutOptions.MaxHeight) : 0f;
                            bool showTitles = this.LayoutOptions.ShowTitles;
                            // With ShowTitles, each point is pushed away from the center by expand
                            // and then turned by scale2 around the center. The result is not
                            // re-centered.
                            if (showTitles)
                            {
                                List<PointF> tmp = new List<PointF>();
                                foreach (PointF point in points2)
                                {
                                    PointF left = new PointF(point.X, point.Y);
                                    GeometryHelper.ExtendPoint(center, ref left, expand);
                                    if (scale2 != 0f)
                                    {
                                        tmp.Add(GeometryHelper.RotatePoint(center, left, scale2));
                                    }
                                    else
                                    {
                                        tmp.Add(left);
                                    }
                                }
                                lstPath.Add(tmp);
                            }
                            else
                            {
                                GraphicsPath path4 = this.BuildPolylinePath(points2);
                                // Applies a uniform factor so the frame width grows by expand on
                                // each side. Example: a 400-wide area and an expand of 50 give
                                // 500/400 = 1.25. Scaling is done about the origin and rotation
                                // about the center; the translate below then moves the bounds
                                // center back onto the pivot, which cancels the drift caused by
                                // scaling about the origin.
                                float scalex = (expand * 2f + area.Width) / area.Width;
                                Matrix matrix2 = new Matrix();
                                matrix2.Scale(scalex, scalex, MatrixOrder.Append);
                                matrix2.RotateAt(scale2, center, MatrixOrder.Append);
                                path4.Transform(matrix2);
                                RectangleF bounds2 = path4.GetBounds();
                                Matrix matrix3 = new Matrix();
                                matrix3.Translate(center.X - (bounds2.Left + bounds2.Width / 2f), center.Y - (bounds2.Top + bounds2.Height / 2f), MatrixOrder.Append);
                                path4.Transform(matrix3);
                                lstPath.Add(new List<PointF>(path4.PathPoints));
                            }
                        }
                    }
                    // Moving needs flag 8 and one transformed ring for each stored ring, which
                    // holds when LineWidth equals the number of rings stored for this curve. Each
                    // copy goes to the point with the same index, and extra points or extra copies
                    // are left where they are.
                    bool moveOntoRings = (generationModeFlags & 8) != 0 && lstPath.Count == objs2.Count;
                    if (moveOntoRings)
                    {
                        for (int i7 = 0; i7 < lstPath.Count; i7++)
                        {
                            List<PointF> nPath = lstPath[i7];
                            List<ArrangeState.PlacedShape> nObjs = objs2[i7];
                            for (int i8 = 0; i8 < nPath.Count; i8++)
                            {
                                if (nObjs.Count > i8)
                                {
                                    Microsoft.Office.Interop.PowerPoint.Shape movedCopy = nObjs[i8].SecondShape;
                                    // Half the size is taken off Top and Left so the copy's center
                                    // lands on the point. The size used is the one after any
                                    // resize above.
                                    movedCopy.Top = nPath[i8].Y - movedCopy.Height / 2f;
                                    movedCopy.Left = nPath[i8].X - movedCopy.Width / 2f;
                                }
                            }
                        }
                    }
                }
            }
            try
            {
                // The copies are left unselected, so only the source shapes remain selected. If
                // sourceShapes is empty, the exception is swallowed.
                sourceShapes[0].Select(MsoTriState.msoTrue);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape sourceShape in sourceShapes)
                {
                    sourceShape.Select(MsoTriState.msoFalse);
                }
            }
            catch (Exception)
            {
            }
            bool keepBoardSize = !this.LayoutOptions.UseStoredPaths;
            if (keepBoardSize)
            {
                try
                {
                    // In reference mode the reference shape is added to the selection, and its
                    // current size is saved as MaxCellSize. That is the size of the slide-centered
                    // frame used when a later call runs without a reference.
                    selectedShapes[selectedShapes.Count - 1].Select(MsoTriState.msoFalse);
                    this.LayoutOptions.MaxCellSize = new SizeF(selectedShapes[selectedShapes.Count - 1].Width, selectedShapes[selectedShapes.Count - 1].Height);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
