/*
 * Geometry, measurement and drawing helpers for PowerPoint shapes and WinForms painting. Shape
 * geometry starts in GetShapeCorners, which rotates a shape's frame corners about its center with
 * RotatePoint and returns them as bottom-left, top-left, top-right, bottom-right. The bounds,
 * edge, containment and triangle helpers all index into that order. ExtendPoint pushes a point
 * along the ray from an origin, and it drives offsets, triangle building and arrow extension.
 * Bezier, hull, reflection and intersection math works on plain PointF lists. DPI scaling shares a
 * lazily read screenDpi, and text measuring shares one lazily created hidden form and its
 * Graphics.
 */
namespace Layout
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ShapeArrangement;
    using Conversion;
    using PowerPointClipboard;
    using Resources3;
    using WindowEffects;
    using ImageProcessing;
    using PowerPointAutomation;

    /// <summary>
    /// Static holder, so every caller shares the three cached fields below. Once a field is set,
    /// nothing here resets it, so a DPI change after the first read is not seen by the cached-DPI
    /// methods.
    /// </summary>
    internal static class GeometryHelper
    {
        #region Fields

        /// <summary>
        /// Cached logical DPI of the screen. Point.Empty (both zero) means it has not been read
        /// yet. Each Scale*ToDpi method and GetDpiScale fills it on first use. GetScreenDpi and
        /// IsNonStandardDpi always query the device afresh and never touch this cache.
        /// </summary>
        private static Point screenDpi;
        /// <summary>
        /// Hidden Form created on the first MeasureTextSize call. It is never shown; it only exists
        /// to supply the shared measureGraphics below.
        /// </summary>
        private static System.Windows.Forms.Control measureControl;
        /// <summary>
        /// Graphics taken from measureControl once and kept for every later MeasureTextSize call.
        /// Callers that pass no Graphics of their own all measure against this one surface.
        /// </summary>
        private static System.Drawing.Graphics measureGraphics;

        #endregion

        #region Methods

        /// <summary>
        /// The result has all four edges at zero in two cases: the export produced no file, or no
        /// pure black pixel was found. For the no-file case the factors stay at scaleX and scaleY,
        /// so the zeros are returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.RectangleF GetRenderedBounds(Microsoft.Office.Interop.PowerPoint.Shape shape, float scaleX = 1f, float scaleY = 1f)
        {
            // Measures the visible extent of a shape by rendering it rather than from its box. A
            // copy is pasted onto a blank slide in a separate session, filled solid black and
            // exported as an image, then scanned for black pixels. The pixel edges are turned into
            // slide points times scaleX and scaleY, the units of GetShapeCorners.
            var bounds = System.Drawing.RectangleF.Empty;
            // The session is disposed at the end of this block. The temporary slide and the pasted
            // copy therefore live only inside it and never touch the caller's presentation.
            using (var session = new PowerPointSession())
            {
                var presentation = session.GetPresentation();
                var slide = presentation.Slides.Add(1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                // The wait call comes before shape.Copy. Paste then takes the first item of the
                // returned range as the single pasted shape.
                PowerPointHelper2.WaitForClipboard(0);
                shape.Copy();
                var pasted = slide.Shapes.Paste()[1];
                // A solid black fill makes the painted area match the test color exactly. The
                // scans below use tolerance 0, so only exact black pixels count. Antialiased edge
                // pixels that are not pure black are ignored.
                pasted.Fill.Solid();
                pasted.Fill.ForeColor.RGB = ColorMatcher.ToBgrHex(System.Drawing.Color.Black);
                // Pumps pending window messages before the slide is exported, so the fill change
                // is processed first.
                System.Windows.Forms.Application.DoEvents();
                var imagePath = "";
                // ExportSlideToTempFile writes the slide image and returns its path through the
                // ref argument. The empty starting value is only a placeholder to be overwritten.
                PowerPointHelper2.ExportSlideToTempFile(slide, ref imagePath, 0, 0);
                var left = 0;
                var top = 0;
                var right = 0;
                var bottom = 0;
                // The factors start at the caller's scale. If no image file appears, the pixel
                // edges (all zero) are still multiplied by a defined value.
                var factorX = scaleX;
                var factorY = scaleY;
                if (File.Exists(imagePath))
                {
                    using (var bitmap = new System.Drawing.Bitmap(imagePath))
                    {
                        var pixels = ImageEffects.GetPixelColorMatrix(bitmap);
                        var width = pixels.GetLength(0);
                        var height = pixels.GetLength(1);
                        // Pixel-to-point conversion. For example, a 960 pt wide slide exported at
                        // 1280 px gives 0.75 pt per pixel. A black column at x = 400 then maps to
                        // 300 pt, times scaleX.
                        factorX = presentation.PageSetup.SlideWidth / width * scaleX;
                        factorY = presentation.PageSetup.SlideHeight / height * scaleY;
                        var found = false;
                        // Left edge: columns are scanned left to right. The inner break exits only
                        // the y loop, and the outer condition "!found" then stops the x loop at
                        // the first column holding any black pixel.
                        for (var x = 0; x < width && !found; x++)
                        {
                            for (var y = 0; y < height; y++)
                            {
                                if (ColorMatcher.IsWithinTolerance(pixels[x, y], System.Drawing.Color.Black, 0))
                                {
                                    left = x;
                                    found = true;
                                    break;
                                }
                            }
                        }
                        // found must be reset before each of the four scans. Otherwise the next
                        // outer loop would not run at all and its edge would stay 0.
                        found = false;
                        // Top edge: rows are scanned top to bottom, stopping at the first row that
                        // holds black.
                        for (var y = 0; y < height && !found; y++)
                        {
                            for (var x = 0; x < width; x++)
                            {
                                if (ColorMatcher.IsWithinTolerance(pixels[x, y], System.Drawing.Color.Black, 0))
                                {
                                    top = y;
                                    found = true;
                                    break;
                                }
                            }
                        }
                        found = false;
                        // Right edge: columns are scanned from the last one leftwards. right is
                        // the index of the last black column, so right minus left is one pixel
                        // less than the covered span (black in columns 10..19 gives width 9).
                        for (var x = width - 1; x >= 0 && !found; x--)
                        {
                            for (var y = 0; y < height; y++)
                            {
                                if (ColorMatcher.IsWithinTolerance(pixels[x, y], System.Drawing.Color.Black, 0))
                                {
                                    right = x;
                                    found = true;
                                    break;
                                }
                            }
                        }
                        found = false;
                        // Bottom edge: rows are scanned from the last one upwards, with the same
                        // one-less-than-span rule as the right edge.
                        for (var y = height - 1; y >= 0 && !found; y--)
                        {
                            for (var x = 0; x < width; x++)
                            {
                                if (ColorMatcher.IsWithinTolerance(pixels[x, y], System.Drawing.Color.Black, 0))
                                {
                                    bottom = y;
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Deleted only after the using block has disposed the Bitmap, because a GDI+
                    // Bitmap loaded from a file keeps that file locked while it is alive.
                    File.Delete(imagePath);
                }
                // All four edges use the same per-axis factor, so the rectangle is in slide points
                // scaled by scaleX/scaleY. That matches the units GetShapeCorners produces for the
                // same scale.
                bounds = System.Drawing.RectangleF.FromLTRB(left * factorX, top * factorY, right * factorX, bottom * factorY);
            }
            return bounds;
        }

        /// <summary>
        /// Axis-aligned box around the rotated frame. For a 100 by 50 shape at (0,0) rotated 90°,
        /// the corners turn about (50,25), giving Left 25, Top -25, Width 50, Height 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.RectangleF GetShapeBounds(Microsoft.Office.Interop.PowerPoint.Shape shape, float scaleX = 1f, float scaleY = 1f)
        {
            var corners = GetShapeCorners(shape, scaleX, scaleY);
            return GetBounds(corners);
        }

        /// <summary>
        /// Union box of every shape's rotated frame corners, all scaled alike. An empty range
        /// yields no points, and GetBounds then returns an all-zero rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.RectangleF GetShapeRangeBounds(Microsoft.Office.Interop.PowerPoint.ShapeRange range, float scaleX = 1f, float scaleY = 1f)
        {
            var points = new List<PointF>();
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in range)
            {
                points.AddRange(GetShapeCorners(shape, scaleX, scaleY).ToArray());
            }
            return GetBounds(points);
        }

        /// <summary>
        /// Like GetShapeRangeBounds but over a list. Any shape that ShapeArranger.IsSameShape
        /// matches against an entry of excluded (third argument false) is skipped. With excluded
        /// null or empty, every shape counts. Each shape is checked against the whole excluded
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.RectangleF GetBoundsExcluding(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, float scaleX = 1f, float scaleY = 1f, List<Microsoft.Office.Interop.PowerPoint.Shape> excluded = null)
        {
            var points = new List<PointF>();
            foreach (var shape in shapes)
            {
                if (excluded != null && excluded.Count > 0 && excluded.FindIndex(p => ShapeArranger.GetInstance().IsSameShape(p, shape, false)) != -1)
                {
                    continue;
                }
                points.AddRange(GetShapeCorners(shape, scaleX, scaleY).ToArray());
            }
            return GetBounds(points);
        }

        /// <summary>
        /// Same exclusion rule as GetBoundsExcluding. Rotated shapes that are not plain rectangles
        /// are measured by rendering, so the box follows their painted outline. For such outlines
        /// that can be smaller than the box around the rotated frame. Each such shape opens a
        /// session and exports an image, which costs far more than a corner calculation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.RectangleF GetRotatedBoundsExcluding(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, float scaleX = 1f, float scaleY = 1f, List<Microsoft.Office.Interop.PowerPoint.Shape> excluded = null)
        {
            var points = new List<PointF>();
            foreach (var shape in shapes)
            {
                if (excluded != null && excluded.Count > 0 && excluded.FindIndex(p => ShapeArranger.GetInstance().IsSameShape(p, shape, false)) != -1)
                {
                    continue;
                }
                // Rotation within 1e-6 of zero counts as unrotated. Rectangles always use the
                // corner path, because for them the rotated frame is the visible outline.
                if (Math.Abs(shape.Rotation) > 0.000001 && shape.AutoShapeType != Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle)
                {
                    // The rendered box already includes scaleX/scaleY. Its four corners are added
                    // so GetBounds can merge it with the other shapes' corner points.
                    var rendered = GetRenderedBounds(shape, scaleX, scaleY);
                    points.Add(new PointF(rendered.Left, rendered.Top));
                    points.Add(new PointF(rendered.Left, rendered.Bottom));
                    points.Add(new PointF(rendered.Right, rendered.Top));
                    points.Add(new PointF(rendered.Right, rendered.Bottom));
                }
                else
                {
                    points.AddRange(GetShapeCorners(shape, scaleX, scaleY).ToArray());
                }
            }
            return GetBounds(points);
        }

        /// <summary>
        /// Axis-aligned box of a rectangle turned by angle degrees about its center, in the scaled
        /// space used by GetRotatedCorners.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.RectangleF GetRotatedRectBounds(System.Drawing.RectangleF rect, double angle, float scaleX = 1f, float scaleY = 1f)
        {
            var corners = GetRotatedCorners(rect, angle, scaleX, scaleY);
            return GetBounds(corners);
        }

        /// <summary>
        /// Uses the shape's unrotated frame (Left, Top, Width, Height in points) and its Rotation
        /// in degrees. PowerPoint turns the frame about its center, so the same center is used
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PointF> GetShapeCorners(Microsoft.Office.Interop.PowerPoint.Shape shape, float scaleX = 1f, float scaleY = 1f)
        {
            var angle = shape.Rotation;
            var rect = new System.Drawing.RectangleF(shape.Left, shape.Top, shape.Width, shape.Height);
            return GetRotatedCorners(rect, angle, scaleX, scaleY);
        }

        /// <summary>
        /// Returns exactly four points in the order bottom-left, top-left, top-right, bottom-right.
        /// GetShapeEdges, the triangle builders and GetOffsetShapeEdges index into this order, so
        /// changing it changes their geometry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PointF> GetRotatedCorners(System.Drawing.RectangleF rect, double angle, float scaleX = 1f, float scaleY = 1f)
        {
            // Scaling is applied to the corners before rotation. With scaleX ≠ scaleY this rotates
            // in the stretched space, which is not the same as scaling the rotated shape.
            var topLeft = new PointF(rect.Left * scaleX, rect.Top * scaleY);
            var topRight = new PointF((rect.Left + rect.Width) * scaleX, rect.Top * scaleY);
            var bottomLeft = new PointF(rect.Left * scaleX, (rect.Top + rect.Height) * scaleY);
            var bottomRight = new PointF((rect.Left + rect.Width) * scaleX, (rect.Top + rect.Height) * scaleY);
            var corners = new List<PointF>();
            // At 0° and 180° the rotated point set equals the unrotated one, so rotation is
            // skipped. At 180° each index therefore holds the unrotated corner, not the corner a
            // half turn would move there. Other values such as 360 or -180 still go through
            // RotatePoint.
            if (angle != 0 && angle != 180)
            {
                // The center is computed in double from the unscaled rectangle and then scaled, so
                // it matches the scaled corners above.
                var center = new PointF((float) (rect.Left + rect.Width / 2d) * scaleX, (float) (rect.Top + rect.Height / 2d) * scaleY);
                var rotatedTopLeft = RotatePoint(center, topLeft, angle);
                var rotatedTopRight = RotatePoint(center, topRight, angle);
                var rotatedBottomLeft = RotatePoint(center, bottomLeft, angle);
                var rotatedBottomRight = RotatePoint(center, bottomRight, angle);
                var rotated = new List<PointF>();
                rotated.Add(rotatedBottomLeft);
                rotated.Add(rotatedTopLeft);
                rotated.Add(rotatedTopRight);
                rotated.Add(rotatedBottomRight);
                corners = rotated;
            }
            else
            {
                var plain = new List<PointF>();
                plain.Add(bottomLeft);
                plain.Add(topLeft);
                plain.Add(topRight);
                plain.Add(bottomRight);
                corners = plain;
            }
            return corners;
        }

        /// <summary>
        /// Center of the unrotated frame. Rotation about the center leaves it unchanged, so this is
        /// also the center of the rotated shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF GetShapeCenter(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            return new PointF(shape.Left + shape.Width / 2, shape.Top + shape.Height / 2);
        }

        /// <summary>
        /// Center of the box around all rotated frames in the range, at scale 1. This is not an
        /// average of the shapes' own centers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF GetShapeRangeCenter(Microsoft.Office.Interop.PowerPoint.ShapeRange range)
        {
            var bounds = GetShapeRangeBounds(range);
            return new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
        }

        /// <summary>
        /// Four closed edges from the corner order: left side, top, right side, bottom. The last
        /// edge returns to corner 0, so the edges form one loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FloatSegment> GetShapeEdges(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            var corners = GetShapeCorners(shape);
            var edges = new List<FloatSegment>();
            edges.Add(new FloatSegment(corners[0], corners[1]));
            edges.Add(new FloatSegment(corners[1], corners[2]));
            edges.Add(new FloatSegment(corners[2], corners[3]));
            edges.Add(new FloatSegment(corners[3], corners[0]));
            return edges;
        }

        /// <summary>
        /// Each corner is pushed along the ray from the shape center by offset: positive grows the
        /// outline, negative shrinks it. For a 100 by 50 frame at (0,0) with offset 10, corner
        /// (0,0) moves to about (-8.94,-4.47). The shift along the diagonals means the sides move
        /// by unequal perpendicular amounts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FloatSegment> GetOffsetShapeEdges(Microsoft.Office.Interop.PowerPoint.Shape shape, float offset)
        {
            var corners = GetShapeCorners(shape);
            corners = RotatePoints(new PointF(shape.Left + shape.Width / 2, shape.Top + shape.Height / 2), corners, offset);
            var edges = new List<FloatSegment>();
            edges.Add(new FloatSegment(corners[0], corners[1]));
            edges.Add(new FloatSegment(corners[1], corners[2]));
            edges.Add(new FloatSegment(corners[2], corners[3]));
            edges.Add(new FloatSegment(corners[3], corners[0]));
            return edges;
        }

        /// <summary>
        /// Builds three points of a triangle from the frame. width and height are axis differences
        /// between corners, so they equal the real sides only when the shape is unrotated. For an
        /// upright 100 by 50 frame at (0,0), the base runs from (-50,50) to (150,50) and the apex
        /// lands at (50,-50).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PointF> GetTriangleCorners(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            var corners = GetShapeCorners(shape);
            var width = Math.Abs(corners[1].X - corners[2].X);
            var height = Math.Abs(corners[1].Y - corners[0].Y);
            var first = new PointF(corners[0].X, corners[0].Y);
            // The bottom-left corner is pushed away from bottom-right by height, widening the base
            // on the left. ExtendPoint changes first in place through ref.
            ExtendPoint(corners[3], ref first, height);
            var second = new PointF(corners[3].X, corners[3].Y);
            // The mirror step: bottom-right is pushed away from bottom-left by the same height,
            // widening the base on the right.
            ExtendPoint(corners[0], ref second, height);
            // width/2 divided by cos(π/4) equals width/2·√2, the length of a 45° diagonal covering
            // half the width.
            var apexDistance = width / 2 / (float) Math.Cos(0.7853981633974483);
            var apex = new PointF(corners[1].X, corners[1].Y);
            // The apex starts at the top-left corner and is pushed further along the ray from the
            // widened base's left end. In the upright example that ray runs at 45°, so the apex
            // ends above the base's midpoint.
            ExtendPoint(first, ref apex, apexDistance);
            var triangle = new List<PointF>();
            triangle.Add(first);
            triangle.Add(second);
            triangle.Add(apex);
            return triangle;
        }

        /// <summary>
        /// Three closed edges in the order base, right side, left side back to the base start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FloatSegment> GetTriangleEdges(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            var corners = GetTriangleCorners(shape);
            var edges = new List<FloatSegment>();
            edges.Add(new FloatSegment(corners[0], corners[1]));
            edges.Add(new FloatSegment(corners[1], corners[2]));
            edges.Add(new FloatSegment(corners[2], corners[0]));
            return edges;
        }

        /// <summary>
        /// All vertices are equally far (the circumradius r) from the circumcenter. Pushing each
        /// one outward by offset therefore scales the triangle uniformly about that center by
        /// (r+offset)/r. Negative offsets shrink it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FloatSegment> GetOffsetTriangleEdges(Microsoft.Office.Interop.PowerPoint.Shape shape, float offset)
        {
            var center = PointF.Empty;
            var radius = 0d;
            var corners = GetTriangleWithCircumcenter(shape, ref center, ref radius);
            corners = RotatePoints(center, corners, offset);
            var edges = new List<FloatSegment>();
            edges.Add(new FloatSegment(corners[0], corners[1]));
            edges.Add(new FloatSegment(corners[1], corners[2]));
            edges.Add(new FloatSegment(corners[2], corners[0]));
            return edges;
        }

        /// <summary>
        /// Same triangle as GetTriangleCorners, plus its circumcircle written into center and
        /// radius. For the upright 100 by 50 example, the apex angle is a right angle. The center
        /// is then the base midpoint (50,50) and the radius is 100. A degenerate triangle gives
        /// zero area and a zero determinant, so the results become infinite or NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PointF> GetTriangleWithCircumcenter(Microsoft.Office.Interop.PowerPoint.Shape shape, ref PointF center, ref double radius)
        {
            var corners = GetShapeCorners(shape);
            var width = Math.Abs(corners[1].X - corners[2].X);
            var height = Math.Abs(corners[1].Y - corners[0].Y);
            var first = new PointF(corners[0].X, corners[0].Y);
            ExtendPoint(corners[3], ref first, height);
            var second = new PointF(corners[3].X, corners[3].Y);
            ExtendPoint(corners[0], ref second, height);
            var apexDistance = width / 2 / (float) Math.Cos(0.7853981633974483);
            var apex = new PointF(corners[1].X, corners[1].Y);
            ExtendPoint(first, ref apex, apexDistance);
            
            double x1 = first.X;
            double x2 = second.X;
            double x3 = apex.X;
            double y1 = first.Y;
            double y2 = second.Y;
            double y3 = apex.Y;

            // Side lengths: sideA is the base, sideB runs from the base's left end to the apex,
            // and sideC from its right end to the apex.
            var sideA = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
            var sideB = Math.Sqrt((x1 - x3) * (x1 - x3) + (y1 - y3) * (y1 - y3));
            var sideC = Math.Sqrt((x2 - x3) * (x2 - x3) + (y2 - y3) * (y2 - y3));
            // Heron's formula for the area. The circumradius then follows from R = abc / (4·area).
            // In the example, 200·141.42·141.42 / 40000 = 100.
            var semiPerimeter = (sideA + sideB + sideC) / 2;
            var area = Math.Sqrt(semiPerimeter * (semiPerimeter - sideA) * (semiPerimeter - sideB) * (semiPerimeter - sideC));
            radius = (sideA * sideB * sideC) / (4 * area);
            
            var square1 = x1 * x1 + y1 * y1;
            var square2 = x2 * x2 + y2 * y2;
            var square3 = x3 * x3 + y3 * y3;
            
            // Twice the signed area of the triangle. It is the shared denominator of the
            // circumcenter formulas below and is zero when the points are collinear.
            var determinant = x1 * y2 + x2 * y3 + x3 * y1 - x1 * y3 - x2 * y1 - x3 * y2;
            
            // Circumcenter from the standard determinant formula using the squared distances of
            // each vertex from the origin, divided by twice the determinant.
            var centerX = (square2 * y3 + square1 * y2 + square3 * y1 - square2 * y1 - square3 * y2 - square1 * y3) / determinant / 2;
            var centerY = (square3 * x2 + square2 * x1 + square1 * x3 - square1 * x2 - square2 * x3 - square3 * x1) / determinant / 2;
            
            center.X = (float) centerX;
            center.Y = (float) centerY;
            
            var triangle = new List<PointF>();
            triangle.Add(first);
            triangle.Add(second);
            triangle.Add(apex);
            return triangle;
        }

        /// <summary>
        /// Same three edges as GetTriangleEdges. The circumcircle is also returned through center
        /// and radius for callers that need both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<FloatSegment> GetTriangleCircumEdges(Microsoft.Office.Interop.PowerPoint.Shape shape, ref PointF center, ref double radius)
        {
            var corners = GetTriangleWithCircumcenter(shape, ref center, ref radius);
            var edges = new List<FloatSegment>();
            edges.Add(new FloatSegment(corners[0], corners[1]));
            edges.Add(new FloatSegment(corners[1], corners[2]));
            edges.Add(new FloatSegment(corners[2], corners[0]));
            return edges;
        }

        /// <summary>
        /// Rebuilds the rotated frame without the 0°/180° shortcut of GetRotatedCorners, in the
        /// order top-left, top-right, bottom-right, bottom-left. The first point is repeated to
        /// close the ring. The hit test itself is done by IsPointInPolygon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsPointRotated(Microsoft.Office.Interop.PowerPoint.Shape shape, PointF point)
        {
            var angle = shape.Rotation;
            var topLeft = new PointF(shape.Left, shape.Top);
            var topRight = new PointF(shape.Left + shape.Width, shape.Top);
            var bottomLeft = new PointF(shape.Left, shape.Top + shape.Height);
            var bottomRight = new PointF(shape.Left + shape.Width, shape.Top + shape.Height);
            var center = new PointF((float) (shape.Left + shape.Width / 2d), (float) (shape.Top + shape.Height / 2d));
            var rotatedTopLeft = RotatePoint(center, topLeft, angle);
            var rotatedTopRight = RotatePoint(center, topRight, angle);
            var rotatedBottomLeft = RotatePoint(center, bottomLeft, angle);
            var rotatedBottomRight = RotatePoint(center, bottomRight, angle);
            var polygon = new List<PointF>();
            polygon.Add(rotatedTopLeft);
            polygon.Add(rotatedTopRight);
            polygon.Add(rotatedBottomRight);
            polygon.Add(rotatedBottomLeft);
            polygon.Add(rotatedTopLeft);
            return IsPointInPolygon(point, polygon);
        }

        /// <summary>
        /// Direction from the first shape's center to the second's, in degrees within [-180, 180].
        /// With y growing downwards, 90 means straight down and positive angles turn clockwise on
        /// screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetAngleBetweenShapes(Microsoft.Office.Interop.PowerPoint.Shape first, Microsoft.Office.Interop.PowerPoint.Shape second)
        {
            var firstCenter = new PointF(first.Left + first.Width / 2, first.Top + first.Height / 2);
            var secondCenter = new PointF(second.Left + second.Width / 2, second.Top + second.Height / 2);
            return GetAngleDegrees(firstCenter, secondCenter);
        }

        /// <summary>
        /// Direction from point to the shape's center, with the same degree range as
        /// GetAngleBetweenShapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetAngleToShape(PointF point, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            var center = new PointF(shape.Left + shape.Width / 2, shape.Top + shape.Height / 2);
            return GetAngleDegrees(point, center);
        }

        /// <summary>
        /// Needs at least one point, because points[0] is the start node. Each later point adds a
        /// straight segment. The closing segment back to the start is added only with three or more
        /// points, so two points give an open line. ConvertToShape places the result on the slide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Microsoft.Office.Interop.PowerPoint.Shape BuildFreeformShape(Microsoft.Office.Interop.PowerPoint.Slide slide, List<PointF> points)
        {
            var builder = slide.Shapes.BuildFreeform(Microsoft.Office.Core.MsoEditingType.msoEditingAuto, points[0].X, points[0].Y);
            int index;
            for (index = 1; index < points.Count; index++)
            {
                builder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, points[index].X, points[index].Y);
            }
            if (points.Count > 2)
            {
                builder.AddNodes(Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingAuto, points[0].X, points[0].Y);
            }
            return builder.ConvertToShape();
        }

        /// <summary>
        /// Despite the name, nothing is turned. Each point is pushed distance along the ray from
        /// center, using ExtendPoint. A zero distance returns the same list instance, not a copy,
        /// so later edits to the result also change the input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PointF> RotatePoints(PointF center, List<PointF> points, float distance)
        {
            if (distance == 0)
            {
                return points;
            }
            var result = new List<PointF>();
            foreach (var point in points)
            {
                var moved = point;
                ExtendPoint(center, ref moved, distance);
                result.Add(moved);
            }
            return result;
        }

        /// <summary>
        /// The angle is negated and then used in a y-up rotation matrix. In the y-down coordinates
        /// used here, a positive angle turns clockwise, matching PowerPoint's Rotation. Example:
        /// center (0,0), point (10,0), 90° gives (0,10), which is directly below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF RotatePoint(PointF center, PointF point, double angle)
        {
            var result = new PointF();
            var radians = -angle * 3.141592653589793 / 180;
            var x = (point.X - center.X) * Math.Cos(radians) + (point.Y - center.Y) * Math.Sin(radians) + center.X;
            var y = -(point.X - center.X) * Math.Sin(radians) + (point.Y - center.Y) * Math.Cos(radians) + center.Y;
            result.X = (float) x;
            result.Y = (float) y;
            return result;
        }

        /// <summary>
        /// Reflects across the vertical line through origin. For example, origin (50,0) and point
        /// (60,5) give (40,5).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF MirrorPointX(PointF origin, PointF point)
        {
            return new PointF
            {
                X = (float) (-1 * (point.X - origin.X)) + origin.X,
                Y = point.Y
            };
        }

        /// <summary>
        /// Reflects across the horizontal line through origin, keeping X.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF MirrorPointY(PointF origin, PointF point)
        {
            return new PointF
            {
                Y = (float) (-1 * (point.Y - origin.Y)) + origin.Y,
                X = point.X
            };
        }

        /// <summary>
        /// Moves point a further distance away from origin along the origin→point direction. A
        /// negative distance moves it back toward the origin and can carry it past. If the two
        /// coincide, Atan2 gives 0, so the move goes along +X.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExtendPoint(PointF origin, ref PointF point, float distance)
        {
            var angle = Math.Atan2(point.Y - origin.Y, point.X - origin.X) * 180 / 3.141592653589793;
            // The angle is turned into text with a format from the string table and parsed back.
            // Whatever precision that format drops is also dropped before the branches below.
            angle = Convert.ToDouble(angle.ToString(StringTable.GetString2(56786)));
            // The four branches split the angle by quadrant. Each adds distance·cos and
            // distance·sin with the signs for that quadrant, so together they act like adding
            // distance·(cos θ, sin θ).
            if (angle >= 0 && angle <= 90)
            {
                // 0° to 90°: x and y both grow. In y-down coordinates this is right and down.
                point.X += (float) (distance * Math.Cos(angle / 180 * 3.141592653589793));
                point.Y += (float) (distance * Math.Sin(angle / 180 * 3.141592653589793));
            }
            else if (angle > 90 && angle <= 180)
            {
                // Above 90° up to 180°: x shrinks using the supplement angle, while y still grows.
                point.X -= (float) (distance * Math.Cos((180 - angle) / 180 * 3.141592653589793));
                point.Y += (float) (distance * Math.Sin((180 - angle) / 180 * 3.141592653589793));
            }
            else if (angle < 0 && angle >= -90)
            {
                // 0° to -90°: the magnitude is taken, so x grows and y shrinks (right and up).
                angle = Math.Abs(angle);
                point.X += (float) (distance * Math.Cos(angle / 180 * 3.141592653589793));
                point.Y -= (float) (distance * Math.Sin(angle / 180 * 3.141592653589793));
            }
            else
            {
                // Below -90°: x and y both shrink, using the supplement of the magnitude.
                point.X -= (float) (distance * Math.Cos((180 - Math.Abs(angle)) / 180 * 3.141592653589793));
                point.Y -= (float) (distance * Math.Sin((180 - Math.Abs(angle)) / 180 * 3.141592653589793));
            }
        }

        /// <summary>
        /// Same motion as ExtendPoint, including the string round trip of the angle. It returns a
        /// new point and leaves both arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF GetExtendedPoint(PointF origin, PointF point, float distance)
        {
            var angle = Math.Atan2(point.Y - origin.Y, point.X - origin.X) * 180 / 3.141592653589793;
            angle = Convert.ToDouble(angle.ToString(StringTable.GetString2(56786)));
            var result = new PointF(point.X, point.Y);
            if (angle >= 0 && angle <= 90)
            {
                result.X += (float) (distance * Math.Cos(angle / 180 * 3.141592653589793));
                result.Y += (float) (distance * Math.Sin(angle / 180 * 3.141592653589793));
            }
            else if (angle > 90 && angle <= 180)
            {
                result.X -= (float) (distance * Math.Cos((180 - angle) / 180 * 3.141592653589793));
                result.Y += (float) (distance * Math.Sin((180 - angle) / 180 * 3.141592653589793));
            }
            else if (angle < 0 && angle >= -90)
            {
                angle = Math.Abs(angle);
                result.X += (float) (distance * Math.Cos(angle / 180 * 3.141592653589793));
                result.Y -= (float) (distance * Math.Sin(angle / 180 * 3.141592653589793));
            }
            else
            {
                result.X -= (float) (distance * Math.Cos((180 - Math.Abs(angle)) / 180 * 3.141592653589793));
                result.Y -= (float) (distance * Math.Sin((180 - Math.Abs(angle)) / 180 * 3.141592653589793));
            }
            return result;
        }

        /// <summary>
        /// Null or empty returns false. Otherwise the polygon is filled into a GDI+ Region and the
        /// point is hit-tested. The path's default alternate fill mode makes self-crossing parts
        /// count by the even-odd rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPointInPolygon(PointF point, List<PointF> polygon)
        {
            if (polygon == null || (polygon != null && polygon.Count <= 0))
            {
                return false;
            }
            var path = new GraphicsPath();
            var region = new System.Drawing.Region();
            path.Reset();
            path.AddPolygon(polygon.ToArray());
            region.MakeEmpty();
            region.Union(path);
            return region.IsVisible(point);
        }

        /// <summary>
        /// Cubic Bezier in Bernstein form. t = 0 gives start and t = 1 gives end. t = 0.5 gives
        /// (start + 3·control1 + 3·control2 + end)/8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF EvaluateBezier(double t, PointF start, PointF control1, PointF control2, PointF end)
        {
            var x = Math.Pow(1 - t, 3) * start.X + 3 * Math.Pow(1 - t, 2) * t * control1.X + 3 * (1 - t) * Math.Pow(t, 2) * control2.X + Math.Pow(t, 3) * end.X;
            var y = Math.Pow(1 - t, 3) * start.Y + 3 * Math.Pow(1 - t, 2) * t * control1.Y + 3 * (1 - t) * Math.Pow(t, 2) * control2.Y + Math.Pow(t, 3) * end.Y;
            return new PointF((float) x, (float) y);
        }

        /// <summary>
        /// Approximates a point at a fraction of arc length. The curve is sampled at t = 0.02 …
        /// 1.00 (the t = 0.01 step is skipped, so the first chord runs from start to t = 0.02).
        /// Chord lengths are summed into a running total, and the first sample whose running length
        /// reaches the target is returned. Results therefore snap to sample points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF GetBezierPointAtLength(double ratio, PointF start, PointF control1, PointF control2, PointF end)
        {
            var totalLength = 0d;
            var previous = start;
            var points = new List<PointF>();
            points.Add(start);
            var lengths = new List<double>();
            lengths.Add(0);
            for (var step = 1; step <= 100; step++)
            {
                var t = 0.01f * step;
                if (step != 1)
                {
                    var current = new PointF((float) (Math.Pow(1 - t, 3) * start.X + 3 * Math.Pow(1 - t, 2) * t * control1.X + 3 * (1 - t) * Math.Pow(t, 2) * control2.X + Math.Pow(t, 3) * end.X), (float) (Math.Pow(1 - t, 3) * start.Y + 3 * Math.Pow(1 - t, 2) * t * control1.Y + 3 * (1 - t) * Math.Pow(t, 2) * control2.Y + Math.Pow(t, 3) * end.Y));
                    totalLength += GetPointDistance(previous, current);
                    points.Add(current);
                    lengths.Add(totalLength);
                    previous = current;
                }
            }
            // For a total of 200 and ratio 0.25, the target is 50, and the first sample whose
            // running length is at least 50 is returned. Ratio 0 returns start.
            var target = totalLength * ratio;
            var index = lengths.FindIndex(length => length >= target);
            if (index != -1 && index < points.Count)
            {
                return points[index];
            }
            // Reached only when no sample reaches the target, for example a ratio above 1 or NaN.
            // It evaluates the curve directly at t = ratio, which for ratios above 1 extrapolates
            // beyond end.
            return EvaluateBezier(ratio, start, control1, control2, end);
        }

        /// <summary>
        /// Walks ratio·length from start toward end, using the same quadrant branches as
        /// ExtendPoint but without the string round trip. Start (0,0), end (30,40), ratio 0.5 gives
        /// (15,20). Ratios above 1 pass beyond end. Equal points return start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF GetPointAlongLine(double ratio, PointF start, PointF end)
        {
            var length = Math.Sqrt(Math.Pow(end.Y - start.Y, 2) + Math.Pow(end.X - start.X, 2));
            var distance = (float) (length * ratio);
            var angle = Math.Atan2(end.Y - start.Y, end.X - start.X) * 180 / 3.141592653589793;
            var result = new PointF(start.X, start.Y);
            if (angle >= 0 && angle <= 90)
            {
                result.X += (float) (distance * Math.Cos(angle / 180 * 3.141592653589793));
                result.Y += (float) (distance * Math.Sin(angle / 180 * 3.141592653589793));
            }
            else if (angle > 90 && angle <= 180)
            {
                result.X -= (float) (distance * Math.Cos((180 - angle) / 180 * 3.141592653589793));
                result.Y += (float) (distance * Math.Sin((180 - angle) / 180 * 3.141592653589793));
            }
            else if (angle < 0 && angle >= -90)
            {
                angle = Math.Abs(angle);
                result.X += (float) (distance * Math.Cos(angle / 180 * 3.141592653589793));
                result.Y -= (float) (distance * Math.Sin(angle / 180 * 3.141592653589793));
            }
            else
            {
                result.X -= (float) (distance * Math.Cos((180 - Math.Abs(angle)) / 180 * 3.141592653589793));
                result.Y -= (float) (distance * Math.Sin((180 - Math.Abs(angle)) / 180 * 3.141592653589793));
            }
            return result;
        }

        /// <summary>
        /// Builds the three-point connector between the two unrotated frame centers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PointF> GetConnectorPoints(Microsoft.Office.Interop.PowerPoint.Shape from, Microsoft.Office.Interop.PowerPoint.Shape to, float extension = 0)
        {
            var start = GetShapeCenter(from);
            var end = GetShapeCenter(to);
            return GetArrowPoints(start, end, extension);
        }

        /// <summary>
        /// Returns start, a control point and end. The control point lies 60 units from the
        /// midpoint along a perpendicular to start→end. When extension is non-zero, end is first
        /// pushed that far beyond its position along the line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PointF> GetArrowPoints(PointF start, PointF end, float extension = 0)
        {
            if (FloatApproxEqual(extension, 0, 0.00001f) == false)
            {
                ExtendPoint(start, ref end, extension);
            }
            var middle = GetPointAlongLine(0.5, start, end);
            double angle = 0;
            // Vertical line: angle 0 puts the control point 60 units to the right. Horizontal
            // line: π/2 puts it 60 units below.
            if (FloatApproxEqual(end.X, start.X, 0.00001f))
            {
                angle = 0;
            }
            else if (FloatApproxEqual(end.Y, start.Y, 0.00001f))
            {
                angle = 1.5707963267948966;
            }
            else
            {
                // The perpendicular slope is -1/m. Atan returns an angle in (-π/2, π/2), so cos is
                // never negative and the control point never lies left of the midpoint. Start
                // (0,0) and end (100,100) give a control point of about (92.43, 7.57).
                var slope = (end.Y - start.Y) / (end.X - start.X);
                slope = -1 / slope;
                angle = Math.Atan(slope);
            }
            // The 60 is applied in the points' own units, with no scaling for shape size or DPI.
            var offset = 60f;
            var control = new PointF(middle.X + (float) Math.Cos(angle) * offset, middle.Y + (float) (Math.Sin(angle) * offset));
            var points = new List<PointF>();
            points.Add(start);
            points.Add(control);
            points.Add(end);
            return points;
        }

        /// <summary>
        /// Point at a fraction of the segment's length, measured from Start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF GetPointAlongSegment(double ratio, FloatSegment segment)
        {
            return GetPointAlongLine(ratio, segment.Start, segment.End);
        }

        /// <summary>
        /// De Casteljau split of a cubic at t. curve needs at least four points, and only the first
        /// four are used. With start (0,0), control1 (0,100), control2 (100,100), end (100,0) and t
        /// = 0.5, the split point is (50,75). The first half's controls are (0,50) and (25,75); the
        /// second half's are (75,75) and (100,50).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SplitBezier(List<PointF> curve, out List<PointF> first, out List<PointF> second, float t)
        {
            first = new List<PointF>();
            second = new List<PointF>();
            var start = curve[0];
            var control1 = curve[1];
            var control2 = curve[2];
            var end = curve[3];
            var splitPoint = EvaluateBezier(t, start, control1, control2, end);
            // The first half's first control is the linear blend of start and control1. Its second
            // control is the quadratic blend of start, control1 and control2.
            var firstControl1 = new PointF(start.X * (1 - t) + control1.X * t, start.Y * (1 - t) + control1.Y * t);
            var firstControl2 = new PointF(start.X * (1 - t) * (1 - t) + control1.X * 2 * (1 - t) * t + control2.X * t * t, start.Y * (1 - t) * (1 - t) + control1.Y * 2 * (1 - t) * t + control2.Y * t * t);
            var firstCurve = new List<PointF>();
            firstCurve.Add(start);
            firstCurve.Add(firstControl1);
            firstCurve.Add(firstControl2);
            firstCurve.Add(splitPoint);
            first = firstCurve;
            // The second half's controls mirror the first half's: a quadratic blend of control1,
            // control2 and end, then the linear blend of control2 and end.
            var secondControl1 = new PointF(control1.X * (1 - t) * (1 - t) + control2.X * 2 * (1 - t) * t + end.X * t * t, control1.Y * (1 - t) * (1 - t) + control2.Y * 2 * (1 - t) * t + end.Y * t * t);
            var secondControl2 = new PointF(control2.X * (1 - t) + end.X * t, control2.Y * (1 - t) + end.Y * t);
            var secondCurve = new List<PointF>();
            secondCurve.Add(splitPoint);
            secondCurve.Add(secondControl1);
            secondCurve.Add(secondControl2);
            secondCurve.Add(end);
            second = secondCurve;
        }

        /// <summary>
        /// positions are parameters t of the original curve, not arc-length fractions. They are
        /// copied and sorted, so the caller's array is untouched. Null gives a single piece, which
        /// is the input list itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<List<PointF>> SplitBezierAt(List<PointF> curve, float[] positions)
        {
            var sorted = positions != null ? new List<float>(positions) : new List<float>();
            sorted.Sort();
            var parts = new List<List<PointF>>();
            var remaining = curve;
            List<PointF> first = null;
            List<PointF> second = null;
            if (positions != null)
            {
                for (var index = 0; index < sorted.Count; index++)
                {
                    var previous = index == 0 ? 0 : sorted[index - 1];
                    var current = sorted[index];
                    // A cut at 0 is skipped. A cut at 1 ends the cutting, so the remainder is
                    // still added whole after the loop.
                    if (current == 0)
                    {
                        continue;
                    }
                    if (current == 1)
                    {
                        break;
                    }
                    // Each cut is re-mapped onto the remaining piece, which covers [previous, 1]
                    // of the original. Sorted positions 0.25 and 0.5 cut at t = 0.25 and then at
                    // (0.5 − 0.25)/0.75 = 1/3. A duplicate position gives t = 0 and a zero-length
                    // piece.
                    var t = (current - previous) / (1 - previous);
                    SplitBezier(remaining, out first, out second, t);
                    parts.Add(first);
                    remaining = second;
                }
            }
            parts.Add(remaining);
            return parts;
        }

        /// <summary>
        /// Polyline length with steps chords. As in GetBezierPointAtLength, the step-1 sample is
        /// skipped, so the first chord runs from start to t = 2/steps. steps of 1 or less add
        /// nothing and return 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetBezierLength(PointF start, PointF control1, PointF control2, PointF end, int steps = 100)
        {
            var length = 0d;
            var previous = start;
            for (var step = 1; step <= steps; step++)
            {
                var t = 1f / steps * step;
                if (step != 1)
                {
                    var current = new PointF((float) (Math.Pow(1 - t, 3) * start.X + 3 * Math.Pow(1 - t, 2) * t * control1.X + 3 * (1 - t) * Math.Pow(t, 2) * control2.X + Math.Pow(t, 3) * end.X), (float) (Math.Pow(1 - t, 3) * start.Y + 3 * Math.Pow(1 - t, 2) * t * control1.Y + 3 * (1 - t) * Math.Pow(t, 2) * control2.Y + Math.Pow(t, 3) * end.Y));
                    length += GetPointDistance(previous, current);
                    previous = current;
                }
            }
            return length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetPointDistance(PointF first, PointF second)
        {
            return Math.Sqrt(Math.Pow(first.X - second.X, 2) + Math.Pow(first.Y - second.Y, 2));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetSegmentLength(FloatSegment segment)
        {
            return Math.Sqrt(Math.Pow(segment.Start.X - segment.End.X, 2) + Math.Pow(segment.Start.Y - segment.End.Y, 2));
        }

        /// <summary>
        /// Math.Atan2 result in degrees, from -180 to 180. The subtraction is done in double
        /// through the cast on from.X.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetAngleDegrees(PointF from, PointF to)
        {
            return Math.Atan2(to.Y - from.Y, to.X - (double) from.X) * 180 / 3.141592653589793;
        }

        /// <summary>
        /// Shifts an Atan2 degree angle so that straight up (-90) becomes 0 and values grow
        /// clockwise within [0, 360). For example, 0 → 90, 90 → 180, 180 → 270 and -135 → 315.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToStandardAngle(double angle)
        {
            if (angle >= -90)
            {
                angle += 90;
            }
            else
            {
                angle += 450;
            }
            return angle;
        }

        /// <summary>
        /// from is pushed away from to by their distance, so the result is to reflected through
        /// from, that is 2·from − to. For example, from (10,0) and to (0,0) give (20,0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF MoveTowards(PointF from, PointF to)
        {
            var distance = (float) GetPointDistance(from, to);
            var result = new PointF(from.X, from.Y);
            ExtendPoint(to, ref result, distance);
            return result;
        }

        /// <summary>
        /// Writes the line through lineStart and lineEnd as a·x + b·y + c = 0 and applies the
        /// projection formula. The result is the foot of the perpendicular from point, its nearest
        /// point on the line. Line (0,0)–(10,0) with point (3,4) gives (3,0). Coincident line
        /// points give 0/0, which is NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReflectPointAcrossLine(PointF lineStart, PointF lineEnd, PointF point, ref PointF result)
        {
            double a = lineEnd.Y - lineStart.Y;
            double b = lineStart.X - lineEnd.X;
            double c = (lineEnd.X - lineStart.X) * lineStart.Y - (lineEnd.Y - lineStart.Y) * lineStart.X;
            var x = (Math.Pow(b, 2) * point.X - a * b * point.Y - a * c) / (Math.Pow(a, 2) + Math.Pow(b, 2));
            var y = (Math.Pow(a, 2) * point.Y - a * b * point.X - b * c) / (Math.Pow(a, 2) + Math.Pow(b, 2));
            result = new PointF((float) x, (float) y);
        }

        /// <summary>
        /// Same projection formula as ReflectPointAcrossLine, returned directly instead of through
        /// ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF GetReflectedPoint(PointF lineStart, PointF lineEnd, PointF point)
        {
            double a = lineEnd.Y - lineStart.Y;
            double b = lineStart.X - lineEnd.X;
            double c = (lineEnd.X - lineStart.X) * lineStart.Y - (lineEnd.Y - lineStart.Y) * lineStart.X;
            var x = (Math.Pow(b, 2) * point.X - a * b * point.Y - a * c) / (Math.Pow(a, 2) + Math.Pow(b, 2));
            var y = (Math.Pow(a, 2) * point.Y - a * b * point.X - b * c) / (Math.Pow(a, 2) + Math.Pow(b, 2));
            return new PointF((float) x, (float) y);
        }

        /// <summary>
        /// Three-way sign with a dead zone: values within 1e-6 of zero count as 0. This keeps
        /// near-collinear cases from flipping SegmentsIntersect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Sign(double value)
        {
            if (value < -0.000001)
            {
                return -1;
            }
            else if (value > 0.000001)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 2D cross product of vector a→b with vector c→d. Its sign tells which way c→d turns
        /// relative to a→b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double CrossProduct(PointF a, PointF b, PointF c, PointF d)
        {
            return (b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X);
        }

        /// <summary>
        /// Absolute cross product of a→b and a→c, which is twice the area of triangle a, b, c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetDoubleTriangleArea(PointF a, PointF b, PointF c)
        {
            return Math.Abs(CrossProduct(a, b, a, c));
        }

        /// <summary>
        /// First checks that the two segments' bounding boxes overlap. Then each segment must not
        /// have the other's endpoints strictly on the same side. Touching at an endpoint or being
        /// collinear counts as intersecting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SegmentsIntersect(PointF a, PointF b, PointF c, PointF d)
        {
            return (Math.Max(Math.Min(a.X, b.X), Math.Min(c.X, d.X)) <= Math.Min(Math.Max(a.X, b.X), Math.Max(c.X, d.X))) &&
                (Math.Max(Math.Min(a.Y, b.Y), Math.Min(c.Y, d.Y)) <= Math.Min(Math.Max(a.Y, b.Y), Math.Max(c.Y, d.Y))) &&
                (Sign(CrossProduct(c, b, c, d) * CrossProduct(c, d, c, a)) >= 0) &&
                (!(Sign(CrossProduct(a, d, a, b) * CrossProduct(a, b, a, c)) < 0));
        }

        /// <summary>
        /// The ratio of the two triangle areas on base a–b equals the ratio of the distances of c
        /// and d from line a–b. When c and d lie on opposite sides, the result is where c–d crosses
        /// that line. Example: a (0,0), b (10,0), c (2,2), d (6,-6) give ratio 1/3 and the point
        /// (3,0). d on the line divides by zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF GetWeightedPoint(PointF a, PointF b, PointF c, PointF d)
        {
            var ratio = GetDoubleTriangleArea(a, b, c) / GetDoubleTriangleArea(a, b, d);
            return new PointF((float) ((c.X + ratio * d.X) / (1 + ratio)), (float) ((c.Y + ratio * d.Y) / (1 + ratio)));
        }

        /// <summary>
        /// Returns two points: the one nearest to origin, then the one farthest. Ties keep the
        /// earlier index. A single point is returned twice, and an empty list throws on points[0].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PointF> GetExtremePoints(PointF origin, List<PointF> points)
        {
            var maxDistance = GetPointDistance(origin, points[0]);
            var minDistance = maxDistance;
            var farthest = 0;
            var nearest = 0;
            for (var index = 1; index < points.Count; index++)
            {
                var distance = GetPointDistance(origin, points[index]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    farthest = index;
                }
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearest = index;
                }
            }
            var result = new List<PointF>();
            result.Add(points[nearest]);
            result.Add(points[farthest]);
            return result;
        }

        /// <summary>
        /// Cross product of a→c and a→b, which is twice the signed triangle area. Its sign tells on
        /// which side of a→b the point c lies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float GetSignedArea(PointF a, PointF b, PointF c)
        {
            return (c.X - a.X) * (b.Y - a.Y) - (b.X - a.X) * (c.Y - a.Y);
        }

        /// <summary>
        /// Twice the triangle area divided by the base gives the perpendicular distance to the
        /// infinite line through lineStart and lineEnd. When the two line points coincide, the
        /// division by zero yields Infinity or NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float GetPointLineDistance(PointF point, PointF lineStart, PointF lineEnd)
        {
            return Math.Abs(GetSignedArea(point, lineStart, lineEnd)) / (float) GetPointDistance(lineStart, lineEnd);
        }

        /// <summary>
        /// Treats points as a closed ring and repeats full passes until a pass removes nothing. A
        /// point is removed if it lies within tolerance of its predecessor, or if its successor
        /// lies within tolerance of the line through it and its predecessor. In
        /// [(0,0),(5,0),(10,0),(10,10)], (5,0) is dropped. Returns true if anything was removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RemoveNearbyPoints(ref List<PointF> points, float tolerance = 1)
        {
            var originalCount = points.Count;
            var changed = true;
            while (changed)
            {
                changed = false;
                var count = points.Count;
                var current = count - 1;
                for (var step = count - 1; step >= 0; step--)
                {
                    // Stops as soon as two points remain, so the ring never drops below two points
                    // even when more of them would match.
                    if (points.Count <= 2)
                    {
                        return originalCount > points.Count;
                    }
                    // Cyclic predecessor: for index 0 it wraps to the last point, which closes the
                    // ring.
                    var previous = (current + points.Count - 1) % points.Count;
                    var distance = GetPointDistance(points[current], points[previous]);
                    if (distance <= tolerance)
                    {
                        points.RemoveAt(current);
                        changed = true;
                    }
                    else
                    {
                        var next = (current + 1) % points.Count;
                        distance = GetPointLineDistance(points[next], points[current], points[previous]);
                        if (distance <= tolerance)
                        {
                            points.RemoveAt(current);
                            changed = true;
                        }
                    }
                    // The walk goes downwards, so removing at current never shifts the indices
                    // still to be visited in this pass. It wraps to the new last index when it
                    // passes 0.
                    current--;
                    if (current == -1)
                    {
                        current = points.Count - 1;
                    }
                }
            }
            return originalCount > points.Count;
        }

        /// <summary>
        /// Gift wrapping by slope. It walks from the leftmost point to the rightmost, each time
        /// taking the point to the right with the largest dy/dx. In y-down coordinates that is the
        /// lower chain. It then walks back to the left through the upper chain. hull is cleared and
        /// refilled and must not be null. points must be non-empty, and at most 65535 hull indices
        /// fit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ComputeConvexHull(List<PointF> points, ref List<PointF> hull)
        {
            var minX = points[0].X;
            var leftIndex = 0;
            for (var index = 1; index < points.Count; index++)
            {
                // Leftmost point, and on an X tie the one with the larger Y. That is the lower one
                // on screen, where the lower chain starts.
                if (points[index].X < minX)
                {
                    minX = points[index].X;
                    leftIndex = index;
                }
                else if (points[index].X == minX)
                {
                    if (points[index].Y > points[leftIndex].Y)
                    {
                        leftIndex = index;
                    }
                }
            }
            var maxX = points[0].X;
            var rightIndex = 0;
            for (var index = 1; index < points.Count; index++)
            {
                // Rightmost point, and on an X tie the smaller Y. That is the upper one, where the
                // upper chain starts on the way back.
                if (points[index].X > maxX)
                {
                    maxX = points[index].X;
                    rightIndex = index;
                }
                else if (points[index].X == maxX)
                {
                    if (points[index].Y < points[rightIndex].Y)
                    {
                        rightIndex = index;
                    }
                }
            }
            var hullIndices = new int[65535];
            var hullCount = 0;
            var current = leftIndex;
            while (current != rightIndex)
            {
                hullIndices[hullCount++] = current;
                var next = current;
                var bestSlope = 0d;
                for (var index = 0; index < points.Count; index++)
                {
                    // The starting slope is one less than the slope to the first point found to
                    // the right, so that point or a steeper one always wins the loop below.
                    if (points[index].X > points[current].X)
                    {
                        bestSlope = (points[index].Y - points[current].Y) / (points[index].X - points[current].X) - 1;
                        break;
                    }
                }
                for (var index = 0; index < points.Count; index++)
                {
                    if (index != current)
                    {
                        if (points[index].X > points[current].X)
                        {
                            var slope = (double) (points[index].Y - points[current].Y) / (double) (points[index].X - points[current].X);
                            // Strict comparison: among points with equal slope, the first in list
                            // order is kept.
                            if (slope > bestSlope)
                            {
                                bestSlope = slope;
                                next = index;
                            }
                        }
                    }
                }
                // No point lies further right, so the walk jumps straight to the rightmost point.
                // This ends the lower chain.
                if (next == current)
                {
                    current = rightIndex;
                }
                else
                {
                    current = next;
                }
            }
            // The rightmost point is recorded as the first index of the return chain. The leftmost
            // point is only recorded at the very start, so neither appears twice.
            var back = current;
            while (back != leftIndex)
            {
                hullIndices[hullCount++] = back;
                var next = back;
                var bestSlope = 0d;
                for (var index = 0; index < points.Count; index++)
                {
                    if (points[index].X < points[back].X)
                    {
                        bestSlope = (points[index].Y - points[back].Y) / (points[index].X - points[back].X) - 1;
                        break;
                    }
                }
                for (var index = 0; index < points.Count; index++)
                {
                    if (index != back)
                    {
                        if (points[index].X < points[back].X)
                        {
                            // For points to the left, dx is negative, so the largest dy/dx picks
                            // the point with the smallest Y relative to its distance. That is the
                            // upper boundary.
                            if ((double) (points[index].Y - points[back].Y) / (double) (points[index].X - points[back].X) > bestSlope)
                            {
                                bestSlope = (double) (points[index].Y - points[back].Y) / (double) (points[index].X - points[back].X);
                                next = index;
                            }
                        }
                    }
                }
                if (next == back)
                {
                    back = leftIndex;
                }
                else
                {
                    back = next;
                }
            }
            hull.Clear();
            for (var index = 0; index < hullCount; index++)
            {
                hull.Add(new PointF(points[hullIndices[index]].X, points[hullIndices[index]].Y));
            }
        }

        /// <summary>
        /// Writes the axis-aligned box of points into bounds through ref. The list must be
        /// non-empty. The else-if is enough because min never exceeds max, so a value that raises
        /// one of them cannot also lower the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetPointsBounds(List<PointF> points, ref System.Drawing.RectangleF bounds)
        {
            var minX = points[0].X;
            var minY = points[0].Y;
            var maxX = points[0].X;
            var maxY = points[0].Y;
            foreach (var point in points)
            {
                if (point.X > maxX)
                {
                    maxX = point.X;
                }
                else if (point.X < minX)
                {
                    minX = point.X;
                }
                if (point.Y > maxY)
                {
                    maxY = point.Y;
                }
                else if (point.Y < minY)
                {
                    minY = point.Y;
                }
            }
            bounds.X = minX;
            bounds.Y = minY;
            bounds.Width = maxX - minX;
            bounds.Height = maxY - minY;
        }

        /// <summary>
        /// There are 72 points per inch, so 36 pt at 96 dpi is 48 px.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float PointsToPixels(float points, int dpi = 96)
        {
            return points * dpi / 72;
        }

        /// <summary>
        /// Inverse of PointsToPixels: 48 px at 96 dpi is 36 pt. A dpi of 0 divides an integer
        /// product by zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float PixelsToPoints(float pixels, int dpi = 96)
        {
            return pixels * 72 / dpi;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF AddPoints(PointF first, PointF second)
        {
            return new PointF(first.X + second.X, first.Y + second.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF SubtractPoints(PointF first, PointF second)
        {
            return new PointF(first.X - second.X, first.Y - second.Y);
        }

        /// <summary>
        /// Adds the same amount to both coordinates, which moves the point diagonally. It is not a
        /// move along any direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF OffsetPoint(PointF point, float offset)
        {
            return new PointF(point.X + offset, point.Y + offset);
        }

        /// <summary>
        /// Component-wise product, which scales X and Y by different factors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF MultiplyPoints(PointF first, PointF second)
        {
            return new PointF(first.X * second.X, first.Y * second.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF ScalePoint(PointF point, float factor)
        {
            return new PointF(point.X * factor, point.Y * factor);
        }

        /// <summary>
        /// A zero divisor gives infinite or NaN coordinates, following float rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF DividePoint(PointF point, float divisor)
        {
            return new PointF(point.X / divisor, point.Y / divisor);
        }

        /// <summary>
        /// Without fitInside, one axis of content is matched to container based only on whether the
        /// container is taller than wide, and the content is centered on the other axis. A 200 by
        /// 100 container with 100 by 100 content gives (0, -50, 200, 200). With fitInside, the
        /// smaller scale keeps content wholly inside and centered. Sizes and positions are rounded
        /// with Convert.ToInt32, which rounds halves to even.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.RectangleF FitRectangle(System.Drawing.RectangleF container, System.Drawing.RectangleF content, bool fitInside)
        {
            var result = new System.Drawing.RectangleF();
            if (fitInside == false)
            {
                var aspect = content.Width * 1f / content.Height;
                if (container.Width < container.Height)
                {
                    result.Y = container.Y;
                    result.Height = container.Height;
                    result.Width = Convert.ToInt32(result.Height * aspect);
                    result.X = container.X - (result.Width - container.Width) / 2;
                }
                else
                {
                    result.X = container.X;
                    result.Width = container.Width;
                    result.Height = Convert.ToInt32(result.Width / aspect);
                    result.Y = container.Y - (result.Height - container.Height) / 2;
                }
            }
            else
            {
                // Example: container (0,0,200,100) with content 400 by 100 gives scaleX 0.5 and
                // scaleY 1. The smaller scale yields 200 by 50, placed at (0,25).
                var scaleX = container.Width * 1f / content.Width;
                var scaleY = container.Height * 1f / content.Height;
                if (scaleX < scaleY)
                {
                    result.Width = Convert.ToInt32(content.Width * scaleX);
                    result.Height = Convert.ToInt32(content.Height * scaleX);
                }
                else
                {
                    result.Width = Convert.ToInt32(content.Width * scaleY);
                    result.Height = Convert.ToInt32(content.Height * scaleY);
                }
                result.X = Convert.ToInt32(container.X + (container.Width - result.Width) / 2);
                result.Y = Convert.ToInt32(container.Y + (container.Height - result.Height) / 2);
            }
            return result;
        }

        /// <summary>
        /// Both axes must differ by strictly less than tolerance. LineSegment passes integer
        /// Points, which convert implicitly, so for them this becomes exact equality.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PointsApproxEqual(PointF first, PointF second, double tolerance = 0.0001)
        {
            return Math.Abs(first.X - second.X) < tolerance && Math.Abs(first.Y - second.Y) < tolerance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool FloatApproxEqual(float first, float second, float tolerance = 0.00001f)
        {
            return Math.Abs(first - second) < tolerance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DoubleApproxEqual(double first, double second, double tolerance = 0.00001)
        {
            return Math.Abs(first - second) < tolerance;
        }

        /// <summary>
        /// True only when first − second exceeds tolerance. The approx-equal check adds nothing
        /// beyond that, so a difference of exactly the tolerance or less returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsGreaterThan(float first, float second, float tolerance = 0.0001f)
        {
            return !FloatApproxEqual(first, second, tolerance) && first - second > tolerance;
        }

        /// <summary>
        /// True only when first is below second by more than tolerance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLessThan(float first, float second, float tolerance = 0.0001f)
        {
            return !FloatApproxEqual(first, second, tolerance) && first - second < tolerance * -1f;
        }

        /// <summary>
        /// Null or empty input returns an all-zero rectangle, which cannot be told apart from a
        /// zero-size box at the origin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static System.Drawing.RectangleF GetBounds(List<PointF> points)
        {
            if (points == null || points.Count < 1)
            {
                return System.Drawing.Rectangle.Empty;
            }
            var minX = points.First().X;
            var maxX = points.First().X;
            var minY = points.First().Y;
            var maxY = points.First().Y;
            foreach (var point in points)
            {
                minX = Math.Min(minX, point.X);
                maxX = Math.Max(maxX, point.X);
                minY = Math.Min(minY, point.Y);
                maxY = Math.Max(maxY, point.Y);
            }
            return new System.Drawing.RectangleF(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Sets high-quality compositing and antialiasing on the caller's Graphics and leaves them
        /// set after the call. The path is disposed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawRoundedRectangle(System.Drawing.Graphics graphics, Pen pen, System.Drawing.Rectangle rect, int radius)
        {
            using (var path = CreateRoundedRectanglePath(rect, radius))
            {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Only antialiasing is set before filling. Compositing quality is left as the caller had
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillRoundedRectangle(System.Drawing.Graphics graphics, System.Drawing.Brush brush, System.Drawing.Rectangle rect, int radius)
        {
            using (var path = CreateRoundedRectanglePath(rect, radius))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Strokes an open path: right side, bottom-right arc and bottom edge. There is no top,
        /// left, or other corner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawRightRoundedEdge(System.Drawing.Graphics graphics, Pen pen, System.Drawing.Rectangle rect, int radius)
        {
            using (var path = CreateRightRoundedEdgePath(rect, radius))
            {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawPath(pen, path);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCapsuleOutline(System.Drawing.Graphics graphics, Pen pen, System.Drawing.Rectangle rect)
        {
            using (var path = CreateCapsulePath(rect))
            {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawPath(pen, path);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillCapsule(System.Drawing.Graphics graphics, System.Drawing.Brush brush, System.Drawing.Rectangle rect)
        {
            using (var path = CreateCapsulePath(rect))
            {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Corners are arcs in 2r by 2r squares. Straight sides are added only when radius is under
        /// half the side (integer halves). Otherwise GraphicsPath joins consecutive arcs with its
        /// own connecting line. For a 100 by 40 rectangle with radius 20, the top and bottom lines
        /// are added but the vertical sides are not. A radius of zero or less gives a plain
        /// rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectanglePath(System.Drawing.Rectangle rect, int radius)
        {
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            if (radius > 0)
            {
                path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
                if (radius < rect.Width / 2)
                {
                    path.AddLine(rect.X + radius, rect.Y, rect.Right - radius * 2, rect.Y);
                }
                path.AddArc(rect.X + rect.Width - radius * 2, rect.Y, radius * 2, radius * 2, 270, 90);
                if (radius < rect.Height / 2)
                {
                    path.AddLine(rect.Right, rect.Y + radius * 2, rect.Right, rect.Y + rect.Height - radius * 2);
                }
                path.AddArc(rect.X + rect.Width - radius * 2, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 0, 90);
                if (radius < rect.Width / 2)
                {
                    path.AddLine(rect.Right - radius * 2, rect.Bottom, rect.X + radius * 2, rect.Bottom);
                }
                path.AddArc(rect.X, rect.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);
                if (radius < rect.Height / 2)
                {
                    path.AddLine(rect.X, rect.Bottom - radius * 2, rect.X, rect.Y + radius * 2);
                }
                path.CloseFigure();
            }
            else
            {
                // Square corners when no positive radius is given.
                path.AddRectangle(rect);
            }
            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.Drawing2D.GraphicsPath CreateRightRoundedEdgePath(System.Drawing.Rectangle rect, int radius)
        {
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            // Unlike the full rounded rectangle, there is no CloseFigure, so stroking leaves the
            // path open at both ends.
            path.AddLine(rect.Right, rect.Y + radius * 2, rect.Right, rect.Y + rect.Height - radius * 2);
            path.AddArc(rect.X + rect.Width - radius * 2, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 0, 90);
            path.AddLine(rect.Right - radius * 2, rect.Bottom, rect.X + radius * 2, rect.Bottom);
            return path;
        }

        /// <summary>
        /// Both ends are semicircles whose diameter is the rectangle's height. Each added segment
        /// is joined to the previous end point by GraphicsPath, so the arcs and lines form one
        /// outline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.Drawing2D.GraphicsPath CreateCapsulePath(System.Drawing.Rectangle rect)
        {
            var path = new GraphicsPath();
            path.AddArc(rect.X, rect.Y, rect.Height, rect.Height, 90, 180); //Left half circle
            path.AddLine(rect.X + rect.Height, rect.Y, rect.Right - rect.Height, rect.Y); //Top line
            path.AddArc(rect.Right - rect.Height, rect.Y, rect.Height, rect.Height, 270, 180); //Right half circle
            path.AddLine(rect.Right - rect.Height, rect.Bottom, rect.X + rect.Height, rect.Bottom); //Bottom line
            path.CloseFigure();
            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawBorder(System.Drawing.Graphics graphics, System.Drawing.Rectangle rect, int radius)
        {

        }

        /// <summary>
        /// Shifts the bit down and masks it. Value 6 at position 1 gives 1. For int, C# uses only
        /// the low five bits of the shift count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetBit(int value, int position)
        {
            return (value >> position) & 1;
        }

        /// <summary>
        /// Value 5 with position 1 set gives 7. Value 5 with position 0 cleared gives 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int SetBit(int value, int position, bool set)
        {
            if (set)
            {
                value |= (1 << position);
            }
            else
            {
                value &= ~(1 << position);
            }
            return value;
        }

        #endregion

        /// <summary>
        /// Thin wrappers over GetDeviceCaps for the whole-screen device context from
        /// GetDC(IntPtr.Zero). Each method gets and releases its own DC, so no handle outlives a
        /// call.
        /// </summary>
        private static class NativeDisplay
        {
            /// <summary>
            /// Device capability indexes passed to GetDeviceCaps, one for each kind of value the
            /// methods below read.
            /// </summary>
            public static readonly int LogPixelsX = 88;
            public static readonly int LogPixelsY = 90;
            public static readonly int HorizontalResolution = 8;
            public static readonly int VerticalResolution = 10;
            public static readonly int DesktopVerticalResolution = 117;
            public static readonly int DesktopHorizontalResolution = 118;

            [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
            public static extern int GetDeviceCaps(IntPtr hdc, int index);

            [DllImport("user32.dll", EntryPoint = "GetDC")]
            public static extern IntPtr GetDC(IntPtr hwnd);

            [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
            public static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

            /// <summary>
            /// Screen size from the horizontal and vertical resolution indexes. In a process that
            /// is not DPI-aware, Windows can report a scaled value here.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static System.Drawing.Size GetScreenSize()
            {
                var hdc = GetDC(IntPtr.Zero);
                var size = new System.Drawing.Size();
                size.Width = GetDeviceCaps(hdc, HorizontalResolution);
                size.Height = GetDeviceCaps(hdc, VerticalResolution);
                ReleaseDC(IntPtr.Zero, hdc);
                return size;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static int GetDpiX()
            {
                var hdc = GetDC(IntPtr.Zero);
                var dpi = GetDeviceCaps(hdc, LogPixelsX);
                ReleaseDC(IntPtr.Zero, hdc);
                return dpi;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static int GetDpiY()
            {
                var hdc = GetDC(IntPtr.Zero);
                var dpi = GetDeviceCaps(hdc, LogPixelsY);
                ReleaseDC(IntPtr.Zero, hdc);
                return dpi;
            }

            /// <summary>
            /// Desktop size from the desktop resolution indexes, which report the physical pixel
            /// size.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static System.Drawing.Size GetDesktopSize()
            {
                var hdc = GetDC(IntPtr.Zero);
                var size = new System.Drawing.Size();
                size.Width = GetDeviceCaps(hdc, DesktopHorizontalResolution);
                size.Height = GetDeviceCaps(hdc, DesktopVerticalResolution);
                ReleaseDC(IntPtr.Zero, hdc);
                return size;
            }

            /// <summary>
            /// Physical width divided by reported width. Under 150% scaling in a scaled process,
            /// that gives 2880/1920 = 1.5, and 1 where both agree.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static float GetDesktopScaleX()
            {
                var hdc = GetDC(IntPtr.Zero);
                var scale = (float) GetDeviceCaps(hdc, DesktopHorizontalResolution) / (float) GetDeviceCaps(hdc, HorizontalResolution);
                ReleaseDC(IntPtr.Zero, hdc);
                return scale;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static float GetDesktopScaleY()
            {
                var hdc = GetDC(IntPtr.Zero);
                var scale = (float) GetDeviceCaps(hdc, DesktopVerticalResolution) / GetDeviceCaps(hdc, VerticalResolution);
                ReleaseDC(IntPtr.Zero, hdc);
                return scale;
            }
        }

        #region Methods

        /// <summary>
        /// Reads both logical DPI values fresh on every call. Unlike the scaling methods, it never
        /// reads or writes the screenDpi cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point GetScreenDpi()
        {
            var dpi = new Point();
            var hdc = NativeDisplay.GetDC(System.IntPtr.Zero);
            dpi.X = NativeDisplay.GetDeviceCaps(hdc, NativeDisplay.LogPixelsX);
            dpi.Y = NativeDisplay.GetDeviceCaps(hdc, NativeDisplay.LogPixelsY);
            NativeDisplay.ReleaseDC(System.IntPtr.Zero, hdc);
            return dpi;
        }

        /// <summary>
        /// 96 DPI counts as 1.0, so 144 DPI gives a scale of 1.5 on that axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.SizeF GetDpiScale()
        {
            // Filled once. If the device reports zeros, the point stays Empty and is read again on
            // the next call.
            if (screenDpi.IsEmpty)
            {
                screenDpi = GetScreenDpi();
            }
            return new System.Drawing.SizeF(screenDpi.X / 96f, screenDpi.Y / 96f);
        }

        /// <summary>
        /// Always queries the device instead of the cache. It is true if either axis differs from
        /// 96.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNonStandardDpi()
        {
            var dpi = new Point();
            var hdc = NativeDisplay.GetDC(System.IntPtr.Zero);
            dpi.X = NativeDisplay.GetDeviceCaps(hdc, NativeDisplay.LogPixelsX);
            dpi.Y = NativeDisplay.GetDeviceCaps(hdc, NativeDisplay.LogPixelsY);
            NativeDisplay.ReleaseDC(System.IntPtr.Zero, hdc);
            return dpi.X != 96 || dpi.Y != 96;
        }

        /// <summary>
        /// Scales by DPI/96 per axis and truncates toward zero. At 120 DPI, a width of 10 becomes
        /// 12.5, which truncates to 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.Size ScaleSizeToDpi(System.Drawing.Size size)
        {
            if (screenDpi.IsEmpty)
            {
                screenDpi = GetScreenDpi();
            }
            return new System.Drawing.Size((int) ((double) size.Width * screenDpi.X / 96d), (int) ((double) size.Height * screenDpi.Y / 96d));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point ScalePointToDpi(Point point)
        {
            if (screenDpi.IsEmpty)
            {
                screenDpi = GetScreenDpi();
            }
            return new Point((int) ((double) point.X * screenDpi.X / 96d), (int) ((double) point.Y * screenDpi.Y / 96d));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.SizeF ScaleSizeFToDpi(System.Drawing.SizeF size)
        {
            if (screenDpi.IsEmpty)
            {
                screenDpi = GetScreenDpi();
            }
            return new System.Drawing.SizeF((float) ((double) size.Width * screenDpi.X / 96d), (float) ((double) size.Height * screenDpi.Y / 96d));
        }

        /// <summary>
        /// Uses only the horizontal DPI, even for values meant for vertical use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ScaleIntToDpi(int value)
        {
            if (screenDpi.IsEmpty)
            {
                screenDpi = GetScreenDpi();
            }
            return (int) ((double) value * screenDpi.X / 96d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float ScaleFloatToDpi(float value)
        {
            if (screenDpi.IsEmpty)
            {
                screenDpi = GetScreenDpi();
            }
            return (float) ((double) value * screenDpi.X / 96d);
        }

        /// <summary>
        /// Divides by 4/3, the ratio of 96 pixels to 72 points, so 16 px becomes 12 pt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float CssPixelsToPoints(float pixels)
        {
            return (float) (pixels / 1.3333333333333333);
        }

        /// <summary>
        /// All four sides, including Top and Bottom, are scaled with the horizontal DPI, then
        /// truncated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Windows.Forms.Padding ScalePaddingToDpi(System.Windows.Forms.Padding padding)
        {
            if (screenDpi.IsEmpty)
            {
                screenDpi = GetScreenDpi();
            }
            return new System.Windows.Forms.Padding((int) (padding.Left * screenDpi.X / 96d),
                (int) (padding.Top * screenDpi.X / 96d), (int) (padding.Right * screenDpi.X / 96d), (int) (padding.Bottom * screenDpi.X / 96d));
        }

        /// <summary>
        /// Returns true with text unchanged if it already fits. Otherwise it grows a prefix from
        /// one character, each time adding the string-table suffix, until the measured width
        /// exceeds maxWidth or the whole text is used. It steps back one character after an
        /// overshoot, then writes the result to text. If even one character plus suffix does not
        /// fit, it returns false and leaves text unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TruncateTextToFit(float maxWidth, ref string text, System.Drawing.Font font, System.Drawing.Graphics graphics = null)
        {
            // Measures with the caller's Graphics when given, or else with the shared hidden-form
            // surface of MeasureTextSize.
            var size = graphics == null ? MeasureTextSize(text, font) : graphics.MeasureString(text, font);
            if (maxWidth >= size.Width)
            {
                return true;
            }
            var start = 0;
            var length = start + 1;
            var truncated = text.Substring(start, length) + StringTable.GetString2(134934);
            size = graphics == null ? MeasureTextSize(truncated, font) : graphics.MeasureString(truncated, font);
            var changed = false;
            while (size.Width <= maxWidth && length < text.Length)
            {
                length++;
                changed = true;
                truncated = text.Substring(start, length) + StringTable.GetString2(134934);
                size = graphics == null ? MeasureTextSize(truncated, font) : graphics.MeasureString(truncated, font);
            }
            // If prefix-plus-suffix widths for 1 to 4 characters are 20, 35, 48 and 61 with a max
            // of 50, the loop stops at 4 (61) and this step returns to the 3-character prefix.
            if (changed && size.Width > maxWidth)
            {
                length--;
                truncated = text.Substring(start, length) + StringTable.GetString2(134934);
            }
            if (!changed)
            {
                return false;
            }
            text = truncated;
            return true;
        }

        /// <summary>
        /// Copies source into a new bitmap of the same size and resolution, clipped to a rounded
        /// rectangle from WindowPainter.CreateRoundedRectPath. A new Bitmap starts fully
        /// transparent, so the clipped corners stay transparent. The caller owns the result, and
        /// source is not disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap CreateRoundedBitmap(Bitmap source, int radius, bool drawBorder, Color borderColor, int borderWidth)
        {
            var result = new Bitmap(source.Width, source.Height);
            result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                var clip = new Region(WindowPainter.CreateRoundedRectPath(new Rectangle(0, 0, source.Width, source.Height), radius));
                graphics.Clip = clip;
                graphics.DrawImageUnscaled(source, 0, 0);
                // The border ring is the outer rounded region minus an inner rounded region inset
                // by borderWidth. It is painted over the image's outer edge inside the bitmap, not
                // added outside it.
                if (drawBorder)
                {
                    graphics.ResetClip();
                    var inner = new Region(WindowPainter.CreateRoundedRectPath(new Rectangle(borderWidth, borderWidth, source.Width - borderWidth * 2, source.Height - borderWidth * 2), radius));
                    clip.Exclude(inner);
                    graphics.FillRegion(new SolidBrush(borderColor), clip);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns an empty string when the file does not exist. Otherwise it loads the image,
        /// renders it, and disposes the image once RenderColorSwatches returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RenderColorSwatchesFromFile(List<Color> colors, string imagePath, int width = 440, int height = 480, int margin = 8, int spacing = 4, bool blurBackground = false)
        {
            string resultPath;
            if (File.Exists(imagePath))
            {
                using (var image = (Bitmap) System.Drawing.Image.FromFile(imagePath))
                {
                    resultPath = RenderColorSwatches(colors, image, width, height, margin, spacing, blurBackground);
                }
            }
            else
            {
                return "";
            }
            return resultPath;
        }

        /// <summary>
        /// Draws a white canvas of width by height at 120 DPI with a rounded image preview and one
        /// filled rectangle per color, saves it to a temp file, tries to copy it to the clipboard,
        /// and returns the file path. An empty color list makes the integer swatch-size division
        /// throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RenderColorSwatches(List<Color> colors, Bitmap image, int width = 440, int height = 480, int margin = 8, int spacing = 4, bool blurBackground = false)
        {
            // With the defaults and four colors, the swatch size is (440 − 16 − 12)/4 = 103.
            var swatchSize = (width - 2 * margin - (colors.Count - 1) * spacing) / colors.Count;
            var canvas = new Bitmap(width, height);
            canvas.SetResolution(120, 120);
            var preview = new Bitmap(width - 2 * margin, (int) (0.7307692f * height));
            preview.SetResolution(120, 120);
            var previewRect = new Rectangle(margin, margin, width - 2 * margin, (int) (0.7307692f * height));
            var swatchRects = new List<Rectangle>();
            var canvasGraphics = Graphics.FromImage(canvas);
            canvasGraphics.Clear(Color.White);
            // A wider-than-tall image puts the preview on top, with (int)(0.7307692·height) = 350
            // for height 480, and a row of swatches below. Otherwise the preview sits on the left
            // and the swatches are stacked on the right.
            if (image.Width > image.Height)
            {
                var fitRect = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(preview.Width, preview.Height), new SizeF(image.Width, image.Height), false);
                var previewGraphics = Graphics.FromImage(preview);
                previewGraphics.Clear(Color.Transparent);
                try
                {
                    // The background is drawn only when the fitted rectangle leaves space at the
                    // left or top and blurBackground is set. A blurred clone then fills
                    // ComputeFitRectangle's true-flag rectangle under the sharp image.
                    if ((int) fitRect.Left > 0 || (int) fitRect.Top > 0)
                    {
                        if (blurBackground)
                        {
                            var fillRect = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(preview.Width, preview.Height), new SizeF(image.Width, image.Height), true);
                            var blurArea = new Rectangle(0, 0, preview.Width, preview.Height);
                            var blurred = (Bitmap) image.Clone();
                            ImageEffects.ApplyBlurEffect(ref blurred, ref blurArea, 20, false);
                            previewGraphics.DrawImage(blurred, new Rectangle((int) fillRect.Left, (int) fillRect.Top, (int) fillRect.Width, (int) fillRect.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                            if (blurred != null)
                            {
                                blurred.Dispose();
                            }
                        }
                    }
                }
                catch
                {
                }
                // The sharp image is drawn after the optional background whether or not the blur
                // step threw, because the catch above discards any exception.
                previewGraphics.DrawImage(image, new Rectangle((int) fitRect.Left, (int) fitRect.Top, (int) fitRect.Width, (int) fitRect.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                preview = CreateRoundedBitmap(preview, 5, true, Color.FromArgb(217, 217, 217), 2);
                for (var index = 0; index < colors.Count; index++)
                {
                    // With the defaults, the swatches start at y = 16 + 350 = 366 with height 480
                    // − 24 − 350 = 106, and x = 8 + i·107. The fourth swatch ends at 432, which is
                    // width minus margin.
                    swatchRects.Add(new Rectangle(margin + index * (swatchSize + spacing), 2 * margin + preview.Height, swatchSize, height - 3 * margin - preview.Height));
                }
            }
            else
            {
                // The portrait layout replaces the preview bitmap and rectangle and recomputes
                // swatchSize along the height, since the swatches are stacked vertically here.
                preview = new Bitmap((int) (0.7307692f * width), height - 2 * margin);
                previewRect = new Rectangle(margin, margin, (int) (0.7307692f * width), height - 2 * margin);
                swatchSize = (height - 2 * margin - (colors.Count - 1) * spacing) / colors.Count;
                var fitRect = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(preview.Width, preview.Height), new SizeF(image.Width, image.Height), false);
                var previewGraphics = Graphics.FromImage(preview);
                previewGraphics.Clear(Color.Transparent);
                try
                {
                    if ((int) fitRect.Left > 0 || (int) fitRect.Top > 0)
                    {
                        if (blurBackground)
                        {
                            var fillRect = ShapeArranger.GetInstance().ComputeFitRectangle(new SizeF(preview.Width, preview.Height), new SizeF(image.Width, image.Height), true);
                            var blurArea = new Rectangle(0, 0, preview.Width, preview.Height);
                            var blurred = (Bitmap) image.Clone();
                            ImageEffects.ApplyBlurEffect(ref blurred, ref blurArea, 20, false);
                            previewGraphics.DrawImage(blurred, new Rectangle((int) fillRect.Left, (int) fillRect.Top, (int) fillRect.Width, (int) fillRect.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                            if (blurred != null)
                            {
                                blurred.Dispose();
                            }
                        }
                    }
                }
                catch
                {
                }
                previewGraphics.DrawImage(image, new Rectangle((int) fitRect.Left, (int) fitRect.Top, (int) fitRect.Width, (int) fitRect.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                preview = CreateRoundedBitmap(preview, 6, true, Color.FromArgb(217, 217, 217), 2);
                for (var index = 0; index < colors.Count; index++)
                {
                    // Each swatch sits to the right of the preview, fills the remaining width, and
                    // steps down by swatchSize plus spacing.
                    swatchRects.Add(new Rectangle(2 * margin + preview.Width, margin + index * (swatchSize + spacing), width - 3 * margin - preview.Width, swatchSize));
                }
            }
            canvasGraphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            canvasGraphics.SmoothingMode = SmoothingMode.None;
            canvasGraphics.CompositingQuality = CompositingQuality.HighQuality;
            canvasGraphics.DrawImage(preview, previewRect);
            for (var index = 0; index < colors.Count; index++)
            {
                var swatchRect = swatchRects[index];
                canvasGraphics.FillRectangle(new SolidBrush(colors[index]), swatchRect);
                // Color equality in .NET also compares known-color identity, so only Color.White
                // itself gets the gray outline. A white built with FromArgb does not. The outline
                // keeps a white swatch visible on the white canvas.
                if (colors[index] == Color.White)
                {
                    canvasGraphics.DrawRectangle(new Pen(Color.FromArgb(220, Color.LightGray)), swatchRect);
                }
            }
            // The file name is the current tick count followed by the string-table suffix, placed
            // in the temp folder.
            var outputPath = Path.GetTempPath() + DateTime.Now.Ticks + StringTable.GetString2(58226);
            canvas.Save(outputPath);
            try
            {
                // Copies the canvas to the clipboard, retrying up to 3 times with a 1000 ms delay.
                // A failure is discarded and the saved path is still returned.
                System.Windows.Forms.Clipboard.SetDataObject(canvas, true, 3, 1000);
            }
            catch
            {
            }
            return outputPath;
        }

        /// <summary>
        /// Image resolution in DPI, rounded to integers with half-to-even rounding. A missing file
        /// throws from Image.FromFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size GetImageResolution(string imagePath)
        {
            using (var image = System.Drawing.Image.FromFile(imagePath))
            {
                return new Size(Convert.ToInt32(image.HorizontalResolution), Convert.ToInt32(image.VerticalResolution));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.SizeF GetImagePixelSize(string imagePath)
        {
            using (var image = System.Drawing.Image.FromFile(imagePath))
            {
                return new System.Drawing.SizeF(image.Width, image.Height);
            }
        }

        /// <summary>
        /// Estimates the wrapped height by summing each character's measured width plus 1. When the
        /// running width has passed maxWidth, the string-table break text is inserted before the
        /// current character and scanning restarts there with the width reset. Once no pass inserts
        /// anything, the height of the whole modified string is measured.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float MeasureWrappedTextHeight(string text, float maxWidth, System.Drawing.Font font)
        {
            var size = MeasureTextSize(text, font);
            var lineWidth = 0f;
            var wrapped = text;
            var startIndex = 0;
            while (true)
            {
                if (startIndex != 0)
                {
                    text = wrapped;
                    size = MeasureTextSize(text, font);
                    lineWidth = 0;
                }
                var restart = false;
                // Each pass first checks whether the remaining string as a whole is wider than
                // maxWidth. If not, no break is inserted and the loop ends.
                if (size.Width > maxWidth)
                {
                    for (var index = startIndex; index < text.Length; index++)
                    {
                        // The check runs before the current character is added, so a line can
                        // already exceed maxWidth by its last character when the break is placed.
                        if (lineWidth > maxWidth)
                        {
                            wrapped = text.Insert(index, StringTable.GetString2(58632));
                            startIndex = index;
                            restart = true;
                            break;
                        }
                        lineWidth += MeasureTextSize(text[index].ToString(), font).Width + 1f;
                    }
                }
                if (!restart)
                {
                    break;
                }
            }
            size = MeasureTextSize(wrapped, font);
            return size.Height;
        }

        /// <summary>
        /// All callers share one hidden Form and its Graphics, created on the first call and never
        /// disposed here. Results follow MeasureString's default layout for that surface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Drawing.SizeF MeasureTextSize(string text, System.Drawing.Font font)
        {
            if (measureControl == null)
            {
                measureControl = new System.Windows.Forms.Form();
            }
            if (measureGraphics == null)
            {
                measureGraphics = measureControl.CreateGraphics();
            }
            return measureGraphics.MeasureString(text, font);
        }

        #endregion

        /// <summary>
        /// Two floats laid out in order, with property access and component-wise operators. Scalar
        /// operands apply to both components.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Vector2F
        {
            private float x;
            private float y;

            public float X
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return x; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { x = value; }
            }

            public float Y
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return y; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { y = value; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator +(Vector2F a, Vector2F b)
            {
                return new Vector2F(a.X + b.X, a.Y + b.Y);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator +(Vector2F a, float b)
            {
                return new Vector2F(a.X + b, a.Y + b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator +(float a, Vector2F b)
            {
                return new Vector2F(b.X + a, b.Y + a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator -(Vector2F a, Vector2F b)
            {
                return new Vector2F(a.X - b.X, a.Y - b.Y);
            }

            /// <summary>
            /// Computes a − X and a − Y per component. This is not the negation of the vector minus
            /// a.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator -(float a, Vector2F b)
            {
                return new Vector2F(a - b.X, a - b.Y);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator -(Vector2F a, float b)
            {
                return new Vector2F(a.X - b, a.Y - b);
            }

            /// <summary>
            /// Component-wise product, not a dot product.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator *(Vector2F a, Vector2F b)
            {
                return new Vector2F(a.X * b.X, a.Y * b.Y);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator *(Vector2F a, float b)
            {
                return new Vector2F(a.X * b, a.Y * b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator *(float a, Vector2F b)
            {
                return new Vector2F(b.X * a, b.Y * a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator /(Vector2F a, Vector2F b)
            {
                return new Vector2F(a.X / b.X, a.Y / b.Y);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator /(Vector2F a, float b)
            {
                return new Vector2F(a.X / b, a.Y / b);
            }

            /// <summary>
            /// Divides the scalar by each component. A zero component gives infinity, following
            /// float rules.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Vector2F operator /(float a, Vector2F b)
            {
                return new Vector2F(a / b.X, a / b.Y);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static double GetDistance(Vector2F a, Vector2F b)
            {
                return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PointF ToPointF()
            {
                return new PointF(this.x, this.y);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Vector2F(float x, float y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Segment with integer end points. The static GetIntersectionPoint works on the same Point
        /// type.
        /// </summary>
        public class LineSegment
        {
            public Point Start;
            public Point End;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LineSegment(Point start, Point end)
            {
                Start = start;
                End = end;
            }

            /// <summary>
            /// Order-free comparison: the segment matches in either direction. Integer coordinates
            /// make the 0.0001 tolerance act as exact equality.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesEndpoints(Point first, Point second)
            {
                return (PointsApproxEqual(this.Start, first) && PointsApproxEqual(this.End, second)) || (PointsApproxEqual(this.Start, second) && PointsApproxEqual(this.End, first));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool EqualsSegment(LineSegment other)
            {
                return (PointsApproxEqual(this.Start, other.Start) && PointsApproxEqual(this.End, other.End)) || (PointsApproxEqual(this.Start, other.End) && PointsApproxEqual(this.End, other.Start));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Point GetIntersectionWith(LineSegment other)
            {
                return GetIntersectionPoint(this.Start, this.End, other.Start, other.End);
            }

            /// <summary>
            /// Appends the four corners of a band of half-width thickness around the segment, in
            /// the order Start−, End−, End+, Start+. Horizontal-ish segments are offset in Y and
            /// vertical-ish ones in X. For (0,0)–(10,0) with thickness 2, the corners are (0,-2),
            /// (10,-2), (10,2), (0,2).
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddThickCorners(int thickness, ref List<Point> points)
            {
                var angle = Math.Atan2(this.End.Y - this.Start.Y, this.End.X - this.Start.X) * 180 / 3.141592653589793;
                // Shifts the Atan2 degrees into 0 to 360. After the shift, 45–135 or 225–315 means
                // the original was within 45° of horizontal.
                if (angle >= -90 && angle <= 180)
                {
                    angle += 90;
                }
                else
                {
                    angle += 450;
                }
                if (angle >= 45 && angle <= 135 || angle >= 225 && angle <= 315)
                {
                    points.Add(new Point(Start.X, Start.Y - thickness));
                    points.Add(new Point(End.X, End.Y - thickness));
                    points.Add(new Point(End.X, End.Y + thickness));
                    points.Add(new Point(Start.X, Start.Y + thickness));
                }
                else
                {
                    points.Add(new Point(Start.X - thickness, Start.Y));
                    points.Add(new Point(End.X - thickness, End.Y));
                    points.Add(new Point(End.X + thickness, End.Y));
                    points.Add(new Point(Start.X + thickness, Start.Y));
                }
            }

            /// <summary>
            /// Parametric intersection of two segments. ratioA and ratioB must both lie in [0,1],
            /// so the crossing lies on both segments. For (0,0)–(10,10) and (0,10)–(10,0), ratioA
            /// is 0.5 and the result is (5,5). Parallel or non-crossing segments return (-1,-1),
            /// which cannot be told apart from a real crossing there.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Point GetIntersectionPoint(Point a, Point b, Point c, Point d)
            {
                float denominator = (b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X);
                var x = -1;
                var y = -1;
                if (denominator != 0)
                {
                    float numeratorA = (a.Y - c.Y) * (d.X - c.X) - (a.X - c.X) * (d.Y - c.Y);
                    var ratioA = numeratorA / denominator;
                    float numeratorB = (a.Y - c.Y) * (b.X - a.X) - (a.X - c.X) * (b.Y - a.Y);
                    var ratioB = numeratorB / denominator;
                    if (ratioA >= 0 && ratioA <= 1 && ratioB >= 0 && ratioB <= 1)
                    {
                        // Rounded to the nearest integer with half-to-even rounding, since Point
                        // holds ints.
                        x = Convert.ToInt32(a.X + ratioA * (b.X - a.X));
                        y = Convert.ToInt32(a.Y + ratioA * (b.Y - a.Y));
                    }
                }
                return new Point(x, y);
            }
        }

        /// <summary>
        /// Float counterpart of LineSegment, used for shape and triangle edges.
        /// </summary>
        public class FloatSegment
        {
            public PointF Start;
            public PointF End;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FloatSegment(PointF start, PointF end)
            {
                Start = start;
                End = end;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesEndpointsOf(PointF first, PointF second)
            {
                return (PointsApproxEqual(Start, first) && PointsApproxEqual(End, second)) || (PointsApproxEqual(Start, second) && PointsApproxEqual(End, first));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsSameSegment(FloatSegment other)
            {
                return (PointsApproxEqual(Start, other.Start) && PointsApproxEqual(End, other.End)) || (PointsApproxEqual(Start, other.End) && PointsApproxEqual(End, other.Start));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PointF GetIntersectionWithOther(FloatSegment other)
            {
                return ComputeIntersection(this.Start, this.End, other.Start, other.End);
            }

            /// <summary>
            /// Exact float comparison, unlike the 0.0001 tolerance of MatchesEndpointsOf. A point
            /// that differs by rounding error does not match here.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool HasEndpoint(PointF point)
            {
                return Start.X == point.X && Start.Y == point.Y || End.X == point.X && End.Y == point.Y;
            }

            /// <summary>
            /// Same band construction and angle rule as LineSegment.AddThickCorners, with float
            /// coordinates and thickness.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddThickCorners(float thickness, ref List<PointF> points)
            {
                var angle = Math.Atan2(End.Y - Start.Y, End.X - Start.X) * 180 / 3.141592653589793;
                if (angle >= -90 && angle <= 180)
                {
                    angle += 90;
                }
                else
                {
                    angle += 450;
                }
                if (angle >= 45 && angle <= 135 || angle >= 225 && angle <= 315)
                {
                    points.Add(new PointF(Start.X, Start.Y - thickness));
                    points.Add(new PointF(End.X, End.Y - thickness));
                    points.Add(new PointF(End.X, End.Y + thickness));
                    points.Add(new PointF(Start.X, Start.Y + thickness));
                }
                else
                {
                    points.Add(new PointF(Start.X - thickness, Start.Y));
                    points.Add(new PointF(End.X - thickness, End.Y));
                    points.Add(new PointF(End.X + thickness, End.Y));
                    points.Add(new PointF(Start.X + thickness, Start.Y));
                }
            }

            /// <summary>
            /// Float version of LineSegment.GetIntersectionPoint with the same [0,1] tests. It
            /// returns (-1,-1) for parallel or non-crossing segments and keeps the exact float
            /// position.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static PointF ComputeIntersection(PointF a, PointF b, PointF c, PointF d)
            {
                var denominator = (b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X);
                var x = -1f;
                var y = -1f;
                if (denominator != 0)
                {
                    var numeratorA = (a.Y - c.Y) * (d.X - c.X) - (a.X - c.X) * (d.Y - c.Y);
                    var ratioA = numeratorA / denominator;
                    var numeratorB = (a.Y - c.Y) * (b.X - a.X) - (a.X - c.X) * (b.Y - a.Y);
                    var ratioB = numeratorB / denominator;
                    if (ratioA >= 0 && ratioA <= 1 && ratioB >= 0 && ratioB <= 1)
                    {
                        x = Convert.ToSingle(a.X + ratioA * (b.X - a.X));
                        y = Convert.ToSingle(a.Y + ratioA * (b.Y - a.Y));
                    }
                }
                return new PointF(x, y);
            }
        }
    }
}
