/*
 * Turns a PowerPoint shape's outline into new geometry: evenly spaced sample points, one freeform
 * per path section, one freeform per Delaunay triangle, or one combined freeform per subpath. The
 * outline comes from helpers (MotionPathEditor, ApproximateShapeSegments,
 * Get_Points_StraightAndCurve) as lists of line and curve sections. These sections are replayed
 * through a FreeformBuilder on the shape's own slide. Each method that adds shapes starts an undo
 * entry first, and the merging steps select the new pieces before running a union or combine
 * command. LeastCommonMultiple sizes the splitting so that the pieces can later be merged in equal
 * groups.
 */
using Layout;
using Microsoft.Office.Interop.PowerPoint;
using MotionPathEditing;
using Geometry.Delaunay;
using PowerPointTools2;
using SlideAnimationAlignment;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Places points about Distance apart along every line and cubic curve segment of every
        /// subpath, in path order, and returns them in one flat list. Distance must be positive,
        /// since it divides each segment's length.
        /// </summary>
        public List<PointF> SamplePathPoints(Shape shape, int Distance)
        {
            PowerPointHelpers.StartUndoEntry();
            List<PointF> result = new List<PointF>();
            PointF empty = PointF.Empty;
            string svgPath = "";
            // The shape's outline is first turned into path text; if that text comes back empty,
            // no segments are measured and the method returns an empty list.
            EffectAligner.GetInstance().ConvertShapeToPath(shape, out svgPath, ref empty, 0f);
            if (svgPath != "")
            {
                MotionPathEditor motionPathEditor = new MotionPathEditor(svgPath);
                List<List<MotionPathEditor.MeasuredSegment>> subpaths = new List<List<MotionPathEditor.MeasuredSegment>>();
                // Fills subpaths with one list of measured segments per subpath, each segment
                // carrying a Kind and its Points.
                motionPathEditor.MeasureShapeSubpaths(shape, ref subpaths);
                foreach (List<MotionPathEditor.MeasuredSegment> subpath in subpaths)
                {
                    foreach (MotionPathEditor.MeasuredSegment segment in subpath)
                    {
                        if (segment.Points.Count > 0)
                        {
                            if (segment.Kind == MotionPathEditor.SegmentKind.Line)
                            {
                                double length = GeometryHelper.GetPointDistance(segment.Points[0], segment.Points[1]);
                                // The count is truncated. For example, length 50 and Distance 20
                                // give 2 points with step 0.5, at t = 0 and t = 0.5. Because t = 1
                                // is never reached, a segment's end point is not sampled here and
                                // comes from the next segment's start. A segment shorter than
                                // Distance gives a count of 0, so its loop never runs.
                                int pointCount = (int)(length / Distance);
                                float step = 1f / pointCount;
                                for (int i = 0; i < pointCount; i++)
                                {
                                    PointF linePoint = GeometryHelper.GetPointAlongLine(step * i, segment.Points[0], segment.Points[1]);
                                    // Each sampled point is shifted left and up by half the
                                    // shape's width and height before it is stored.
                                    result.Add(new PointF(linePoint.X - shape.Width / 2f, linePoint.Y - shape.Height / 2f));
                                }
                            }
                            else if (segment.Kind == MotionPathEditor.SegmentKind.Curve)
                            {
                                // A curve segment uses its four points as cubic Bezier start,
                                // controls and end. Its length comes from the helper's estimate,
                                // and the same truncated spacing rule as for lines then applies.
                                double length = GeometryHelper.GetBezierLength(segment.Points[0], segment.Points[1], segment.Points[2], segment.Points[3], 100);
                                int pointCount = (int)(length / Distance);
                                float step = 1f / pointCount;
                                for (int j = 0; j < pointCount; j++)
                                {
                                    PointF curvePoint = GeometryHelper.EvaluateBezier(step * j, segment.Points[0], segment.Points[1], segment.Points[2], segment.Points[3]);
                                    result.Add(new PointF(curvePoint.X - shape.Width / 2f, curvePoint.Y - shape.Height / 2f));
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Draws each approximated line or curve section as its own freeform with the source
        /// shape's formatting. With bAddCenter, each piece is closed through the shape's center as
        /// a filled wedge; otherwise it is left as an unfilled open stroke.
        /// </summary>
        public void ConvertSegmentsToFreeforms(Shape shape, bool bAddCenter, int bLine, int bCurve)
        {
            List<List<PathSection>> subpaths = new List<List<PathSection>>();
            // bLine and bCurve are passed on to control how much further each line or curve
            // section is split before drawing.
            this.ApproximateShapeSegments(shape, ref subpaths, bLine, bCurve);
            // PickUp copies the source shape's formatting once, and each new piece receives it
            // through Apply. PickUp must therefore run before the first Apply.
            shape.PickUp();
            PowerPointHelpers.StartUndoEntry();
            // The center is in slide coordinates, taken from Left and Top plus half the size, so
            // it matches the freeform points drawn on the same slide.
            PointF center = new PointF(shape.Left + shape.Width / 2f, shape.Top + shape.Height / 2f);
            foreach (List<PathSection> subpath in subpaths)
            {
                foreach (PathSection section in subpath)
                {
                    switch (section.Kind)
                    {
                        case PathSection.SectionKind.Section_Line:
                            // A line section with fewer than two points is skipped, so it produces
                            // no shape.
                            if (section.Points.Count >= 2)
                            {
                                Slide slide = PowerPointHelpers.GetOwningSlide(shape);
                                FreeformBuilder freeformBuilder = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[0].X, section.Points[0].Y);
                                freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[1].X, section.Points[1].Y, 0f, 0f, 0f, 0f);
                                // The outline runs start → end → center → start, which closes the
                                // wedge so it can be filled.
                                if (bAddCenter)
                                {
                                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, center.X, center.Y, 0f, 0f, 0f, 0f);
                                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[0].X, section.Points[0].Y, 0f, 0f, 0f, 0f);
                                }
                                Shape lineShape = freeformBuilder.ConvertToShape();
                                lineShape.Apply();
                                // Without the center leg, the outline stays open, so its fill is
                                // hidden and only the stroke shows.
                                if (!bAddCenter)
                                {
                                    lineShape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                }
                            }
                            break;
                        case PathSection.SectionKind.Section_Curve:
                            if (section.Points.Count >= 4)
                            {
                                Slide owningSlide = PowerPointHelpers.GetOwningSlide(shape);
                                FreeformBuilder curveBuilder = owningSlide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[0].X, section.Points[0].Y);
                                // In the curve node, Points[1] and Points[2] are the control
                                // points and Points[3] is the end point.
                                curveBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, section.Points[1].X, section.Points[1].Y, section.Points[2].X, section.Points[2].Y, section.Points[3].X, section.Points[3].Y);
                                if (bAddCenter)
                                {
                                    curveBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, center.X, center.Y, 0f, 0f, 0f, 0f);
                                    curveBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[0].X, section.Points[0].Y, 0f, 0f, 0f, 0f);
                                }
                                Shape curveShape = curveBuilder.ConvertToShape();
                                curveShape.Apply();
                                if (!bAddCenter)
                                {
                                    curveShape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the least common multiple as the product of the two values divided by their
        /// greatest common divisor, which the loop finds by Euclid's remainder method.
        /// </summary>
        public int LeastCommonMultiple(int a, int b)
        {
            int larger = Math.Max(a, b);
            b = Math.Min(a, b);
            a = larger;
            int product = a * b;
            // Trace for 6 and 4: the product is 24, then (6,4) → (4,2) → (2,0), so the divisor is
            // 2 and the result is 24 / 2 = 12.
            while (b != 0)
            {
                a = ((a > b) ? a : b);
                int remainder = a % b;
                a = b;
                b = remainder;
            }
            // If exactly one input is zero, b starts at zero, the loop is skipped and the result
            // is 0. If both inputs are zero, the division throws DivideByZeroException.
            return product / a;
        }

        /// <summary>
        /// Cuts the outline into pieces, one per section, after splitting each section so the total
        /// is a common multiple of the point count and wideCount. It then merges consecutive runs
        /// of pieces with a union so that about wideCount shapes remain. wideCount must be
        /// positive, because it divides the common multiple when groups are sized.
        /// </summary>
        public void BuildSpacedFreeforms(Shape shape, bool bAddCenter, int wideCount)
        {
            List<PointF> points = new List<PointF>();
            this.Get_Points_StraightAndCurve(shape, 0, 0, ref points, true);
            // For example, 6 path points and wideCount 4 give commonMultiple = 12, so each original segment
            // is split once more (bLine = 12 / 6 - 1 = 1). That yields 12 pieces, merged in groups
            // of 12 / 4 = 3.
            int commonMultiple = this.LeastCommonMultiple(points.Count, wideCount);
            int bLine = 0;
            int bCurve = 0;
            // A nonzero least common multiple is always at least points.Count, so the split is
            // taken whenever it is nonzero. When it equals points.Count, the split count is 0 and
            // sections stay as they are.
            if (commonMultiple > points.Count - 1)
            {
                bLine = (bCurve = commonMultiple / points.Count - 1);
            }
            List<List<PathSection>> subpaths = new List<List<PathSection>>();
            this.ApproximateShapeSegments(shape, ref subpaths, bLine, bCurve);
            PowerPointHelpers.StartUndoEntry();
            PointF sExple = new PointF(shape.Left + shape.Width / 2f, shape.Top + shape.Height / 2f);
            // Unlike ConvertSegmentsToFreeforms, these pieces get no picked-up formatting and no
            // fill change. They are kept in creation order so that neighbours along the outline
            // land in the same group.
            List<Shape> pieces = new List<Shape>();
            foreach (List<PathSection> subpath in subpaths)
            {
                foreach (PathSection section in subpath)
                {
                    switch (section.Kind)
                    {
                        case PathSection.SectionKind.Section_Line:
                            if (section.Points.Count >= 2)
                            {
                                Slide slide = PowerPointHelpers.GetOwningSlide(shape);
                                FreeformBuilder freeformBuilder = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[0].X, section.Points[0].Y);
                                freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[1].X, section.Points[1].Y, 0f, 0f, 0f, 0f);
                                if (bAddCenter)
                                {
                                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, sExple.X, sExple.Y, 0f, 0f, 0f, 0f);
                                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[0].X, section.Points[0].Y, 0f, 0f, 0f, 0f);
                                }
                                Shape item = freeformBuilder.ConvertToShape();
                                pieces.Add(item);
                            }
                            break;
                        case PathSection.SectionKind.Section_Curve:
                            if (section.Points.Count >= 4)
                            {
                                Slide owningSlide = PowerPointHelpers.GetOwningSlide(shape);
                                FreeformBuilder curveBuilder = owningSlide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[0].X, section.Points[0].Y);
                                curveBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, section.Points[1].X, section.Points[1].Y, section.Points[2].X, section.Points[2].Y, section.Points[3].X, section.Points[3].Y);
                                if (bAddCenter)
                                {
                                    curveBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, sExple.X, sExple.Y, 0f, 0f, 0f, 0f);
                                    curveBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, section.Points[0].X, section.Points[0].Y, 0f, 0f, 0f, 0f);
                                }
                                Shape piece = curveBuilder.ConvertToShape();
                                pieces.Add(piece);
                            }
                            break;
                    }
                }
            }
            // Groups are only merged when wideCount is no larger than the point count; otherwise
            // every piece is left as a separate shape.
            if (wideCount <= points.Count)
            {
                int groupStart = 0;
                while (groupStart < pieces.Count)
                {
                    int selectedCount = 0;
                    for (int i = 0; i < commonMultiple / wideCount; i++)
                    {
                        if (groupStart + i < pieces.Count)
                        {
                            // The first piece of a group is selected with replace so that the
                            // previous group's selection is dropped. Later pieces are added to the
                            // selection.
                            if (selectedCount == 0)
                            {
                                pieces[groupStart + i].Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                            }
                            else
                            {
                                pieces[groupStart + i].Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                            }
                            selectedCount++;
                        }
                    }
                    // A group holding a single piece, such as a short final group, is left
                    // unmerged, since a union needs at least two shapes.
                    if (selectedCount > 1)
                    {
                        GetInstance().RunCommand(MergeMode.ShapesUnion);
                    }
                    groupStart += commonMultiple / wideCount;
                }
            }
        }

        /// <summary>
        /// Triangulates the shape's outline points with Delaunay and draws each triangle as a
        /// separate freeform on the shape's slide, traced from its first corner through the second
        /// and third corners and back to the first.
        /// </summary>
        public void BuildQuadFreeforms(Shape shape)
        {
            List<PointF> points = new List<PointF>();
            this.Get_Points_StraightAndCurve(shape, 0, 1, ref points, true);
            PowerPointHelpers.StartUndoEntry();
            PointGeometry pointGeometry = new PointGeometry(points);
            List<PointGeometry.PointQuad> list = new List<PointGeometry.PointQuad>();
            pointGeometry.TriangulateDelaunay(ref list);
            // With no triangles, nothing is drawn. Otherwise the slide is looked up once and
            // shared by all triangles.
            if (list.Count > 0)
            {
                Slide pptSlide = PowerPointHelpers.GetOwningSlide(shape);
                foreach (PointGeometry.PointQuad current in list)
                {
                    FreeformBuilder freeformBuilder = pptSlide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, current.FirstCorner.X, current.FirstCorner.Y);
                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, current.SecondCorner.X, current.SecondCorner.Y, 0f, 0f, 0f, 0f);
                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, current.SecondCorner.X, current.SecondCorner.Y, 0f, 0f, 0f, 0f);
                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, current.ThirdCorner.X, current.ThirdCorner.Y, 0f, 0f, 0f, 0f);
                    freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, current.FirstCorner.X, current.FirstCorner.Y, 0f, 0f, 0f, 0f);
                    Shape freeform = freeformBuilder.ConvertToShape();
                    // Inserting at index Nodes.Count appends a final line node back at the first
                    // corner after the shape exists.
                    freeform.Nodes.Insert(freeform.Nodes.Count, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, current.FirstCorner.X, current.FirstCorner.Y, 0f, 0f, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// Rebuilds each subpath as a single freeform, with consecutive line sections merged into
        /// one polyline thinned by minDistance. If there is more than one subpath, the results are
        /// combined into one shape. nodeCount is increased by the number of nodes counted for each
        /// subpath, on top of the value the caller passed in.
        /// </summary>
        public void BuildCombinedFreeforms(Shape shape, float minDistance, ref int segmentCount, ref int nodeCount)
        {
            List<List<PathSection>> subpaths = new List<List<PathSection>>();
            // Zero split counts keep the sections as approximated, without extra subdivision.
            this.ApproximateShapeSegments(shape, ref subpaths, 0, 0);
            PowerPointHelpers.StartUndoEntry();
            List<Shape> freeforms = new List<Shape>();
            foreach (List<PathSection> subpath in subpaths)
            {
                List<PathSection> sections = new List<PathSection>();
                // A null runPoints means no polyline run is open. The first line point after a
                // curve, or at the subpath start, opens a new run.
                List<PointF> runPoints = null;
                foreach (PathSection section in subpath)
                {
                    switch (section.Kind)
                    {
                        case PathSection.SectionKind.Section_Line:
                            using (List<PointF>.Enumerator pointEnumerator = section.Points.GetEnumerator())
                            {
                                while (pointEnumerator.MoveNext())
                                {
                                    PointF point = pointEnumerator.Current;
                                    if (runPoints == null)
                                    {
                                        runPoints = new List<PointF>();
                                        runPoints.Add(point);
                                    }
                                    else
                                    {
                                        // A point is dropped if an exactly equal point is already
                                        // anywhere in the current run, not just at its end. For
                                        // example, line sections [A,B] and [B,C] merge into the
                                        // run [A,B,C].
                                        if (runPoints.FindIndex((PointF p) => p.Y == point.Y && p.X == point.X) == -1)
                                        {
                                            runPoints.Add(point);
                                        }
                                    }
                                }
                            }
                            break;
                        case PathSection.SectionKind.Section_Curve:
                            // A curve ends the open run: the run is stored as one Poly section
                            // first, and then the curve follows it, which keeps the path order.
                            if (runPoints != null && runPoints.Count > 0)
                            {
                                sections.Add(new PathSection(PathSection.SectionKind.Section_Poly, runPoints));
                            }
                            runPoints = null;
                            sections.Add(section);
                            break;
                    }
                }
                if (runPoints != null && runPoints.Count > 0)
                {
                    sections.Add(new PathSection(PathSection.SectionKind.Section_Poly, runPoints));
                }
                // The subpath counts as closed when the last point of its last section equals, in
                // both X and Y, the first point of its first section. Each subpath must hold at
                // least one section with points for these lookups.
                bool isClosed = subpath[subpath.Count - 1].Points[subpath[subpath.Count - 1].Points.Count - 1] == subpath[0].Points[0];
                if (isClosed)
                {
                    sections.Add(new PathSection(PathSection.SectionKind.Section_Line, new List<PointF>
					{
						subpath[subpath.Count - 1].Points[subpath[subpath.Count - 1].Points.Count - 1],
						subpath[0].Points[0]
					}));
                }
                int addedNodes = 0;
                // The builder starts at the first section's first point. This is why each Poly run
                // below adds nodes from its second point onward.
                FreeformBuilder freeformBuilder = PowerPointHelpers.GetOwningSlide(shape).Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, sections[0].Points[0].X, sections[0].Points[0].Y);
                foreach (PathSection rebuilt in sections)
                {
                    if (rebuilt.Kind == PathSection.SectionKind.Section_Curve)
                    {
                        freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentCurve, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, rebuilt.Points[1].X, rebuilt.Points[1].Y, rebuilt.Points[2].X, rebuilt.Points[2].Y, rebuilt.Points[3].X, rebuilt.Points[3].Y);
                        // Each curve adds 2 to the count that is reported back through nodeCount.
                        addedNodes += 2;
                    }
                    else if (rebuilt.Kind == PathSection.SectionKind.Section_Poly)
                    {
                        List<PointF> points = rebuilt.Points;
                        // RemoveNearbyPoints works on the list by reference, so the loop and the
                        // node count both use the thinned points.
                        GeometryHelper.RemoveNearbyPoints(ref points, minDistance);
                        for (int i = 1; i < points.Count; i++)
                        {
                            freeformBuilder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, points[i].X, points[i].Y, 0f, 0f, 0f, 0f);
                        }
                        addedNodes += points.Count;
                    }
                }
                Shape freeform = freeformBuilder.ConvertToShape();
                if (isClosed)
                {
                    // For a closed subpath, a corner line node back to the starting point is
                    // appended after conversion.
                    freeform.Nodes.Insert(freeform.Nodes.Count, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, subpath[0].Points[0].X, subpath[0].Points[0].Y, 0f, 0f, 0f, 0f);
                }
                freeforms.Add(freeform);
                // The count is added to the caller's running total rather than replacing it.
                nodeCount += addedNodes;
            }
            // Selecting every rebuilt freeform, with the first one replacing any earlier
            // selection, prepares them for a single combine. A lone freeform needs no combine.
            if (freeforms.Count > 1)
            {
                freeforms[0].Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                for (int j = 1; j < freeforms.Count; j++)
                {
                    freeforms[j].Select(Microsoft.Office.Core.MsoTriState.msoFalse);
                }
                GetInstance().RunCommand(MergeMode.ShapesCombine);
            }
        }
    }
}
