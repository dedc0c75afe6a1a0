/*
 * Redraws a shape's outline as new freeform shapes, cuts shapes into random triangular fragments,
 * and sets up fracture settings before scattering. ReshapeShape reads the outline points, smooths
 * them into line and curve sections, and draws each kind as its own freeform on the owning slide,
 * leaving the source shape unchanged. ShatterShapes triangulates random and border points over
 * each selected shape's bounding box, then intersects a pasted copy of the shape with each
 * triangle. FractureShape picks piece count and spread from the shape's size relative to the slide
 * and passes them to ScatterShape.
 */
namespace ShapeArrangement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Office = Microsoft.Office.Core;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;
    using Delaunay = Geometry.Delaunay;

    internal partial class ShapeArranger
    {
        /// <summary>
        /// Produces at most two new shapes: one polyline built from every straight section, in
        /// section order, and one path built from every curve section. The outline points are
        /// gathered into a list passed by ref, then turned into sections with the given smoothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReshapeShape(PowerPoint.Shape shape, float smoothing)
        {
            List<PointF> points = new List<PointF>();
            Get_Points_StraightAndCurve(shape, 1, 1, ref points, true);
            List<PathSection> sections = new List<PathSection>();
            AddBezierSegments(points, points.Count, ref sections, smoothing, true);
            PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
            List<PointF> linePoints = new List<PointF>();
            List<PointF> curvePoints = new List<PointF>();
            foreach (PathSection section in sections)
            {
                switch (section.Kind)
                {
                    case PathSection.SectionKind.Section_Line:
                        // Only the first line section adds its start point; every section then
                        // adds its end point. For example, sections (a,b) and (b,c) give [a, b,
                        // c], so touching sections share points without duplicates.
                        if (linePoints.Count == 0)
                        {
                            linePoints.Add(section.Points[0]);
                        }
                        if (section.Points.Count >= 2)
                        {
                            linePoints.Add(section.Points[1]);
                        }
                        break;
                    case PathSection.SectionKind.Section_Curve:
                        if (curvePoints.Count == 0)
                        {
                            curvePoints.Add(section.Points[0]);
                        }
                        if (section.Points.Count >= 4)
                        {
                            curvePoints.Add(section.Points[1]);
                            curvePoints.Add(section.Points[2]);
                            curvePoints.Add(section.Points[3]);
                        }
                        break;
                }
            }
            // One point alone cannot make a segment, so no line shape is drawn unless at least one
            // section added an end point.
            if (linePoints.Count >= 2)
            {
                var lineBuilder = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingAuto, linePoints[0].X, linePoints[0].Y);
                for (int index = 1; index < linePoints.Count; index++)
                {
                    lineBuilder.AddNodes(Office.MsoSegmentType.msoSegmentLine, Office.MsoEditingType.msoEditingAuto, linePoints[index].X, linePoints[index].Y);
                }
                lineBuilder.ConvertToShape().Line.ForeColor.RGB = 255;
            }
            // Four points are the start plus one complete control, control, end triple, the
            // minimum for one curve node. With 7 points the loop draws two curves from indices 1–3
            // and 4–6.
            if (curvePoints.Count >= 4)
            {
                var curveBuilder = slide.Shapes.BuildFreeform(Office.MsoEditingType.msoEditingAuto, curvePoints[0].X, curvePoints[0].Y);
                for (int index = 1; index < curvePoints.Count; index++)
                {
                    // Every curve section adds three points after the start point. The loop
                    // consumes them as control, control and end, so the index advances by three in
                    // total (the two here plus the loop step). Any trailing points that make up
                    // fewer than three are not drawn.
                    if (index + 2 < curvePoints.Count)
                    {
                        curveBuilder.AddNodes(Office.MsoSegmentType.msoSegmentCurve, Office.MsoEditingType.msoEditingCorner, curvePoints[index].X, curvePoints[index].Y, curvePoints[index + 1].X, curvePoints[index + 1].Y, curvePoints[index + 2].X, curvePoints[index + 2].Y);
                        index += 2;
                    }
                }
                curveBuilder.ConvertToShape().Line.Weight = 2f;
            }
        }

        /// <summary>
        /// Every selected shape is handled independently. With 20 random points, 4 corners and 2
        /// divisions per edge, each shape is triangulated from 32 vertices. Each triangle becomes
        /// one new fragment shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShatterShapes()
        {
            int pointCount = 20;
            bool keepOriginal = false;
            foreach (PowerPoint.Shape shape in PowerPointTools2.PowerPointHelpers.GetSelectedShapeList())
            {
                Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                List<Delaunay.PointGeometry.Vertex> vertices = new List<Delaunay.PointGeometry.Vertex>();
                // A candidate is kept only when FindIndex finds no existing vertex that the filter
                // matches. The loop repeats until 20 have been accepted.
                while (vertices.Count < pointCount)
                {
                    CoordinateFilter filter = new CoordinateFilter();
                    filter.X2 = (float)(random.NextDouble() * shape.Width) + shape.Left;
                    filter.Y2 = (float)(random.NextDouble() * shape.Height) + shape.Top;
                    if (vertices.FindIndex(filter.MatchesCoordinates) == -1)
                    {
                        vertices.Add(new Delaunay.PointGeometry.Vertex(filter.X2, filter.Y2));
                    }
                }
                // The corners and edge points make the triangles cover the whole bounding box up
                // to its border. Without them, the triangulation would only span the hull of the
                // random points, and the shape's edges would be left out.
                var bounds = new RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
                vertices.Add(new Delaunay.PointGeometry.Vertex(bounds.Left, bounds.Top));
                vertices.Add(new Delaunay.PointGeometry.Vertex(bounds.Right, bounds.Top));
                vertices.Add(new Delaunay.PointGeometry.Vertex(bounds.Right, bounds.Bottom));
                vertices.Add(new Delaunay.PointGeometry.Vertex(bounds.Left, bounds.Bottom));
                int edgeDivisions = 2;
                if (edgeDivisions > 0)
                {
                    PointF i = new PointF(bounds.Left, bounds.Top);
                    PointF j = new PointF(bounds.Left, bounds.Bottom);
                    PointF l = new PointF(bounds.Right, bounds.Top);
                    PointF m = new PointF(bounds.Right, bounds.Bottom);
                    // With edgeDivisions 2, n is 1/3, so the fractions passed are 1/3 and 2/3.
                    // That puts two points on each of the left, top, right and bottom edges.
                    double n = 1 / (double)(edgeDivisions + 1);
                    for (int o = 0; o < edgeDivisions; o++)
                    {
                        PointF p = Layout.GeometryHelper.GetPointAlongLine(n * (o + 1), i, j);
                        PointF q = Layout.GeometryHelper.GetPointAlongLine(n * (o + 1), i, l);
                        PointF r = Layout.GeometryHelper.GetPointAlongLine(n * (o + 1), l, m);
                        PointF s = Layout.GeometryHelper.GetPointAlongLine(n * (o + 1), j, m);
                        vertices.Add(new Delaunay.PointGeometry.Vertex(p.X, p.Y));
                        vertices.Add(new Delaunay.PointGeometry.Vertex(q.X, q.Y));
                        vertices.Add(new Delaunay.PointGeometry.Vertex(r.X, r.Y));
                        vertices.Add(new Delaunay.PointGeometry.Vertex(s.X, s.Y));
                    }
                }
                List<Delaunay.PointGeometry.TriangleIndices> triangles = Delaunay.PointGeometry.TriangulatePoints(vertices);
                PowerPoint.Slide slide = PowerPointTools2.PowerPointHelpers.GetOwningSlide(shape);
                foreach (Delaunay.PointGeometry.TriangleIndices triangle in triangles)
                {
                    PointF first = new PointF((float)vertices[triangle.FirstIndex].X, (float)vertices[triangle.FirstIndex].Y);
                    PointF second = new PointF((float)vertices[triangle.SecondIndex].X, (float)vertices[triangle.SecondIndex].Y);
                    PointF third = new PointF((float)vertices[triangle.ThirdIndex].X, (float)vertices[triangle.ThirdIndex].Y);
                    List<PointF> corners = new List<PointF>();
                    corners.Add(first);
                    corners.Add(second);
                    corners.Add(third);
                    List<PointF> outline = corners;
                    PowerPoint.Shape piece = Layout.GeometryHelper.BuildFreeformShape(slide, outline);
                    // A fresh copy is needed for every triangle because the intersect command
                    // consumes the shapes it merges.
                    PowerPoint.Shape copy = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(shape, true, true, true);
                    // The copy is selected first, then the triangle is added. msoFalse keeps the
                    // existing selection, so the intersect command runs on exactly this pair.
                    copy.Select();
                    piece.Select(Office.MsoTriState.msoFalse);
                    GetInstance().RunCommand(MergeMode.ShapesIntersect);
                }
                // The source shape is deleted only after all its fragments exist, because every
                // fragment is cut from a copy pasted from it.
                if (!keepOriginal)
                {
                    shape.Delete();
                }
            }
        }

        /// <summary>
        /// Returns the centre of the axis-aligned bounding box of the points, not their average.
        /// For (0,0), (4,2) and (2,6), the box spans x 0–4 and y 0–6, so the result is (2,3). An
        /// empty list fails at points[0].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PointF GetBoundsCenter(List<PointF> points)
        {
            float minX = points[0].X;
            float minY = points[0].Y;
            float maxX = points[0].X;
            float maxY = points[0].Y;
            foreach (PointF point in points)
            {
                // The else branches are enough because min and max both start at the first point.
                // A value below the minimum can therefore never also be above the maximum.
                if ((double)point.X < minX)
                {
                    minX = point.X;
                }
                else
                {
                    if ((double)point.X > maxX)
                    {
                        maxX = point.X;
                    }
                }
                if ((double)point.Y < minY)
                {
                    minY = point.Y;
                }
                else
                {
                    if ((double)point.Y > maxY)
                    {
                        maxY = point.Y;
                    }
                }
            }
            return new PointF((minX + maxX) / 2f, (minY + maxY) / 2f);
        }

        /// <summary>
        /// Small shapes always get 6 pieces with spread 2. The random increase only applies when
        /// the width exceeds a quarter of the slide width or the height exceeds the slide height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FractureShape(PowerPoint.Shape shape, bool enabled = true)
        {
            int pieceCount = 6;
            int spread = 2;
            int range = 6;
            SizeF slideSize = PowerPointTools2.PowerPointHelpers.GetSlideSize();
            if (shape.Width > slideSize.Width / 4f || shape.Height > slideSize.Height)
            {
                Random random = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                // Example: on a 960×540 slide, a 480×200 shape gives max(480/240+1, 200/135+1) =
                // max(3, 2) = 3, so range becomes 9. Next(9) then yields 0–8 extra pieces, and the
                // spread grows by 0–2 because of the integer division by 3.
                range += Math.Max((int)(shape.Width / (slideSize.Width / 4f)) + 1, (int)(shape.Height / (slideSize.Height / 4f)) + 1);
                pieceCount += random.Next(range);
                spread += random.Next(range) / 3;
            }
            ScatterShape(shape, pieceCount, spread, true, true, enabled);
        }
    }
}
