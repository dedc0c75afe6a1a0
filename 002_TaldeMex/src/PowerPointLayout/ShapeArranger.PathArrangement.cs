/*
 * Arranges shapes along the outline of a board shape and imports pictures or copies onto anchor
 * shapes. The last shape in a list is the board. Its outline becomes an SVG path string, split
 * into subpaths, and the other shapes are shared out among the subpaths by measured length.
 * ComputePathPoints samples evenly spaced points on each subpath. The arrange methods move shapes
 * onto those points, optionally scaling for an inset, rotating and stepping fill and line colour.
 * Each placed shape is tagged with the board and shape ids, the board with the list of placed ids,
 * under an undo entry from AppState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Office.Core;
using WA0fOLCXbnpCbnmoml;
using f3PKKVI894H0hK0UB4;
using Formatting;
using Localization;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace PowerPointLayout
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// Fills points with pointCount positions spaced evenly by arc length along the chained
        /// segments. Positions are measured from the start of the first segment. The sampled
        /// positions run from 0 up to (pointCount-1)/pointCount of the total length, so the end of
        /// the path is never sampled. On a closed outline this keeps the first and last shapes from
        /// landing on the same spot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputePathPoints(int pointCount, List<WA0fOLCXbnpCbnmoml.SvgPath.PathCommand> segments, ref List<PointF> points)
        {
            // Each segment becomes an ArcSegment covering [start, start + length] of the running
            // total, so a global distance can be mapped back to one segment.
            float totalLength = 0f;
            List<ArcSegment> ranges = new List<ArcSegment>();
            foreach (WA0fOLCXbnpCbnmoml.SvgPath.PathCommand segment in segments)
            {
                ranges.Add(new ArcSegment(totalLength, totalLength + segment.Length, segment.Length, segment));
                totalLength += segment.Length;
            }
            points.Clear();
            {
                int numberOfPoints = pointCount;
                {
                    // With pointCount 0 the step is infinite, but the loop below does not run, so
                    // points stays empty.
                    float deltaLength = 1.0f / (numberOfPoints);
                    {
                        {
                            {
                                {
                                    for (int i = 0; i < pointCount; i++)
                                    {
                                        ProbeState probe = new ProbeState();
                                        // Example: pointCount 4 and total length 100 give probe
                                        // distances 0, 25, 50 and 75.
                                        probe.cur = deltaLength * i * totalLength;
                                        // Find returns the first range that IsInRange accepts.
                                        // When none matches, nothing is added for this step, so
                                        // points can end up shorter than pointCount.
                                        ArcSegment range = ranges.Find(probe.IsInRange);
                                        if (range != null)
                                        {
                                            // Converts the global distance to a 0..1 fraction
                                            // within the matched segment. Example: a segment
                                            // spanning 50..80 and a probe at 65 give 0.5.
                                            float localLength = (probe.cur - range.Start) / range.Length;
                                            WA0fOLCXbnpCbnmoml.SvgPath.PathCommand command = range.Segment;
                                            // Fractions within 1e-4 of zero snap to the segment's
                                            // first point, and fractions of 1 or more snap to its
                                            // last point, so no curve is evaluated at its ends.
                                            if (Math.Abs(localLength) <= 1e-4)
                                            {
                                                points.Add(command.Points[0]);
                                            }
                                            else if (Math.Abs(localLength) >= 1.0f)
                                            {
                                                points.Add(command.Points[command.Points.Count - 1]);
                                            }
                                            else if (command.Kind == WA0fOLCXbnpCbnmoml.SvgPath.PathCurveKind.Line && command.Points.Count >= 2)
                                            {
                                                // Only lines with at least two points and cubic
                                                // Béziers with at least four are interpolated. A
                                                // segment of any other kind adds no point for this
                                                // step.
                                                points.Add(Layout.GeometryMath.GetPointAlongLine(localLength, command.Points[0], command.Points[1]));
                                            }
                                            else if (command.Kind == WA0fOLCXbnpCbnmoml.SvgPath.PathCurveKind.CubicBezier && command.Points.Count >= 4)
                                            {
                                                points.Add(Layout.GeometryMath.GetBezierPointAtLength(localLength, command.Points[0], command.Points[1], command.Points[2], command.Points[3]));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Arranges every shape but the last along the last shape's outline, with rotation and
        /// colour stepping, and returns the SVG path string it used. A caller can pass that string
        /// back as lastUsedPath to skip converting the board again. A single shape to place is
        /// centred on the board instead, and "" is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ArrangeOnPathAndGetKey(List<Microsoft.Office.Interop.PowerPoint.Shape> shapes, float inset, int colorMode, int colorV1, int colorV2, bool angleMode = false, float angle = 0f, string lastUsedPath = "")
        {
            // The caller must put the board shape last in the list. Every earlier shape is a shape
            // to place.
            Shape boardShape = shapes[shapes.Count - 1];
            List<Shape> instShapes = new List<Shape>();
            for (int i = 0; i < shapes.Count - 1; i++)
            {
                instShapes.Add(shapes[i]);
            }
            TagShapeListNames(shapes);
            // With a single shape to place there is no spacing to compute, so it is handed to
            // CenterOnShape and the method returns an empty key without tagging the board.
            if (instShapes.Count == 1)
            {
                CenterOnShape(instShapes[0], boardShape);
                return "";
            }

            // The undo entry is opened before anything is converted or moved, so the whole
            // arrangement can be undone as one step.
            AppState.StartUndoEntry();
            SizeF sizes = AppState.GetSlideSize();
            // translate starts at the board's centre. ConvertShapeToPath receives it by ref and
            // can replace it, and the inset and angle maths below use whatever value it then
            // holds.
            PointF translate = new PointF((boardShape.Left + (boardShape.Width / 2)), (boardShape.Top + (boardShape.Height / 2)));

            ///寻找对应路径
            string lastSVGPath = lastUsedPath;
            // An empty lastUsedPath forces a fresh conversion of the board outline. A non-empty
            // one is parsed as given.
            if(lastSVGPath == "")
            {
                ShapeFinder.GetInstance().ConvertShapeToPath(boardShape, out lastSVGPath, ref translate, inset);
            }

            ///当有指定渲染路径
            if (lastSVGPath != "")
            {
                SvgPath svg_path4 = new SvgPath(lastSVGPath);
                List<List<SvgPath.PathCommand>> multSegments = new List<List<SvgPath.PathCommand>>();
                //按顺序获取这些轨道的集合
                List<double> pointCounts3 = (svg_path4.MeasureShapeSubpaths(boardShape, ref multSegments));
                //得到每条轨道法向量上要插的点数
                List<int> pointCounts4 = new List<int>();
                // With one subpath every shape goes onto it. With several, the counts are shared
                // by each subpath's measured share of the total.
                if(pointCounts3.Count == 1)
                {
                    pointCounts4.Add(instShapes.Count);
                }
                else
                {
                    // Example: subpath measures 100, 50 and 50 with 5 shapes give 2.5, 1.25 and
                    // 1.25. These round to 2, 1 and 1, and the missing shape is added to the last
                    // subpath, giving 2, 1 and 2.
                    double totalLength = pointCounts3.Sum();
                    int currentlyShapesUsed = 0;
                    foreach (double pointCount in pointCounts3)
                    {
                        // Math.Round rounds halves to the even neighbour by default, so 2.5
                        // becomes 2 and 3.5 becomes 4.
                        int pointWillBeUsed = (int)Math.Round((double)pointCount / totalLength * instShapes.Count);
                        // A share that would overrun the shape count is cut back to what remains,
                        // so the running total never exceeds instShapes.Count.
                        if(currentlyShapesUsed + pointWillBeUsed > instShapes.Count)
                        {
                            pointWillBeUsed = instShapes.Count - currentlyShapesUsed;
                        }
                        // The first subpath that gets no shapes ends the sharing. Later subpaths
                        // get no entry and are skipped by the placement loop.
                        if (pointWillBeUsed <= 0)
                            break;
                        currentlyShapesUsed += (int)pointWillBeUsed;
                        pointCounts4.Add((int)pointWillBeUsed);
                    }

                    if(currentlyShapesUsed > instShapes.Count)
                    {
                        pointCounts4[pointCounts4.Count - 1] = pointCounts4[pointCounts4.Count - 1] - (instShapes.Count - currentlyShapesUsed);
                    }else if(currentlyShapesUsed < instShapes.Count)
                    {
                        // Any shapes left over after rounding go onto the last subpath that
                        // received a count.
                        pointCounts4[pointCounts4.Count - 1] = pointCounts4[pointCounts4.Count - 1] + (instShapes.Count - currentlyShapesUsed);
                    }
                }

                ///上色集合
                AppState.StartUndoEntry();
                // shapesStartIndex keeps advancing across subpaths while h restarts at zero for
                // each one. Rotation and colour steps therefore restart on every subpath, although
                // they still divide by the total shape count.
                int shapesStartIndex = 0;
                string cuttedShapesId = "";
                for (int i4 = 0; i4 < pointCounts4.Count && i4 < multSegments.Count; i4++)
                {
                    int ptCount = (int)pointCounts4[i4];
                    List<SvgPath.PathCommand> segments = multSegments[i4];
                    List<PointF> points = new List<PointF>();
                    // Sampling is redone for each subpath with its own share, so shapes are spread
                    // evenly within a subpath, not across the whole outline.
                    ComputePathPoints(ptCount, segments, ref points);
                    // Without an inset, each sampled point is shifted back by half the board's
                    // size before a shape is centred on it.
                    PointF offsetPoint = new PointF(boardShape.Width / 2, boardShape.Height / 2);
                    ///当设置了缩进
                    if (Math.Abs(inset) > 0.000001f)
                    {
                        /*缩进规则：多边形按宽度最小外接矩形缩小*/
                        List<PointF> pts4Whole = new List<PointF>(points);
                        // The four corners of a board-sized rectangle anchored at translate are
                        // added, so the scaled bounds cover the board and not just the sampled
                        // points.
                        pts4Whole.Add(new PointF(translate.X, translate.Y));
                        pts4Whole.Add(new PointF(translate.X, translate.Y + boardShape.Height));
                        pts4Whole.Add(new PointF(translate.X + boardShape.Width, translate.Y));
                        pts4Whole.Add(new PointF(translate.X + boardShape.Width, translate.Y + boardShape.Height));
                        GraphicsPath path = BuildPolylinePath(pts4Whole);
                        RectangleF bounds = path.GetBounds();
                        // The scale factor is (inset + width) / width. Example: width 200 and
                        // inset 20 give 1.1, and inset -20 gives 0.9, shrinking the points.
                        float mutiText = (inset + boardShape.Width) / boardShape.Width;
                        Matrix matrix = new Matrix();
                        matrix.Scale(mutiText, mutiText);
                        // Matrix.Scale scales about the origin (0,0), so the scaled points also
                        // drift away from the board. The offset below is therefore recomputed from
                        // the new bounds.
                        path.Transform(matrix);
                        // points now holds the scaled path's points. The placement loop reads only
                        // its first ptCount entries.
                        points = new List<PointF>(path.PathPoints);
                        bounds = path.GetBounds();
                        PointF newInCenter = new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                        // The offset becomes the scaled bounds' centre relative to translate,
                        // which pulls the scaled ring back over the board.
                        offsetPoint = new PointF(newInCenter.X - translate.X, newInCenter.Y - translate.Y);
                    }

                    /*匹配每个点*/

                    PointF lastPoint = points[0];
                    // The start angle is the direction, in degrees, from translate to the first
                    // shifted point, as returned by Atan2 in the range -180..180.
                    PointF deltaPoint = new PointF(lastPoint.X - offsetPoint.X, points[0].Y - offsetPoint.Y);
                    double startAngle = Math.Atan2(deltaPoint.Y - translate.Y, deltaPoint.X - translate.X) * 180 / Math.PI;
                    if (!angleMode)
                    {
                        // When the board is larger than the slide in either dimension, the angle
                        // is turned by a half turn before it is mapped.
                        if (boardShape.Width > sizes.Width || boardShape.Height > sizes.Height)  startAngle += 180;
                        // The angle is mapped into the rotation convention used below. Example: 0
                        // (point to the right) becomes 270, -90 becomes 180, and 135 becomes 180 -
                        // 135 = 45.
                        if (startAngle >= -180.0 && startAngle <= 90.0)
                        {
                            startAngle += 270;
                        }
                        else
                        {
                            startAngle = 180 - startAngle;
                        }
                    }
                    else
                    {
                        // In angle mode the caller's angle is used as the start rotation, and no
                        // angle is computed from the path.
                        startAngle = angle;
                    }
                    
                    // The generator is seeded from the hash code of a new RNGCryptoServiceProvider
                    // object. It is used only by the random-rotation branch.
                    Random rd2 = new Random(new System.Security.Cryptography.RNGCryptoServiceProvider().GetHashCode());
                    // The loop stops at ptCount or instShapes.Count, whichever is smaller. Each
                    // shape is taken from the running shapesStartIndex, not from h.
                    for (var h = 0; h < ptCount && h < instShapes.Count; h++)
                    {
                        PointF point = points[h];
                        deltaPoint = new PointF(point.X - offsetPoint.X, points[h].Y - offsetPoint.Y);
                        Shape shape = instShapes[shapesStartIndex];

                        MoveCenterTo(instShapes[shapesStartIndex], deltaPoint);
                        // The tag value joins the board id and the shape's own id, linking each
                        // placed shape back to its board.
                        AppState.SetTag(instShapes[shapesStartIndex], Strings.D72t4iZ4Ada(22170), string.Format(Strings.D72t4iZ4Ada(376660), boardShape.Id, instShapes[shapesStartIndex].Id));

                        // A negative colorMode leaves rotation as it is. Mode 0 steps clockwise by
                        // 360 / shape count from the start angle. Otherwise Options.MinColumns
                        // chooses between a reverse step and a random angle.
                        if (colorMode >= 0)
                        {
                            if (colorMode == 0)
                            {
                                // Example: 6 shapes and a start angle of 270 give rotations 270,
                                // 330, 390 and so on, one 60-degree step per shape.
                                shape.Rotation = (float)(360.0 / instShapes.Count * (h + 0) + startAngle);
                            }
                            else if (Options.MinColumns == 1)
                            {
                                // The reverse step counts down from a full turn. With 6 shapes and
                                // start angle 270, h = 0 gives 630 and h = 1 gives 570.
                                shape.Rotation = (float)(360.0 / instShapes.Count * (instShapes.Count - h) + startAngle);
                            }
                            else
                            {
                                shape.Rotation = (float)(rd2.NextDouble() * 360);
                            }
                        }
                        // Fill and line are each wrapped in their own catch-all, so a shape whose
                        // fill cannot be read or set still has its line styled and is still
                        // recorded.
                        try
                        {
                            // Fill is changed only when it is visible, solid and colorV1 is not
                            // negative. Other fills keep their look.
                            if (shape.Fill.Visible == MsoTriState.msoTrue && shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid && colorV1 >= 0)
                            {
                                float transparency = 0.0f;
                                if (colorV1 == 1)
                                {
                                    // With colorV1 equal to 1, transparency grows by colorV2
                                    // percent per step. Example: colorV2 10 and h 3 give 0.3.
                                    transparency = (float)(h * (colorV2 / 100d));
                                }
                                // A negative step wraps into range. Example: colorV2 -10 and h 3
                                // give -0.3, which becomes 0.7.
                                if (transparency < 0.0f) transparency = 1 + transparency;
                                shape.Fill.Transparency = transparency;
                                // Any other non-negative colorV1 resets transparency to 0 and
                                // passes the colour change to AdjustColorByStep with the step
                                // index h.
                                if (colorV1 != 1)
                                    AdjustColorByStep(shape.Fill.ForeColor, colorV1, h, colorV2);
                            }
                        }
                        catch { }
                        try
                        {
                            // Unlike the fill branch, the line branch needs only a visible line,
                            // whatever its fill type.
                            if (shape.Line.Visible == MsoTriState.msoTrue && colorV1 >= 0)
                            {
                                float transparency = 0.0f;
                                if (colorV1 == 1)
                                {
                                    transparency += (float)(h * (colorV2 / 100d));
                                }
                                if (transparency < 0.0f) transparency = 1 + transparency;
                                shape.Line.Transparency = transparency;
                                if (colorV1 != 1)
                                    AdjustColorByStep(shape.Line.ForeColor, colorV1, h, colorV2);
                            }
                        }
                        catch { }
                        // Each placed shape's id is appended with a separator string, building the
                        // list stored on the board.
                        cuttedShapesId += instShapes[shapesStartIndex].Id + Strings.D72t4iZ4Ada(60152);
                        shapesStartIndex++;
                    }
                }
                // The board is tagged only when at least one shape was placed.
                if (cuttedShapesId != "")
                    AppState.SetTag(boardShape, Strings.D72t4iZ4Ada(376688), string.Format(Strings.D72t4iZ4Ada(376724), cuttedShapesId));
            }
            // The path actually used is returned, or "" when no path could be produced for the
            // board.
            return lastSVGPath;
        }

        /// <summary>
        /// Places every shape but the last on the last shape's outline, using the same path
        /// conversion, sharing and inset scaling as ArrangeOnPathAndGetKey. It changes only
        /// positions and tags, leaving rotation, fill and line untouched, and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ArrangeOnPath(List<Shape> shapes, float inset, string lastSVGPath = "")
        {
            Shape boardShape = shapes[shapes.Count - 1];
            List<Shape> instShapes = new List<Shape>();
            for (int i = 0; i < shapes.Count - 1; i++)
            {
                instShapes.Add(shapes[i]);
            }
            TagShapeListNames(shapes);
            // A single shape to place is centred on the board and no undo entry is opened.
            if (instShapes.Count == 1)
            {
                CenterOnShape(instShapes[0], boardShape);
                return;
            }

            // Everything from here to the end of the method, including path conversion, is grouped
            // under this undo entry.
            AppState.StartUndoEntry();
            PointF translate = new PointF((boardShape.Left + (boardShape.Width / 2)), (boardShape.Top + (boardShape.Height / 2)));

            ///寻找对应路径
            if (lastSVGPath == "")
                ShapeFinder.GetInstance().ConvertShapeToPath(boardShape, out lastSVGPath, ref translate, inset);

            ///当有指定渲染路径
            if (lastSVGPath != "")
            {
                SvgPath svg_path4 = new SvgPath(lastSVGPath);
                List<List<SvgPath.PathCommand>> multSegments = new List<List<SvgPath.PathCommand>>();
                //按顺序获取这些轨道的集合
                List<double> pointCounts3 = (svg_path4.MeasureShapeSubpaths(boardShape, ref multSegments));
                //得到每条轨道法向量上要插的点数
                List<int> pointCounts4 = new List<int>();
                // Shapes are shared among subpaths exactly as in ArrangeOnPathAndGetKey: by
                // rounded length share, with the leftover put on the last counted subpath.
                if (pointCounts3.Count == 1)
                {
                    pointCounts4.Add(instShapes.Count);
                }
                else
                {
                    double totalLength = pointCounts3.Sum();
                    int currentlyShapesUsed = 0;
                    foreach (double pointCount in pointCounts3)
                    {
                        int pointWillBeUsed = (int)Math.Round((double)pointCount / totalLength * instShapes.Count);
                        if (currentlyShapesUsed + pointWillBeUsed > instShapes.Count)
                        {
                            pointWillBeUsed = instShapes.Count - currentlyShapesUsed;
                        }
                        if (pointWillBeUsed <= 0)
                            break;
                        currentlyShapesUsed += (int)pointWillBeUsed;
                        pointCounts4.Add((int)pointWillBeUsed);
                    }

                    if (currentlyShapesUsed > instShapes.Count)
                    {
                        pointCounts4[pointCounts4.Count - 1] = pointCounts4[pointCounts4.Count - 1] - (instShapes.Count - currentlyShapesUsed);
                    }
                    else if (currentlyShapesUsed < instShapes.Count)
                    {
                        pointCounts4[pointCounts4.Count - 1] = pointCounts4[pointCounts4.Count - 1] + (instShapes.Count - currentlyShapesUsed);
                    }
                }

                ///上色集合
                AppState.StartUndoEntry();
                int shapesStartIndex = 0;
                string cuttedShapesId = "";
                // The loop runs over the shorter of the counts list and the subpath list, so a
                // subpath without a count gets no shapes.
                for (int i4 = 0; i4 < pointCounts4.Count && i4 < multSegments.Count; i4++)
                {
                    int ptCount = (int)pointCounts4[i4];
                    List<SvgPath.PathCommand> segments = multSegments[i4];
                    List<PointF> points = new List<PointF>();
                    ComputePathPoints(ptCount, segments, ref points);
                    PointF offsetPoint = new PointF(boardShape.Width / 2, boardShape.Height / 2);
                    ///当设置了缩进
                    if (Math.Abs(inset) > 0.000001f)
                    {
                        /*缩进规则：多边形按宽度最小外接矩形缩小*/
                        List<PointF> pts4Whole = new List<PointF>(points);
                        // The four added corners make the inset scaling use the same rectangle
                        // bounds as ArrangeOnPathAndGetKey.
                        pts4Whole.Add(new PointF(translate.X, translate.Y));
                        pts4Whole.Add(new PointF(translate.X, translate.Y + boardShape.Height));
                        pts4Whole.Add(new PointF(translate.X + boardShape.Width, translate.Y));
                        pts4Whole.Add(new PointF(translate.X + boardShape.Width, translate.Y + boardShape.Height));
                        GraphicsPath path = BuildPolylinePath(pts4Whole);
                        RectangleF bounds = path.GetBounds();
                        float mutiText = (inset + boardShape.Width) / boardShape.Width;
                        Matrix matrix = new Matrix();
                        matrix.Scale(mutiText, mutiText);
                        path.Transform(matrix);
                        points = new List<PointF>(path.PathPoints);
                        bounds = path.GetBounds();
                        PointF newInCenter = new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                        offsetPoint = new PointF(newInCenter.X - translate.X, newInCenter.Y - translate.Y);
                    }

                    /*匹配每个点*/

                    PointF lastPoint = points[0];
                    PointF deltaPoint = new PointF(lastPoint.X - offsetPoint.X, points[0].Y - offsetPoint.Y);
                    double startAngle = Math.Atan2(deltaPoint.Y - translate.Y, deltaPoint.X - translate.X) * 180 / Math.PI;

                    if (startAngle >= -180.0 && startAngle <= 90.0)
                    {
                        startAngle += 270;
                    }
                    else
                    {
                        startAngle = 180 - startAngle;
                    }

                    // Shapes are taken in list order across all subpaths through shapesStartIndex,
                    // while h indexes only this subpath's points.
                    for (var h = 0; h < ptCount && h < instShapes.Count; h++)
                    {
                        PointF point = points[h];
                        deltaPoint = new PointF(point.X - offsetPoint.X, points[h].Y - offsetPoint.Y);
                        MoveCenterTo(instShapes[shapesStartIndex], deltaPoint);
                        AppState.SetTag(instShapes[shapesStartIndex], Strings.D72t4iZ4Ada(22170), string.Format(Strings.D72t4iZ4Ada(376660), boardShape.Id, instShapes[shapesStartIndex].Id));

                        cuttedShapesId += instShapes[shapesStartIndex].Id + Strings.D72t4iZ4Ada(60152);
                        shapesStartIndex++;
                    }
                }
                // The board is tagged with the accumulated id list, using the same tag key and
                // format as the other arrange method.
                if (cuttedShapesId != "")
                    AppState.SetTag(boardShape, Strings.D72t4iZ4Ada(376688), string.Format(Strings.D72t4iZ4Ada(376724), cuttedShapesId));
            }
        }

        /// <summary>
        /// Puts either chosen picture files or copies of one shape onto anchor shapes, then hands
        /// each anchor and its source to DuplicateShape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImportAndArrangeShapes(ShapeRange shapeRange, bool useCurrentShape = true)
        {
            AppState.StartUndoEntry();

            // Any exception anywhere in the method is swallowed and the method simply returns,
            // with the undo entry already opened.
            try
            {
                // Picture mode is used when child shapes are selected, Ctrl is held, or only one
                // shape is in the range. Otherwise the last shape in the range is copied onto the
                // others.
                bool ifintrisicMode = AppState.HasChildShapesSelected() || AppState.IsControlPressed() || shapeRange.Count == 1;

                List<Microsoft.Office.Interop.PowerPoint.Shape> svgShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                List<Microsoft.Office.Interop.PowerPoint.Shape> AnchorShapes = new List<Microsoft.Office.Interop.PowerPoint.Shape>();

                if (ifintrisicMode)
                {
                    Microsoft.Office.Core.FileDialog fileDialog = AppContext.AppAccessor.GetCurrent().Application.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFilePicker];
                    fileDialog.AllowMultiSelect = true;
                    fileDialog.Filters.Add(Strings.D72t4iZ4Ada(275330), Strings.D72t4iZ4Ada(275444));
                    fileDialog.FilterIndex = 1;
                    fileDialog.ButtonName = Strings.D72t4iZ4Ada(266996);
                    fileDialog.Title = Strings.D72t4iZ4Ada(135516);
                    // The Office FileDialog returns -1 from Show when the action button is
                    // pressed. Cancelling returns without changes.
                    if (fileDialog.Show() == -1)
                    {
                        Slide currentSlide = (shapeRange.Parent) as Slide;
                        // The slide is taken from the original range before it is replaced by the
                        // selected child shapes, so pictures are added to that slide.
                        if (AppState.HasChildShapesSelected())
                            shapeRange = AppState.GetSelectedChildShapes();

                        for (int i = 1; i <= fileDialog.SelectedItems.Count; i++)
                        {
                            string selectItem = fileDialog.SelectedItems.Item(i);
                            // Each file is fitted to the bounds of a selected shape picked by (i
                            // mod count) + 1. Example: with 3 shapes, files 1, 2 and 3 use shapes
                            // 2, 3 and 1.
                            Shape shapeSvg = GetInstance().AddPictureFitted(currentSlide, new PointF(shapeRange[((i % shapeRange.Count) + 1)].Left, shapeRange[((i % shapeRange.Count) + 1)].Top), new SizeF(shapeRange[((i % shapeRange.Count) + 1)].Width, shapeRange[((i % shapeRange.Count) + 1)].Height), selectItem, false);
                            if (shapeSvg != null)
                            {
                                svgShapes.Add(shapeSvg);
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                    // In picture mode every shape in the range, as listed by ListShapes, becomes
                    // an anchor.
                    AnchorShapes = ListShapes(shapeRange);
                }
                else
                {
                    // ShapeRange is 1-based, so this loop covers every shape except the last,
                    // making one copy of the last shape for each of them.
                    for (int i = 1; i < shapeRange.Count; i++)
                    {
                        svgShapes.Add(Exporting.ShapeCloner.PasteShapeCopy(shapeRange[shapeRange.Count], true, true, true));
                        AnchorShapes.Add(shapeRange[i]);
                    }
                }

                // When no picture was added or no anchor exists, a message dialog is shown and
                // nothing is duplicated.
                if (svgShapes.Count == 0 || AnchorShapes.Count == 0)
                {
                    Diagnostics2.Dialogs.Show(Strings.D72t4iZ4Ada(376744), null, Strings.D72t4iZ4Ada(52670), Diagnostics2.Dialogs.MessageButtons2.bKGNyYmvv89eqRFRP5a, true, true, Strings.D72t4iZ4Ada(52682), Strings.D72t4iZ4Ada(52690), -1, false, Strings.D72t4iZ4Ada(52682), false, Diagnostics2.Dialogs.MessageButtons.goxe2CePTXE, "");
                    return;
                }

                for (int i = 0; i < AnchorShapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape anchorShape = AnchorShapes[i];
                    // Sources are reused in a cycle. Example: 2 pictures and 5 anchors use
                    // pictures 0, 1, 0, 1, 0.
                    Microsoft.Office.Interop.PowerPoint.Shape shape_svg = svgShapes[i % svgShapes.Count];
                    /* 未进行放旋转和缩放 */
                    DuplicateShape(anchorShape, shape_svg, false, false, false, useCurrentShape, false);

                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Returns one fill colour value shared by the whole shape, or -1. A plain shape needs a
        /// visible solid fill. In a group, children without a visible fill are ignored, and every
        /// visible fill must be solid and of the same colour. Example: two red children and one
        /// unfilled child give red, while adding a blue child gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetFillColorKey(Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            int color = -1;
            bool ifSolid = true;
            if (shp.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && shp.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && shp.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
            {
                color = AppState.GetColorValue(shp.Fill.ForeColor);
            }
            else if (shp.Type == MsoShapeType.msoGroup)
            {
                foreach (Shape group in shp.GroupItems)
                {
                    // Any visible fill that is not solid, such as a gradient or picture, makes the
                    // whole group report -1.
                    if (group.Fill.Visible == MsoTriState.msoTrue && group.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillSolid)
                    {
                        ifSolid = false; break;
                    }
                    if (group.Fill.Visible == MsoTriState.msoTrue)
                    {
                        // The first visible child fill sets the reference colour, and every later
                        // visible fill must match it.
                        if (color == -1)
                        {
                            color = AppState.GetColorValue(group.Fill.ForeColor);
                        }
                        else
                        {
                            if (color != AppState.GetColorValue(group.Fill.ForeColor))
                            {
                                ifSolid = false; break;
                            }
                        }

                    }

                }

            }
            else
                ifSolid = false;

            // -1 is returned for mixed or non-solid fills, and also when no visible fill was found
            // at all.
            if (!ifSolid || color == -1) return -1;

            return color;

        }
        /// <summary>
        /// Returns one line colour value shared by the whole shape, or -1. It follows the same
        /// rules as GetFillColorKey, except that any visible line counts, whatever its type. In a
        /// group, children with hidden lines are ignored, and differing visible line colours give
        /// -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetLineColorKey(Microsoft.Office.Interop.PowerPoint.Shape shp)
        {
            int color = -1;
            bool ifSolid = true;
            // A plain shape with a hidden line falls to the final branch and reports -1.
            if (shp.Type != Microsoft.Office.Core.MsoShapeType.msoGroup && shp.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                color = AppState.GetColorValue(shp.Line.ForeColor);
            }
            else if (shp.Type == MsoShapeType.msoGroup)
            {
                foreach (Shape group in shp.GroupItems)
                {
                    if (group.Line.Visible == MsoTriState.msoTrue)
                    {
                        if (color == -1)
                        {
                            color = AppState.GetColorValue(group.Line.ForeColor);
                        }
                        else
                        {
                            if (color != AppState.GetColorValue(group.Line.ForeColor))
                            {
                                ifSolid = false; break;
                            }
                        }

                    }

                }

            }
            else
                ifSolid = false;

            if (!ifSolid || color == -1) return -1;

            return color;

        }
    }
}
