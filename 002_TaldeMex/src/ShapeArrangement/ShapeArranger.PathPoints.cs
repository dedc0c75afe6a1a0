/*
 * Turns a PowerPoint shape's outline into point data. Three methods paste a temporary copy of the
 * shape, convert it to a freeform and walk its nodes from index 1. Each treats a curve as three
 * consecutive nodes, the last of which becomes the new current point. A fourth method instead
 * converts the shape to a path string and measures its subpaths. Results go into caller-supplied
 * lists passed by ref: a flat list of points, runs of straight-line vertices split at curves, or
 * groups of PathSection line and curve pieces per subpath. The node-walking methods delete the
 * copy and close a working presentation through AnimationCopier, and two of them then reactivate
 * the source's presentation window and reselect the source.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Drawing;
using System.Runtime.CompilerServices;
namespace ShapeArrangement
{
    partial class ShapeArranger
    {
        #region Move To Vector Converter

        /// <summary>
        /// 生成直线/曲线-路径
        /// </summary>
        /// <param name="srcObj">当前对象</param>
        /// <param name="curveType">直线段补充路径点数</param>
        /// <param name="MorphNodeCount">曲线段补充路径点数</param>
        /// <param name="pointsList">生成的路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Get_Points_StraightAndCurve(Shape srcObj, int curveType, int MorphNodeCount, ref List<PointF> pointsList, bool forPreView = true)
        {
            // Starts an undo entry before the temporary copy is pasted onto the slide.
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            Shape shape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(srcObj, true, true, true);
            // When no copy can be pasted, the result falls back to the four bounding-box corners
            // in the order top-left, bottom-left, top-right, bottom-right. The list is not cleared
            // on this path, so the corners are appended to whatever it already held.
            if (shape == null)
            {
                pointsList.Add(new PointF(srcObj.Left, srcObj.Top));
                pointsList.Add(new PointF(srcObj.Left, srcObj.Top + srcObj.Height));
                pointsList.Add(new PointF(srcObj.Left + srcObj.Width, srcObj.Top));
                pointsList.Add(new PointF(srcObj.Left + srcObj.Width, srcObj.Top + srcObj.Height));
                return;
            }
            try
            {
                // The caller's list is emptied only once a copy exists. The copy is then moved
                // onto the source's position so its node coordinates line up with the original on
                // the slide.
                pointsList.Clear();
                shape.Left = srcObj.Left;
                shape.Top = srcObj.Top;

                // After conversion the outline is read through Nodes, indexed from 1, whose Points
                // arrays are also 1-based, with [1,1] as X and [1,2] as Y.
                shape = GetInstance().ConvertToFreeform(shape, false);
                int nodesCount = shape.Nodes.Count;
                // isFirstFound is never reset in this method, so only node 1 is taken as a start
                // point. Every later node is read as a line end or a curve start relative to
                // prePoint.
                bool isFirstFound = false;
                PointF prePoint = PointF.Empty;
                for (int i = 1; i <= nodesCount; i++)
                {
                    if (isFirstFound == false)
                    {
                        float[,] floatPos = shape.Nodes[i].Points;
                        PointF firstPoint = new PointF(floatPos[1, 1], floatPos[1, 2]);
                        pointsList.Add(firstPoint);
                        isFirstFound = true;
                        prePoint = firstPoint;
                        // Moves straight on to node 2, so the same pass also handles the first
                        // segment.
                        i++;
                    }
                    if (shape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine)
                    {
                        // 直线
                        float[,] posNew = shape.Nodes[i].Points;
                        PointF p1 = new PointF(posNew[1, 1], posNew[1, 2]);
                        // curveType extra points are placed between the previous point and this
                        // line end at equal fractions. For example, curveType = 3 gives an
                        // interval of 0.25 and points at 0.25, 0.5 and 0.75 of the way.
                        if (curveType > 0)
                        {
                            double interval = 1.0d / (curveType + 1);
                            for (int j = 0; j < curveType; j++)
                            {
                                PointF t = Layout.GeometryHelper.GetPointAlongLine(interval * (j + 1), prePoint, p1);
                                // An interpolated point is skipped if an identical point is
                                // already anywhere in the list, so an edge that is traced twice
                                // adds nothing new.
                                if (pointsList.FindIndex(delegate (PointF p)
                                { return p.X == t.X && p.Y == t.Y; }) == -1)
                                {
                                    pointsList.Add(t);
                                }
                            }
                        }
                        // Outside preview the line end is added only when it is not already
                        // present. In preview it is always added, so a node that returns to the
                        // start point appears twice.
                        if (!forPreView && pointsList.FindIndex(delegate (PointF p) { return p.X == p1.X && p.Y == p1.Y; }) == -1)
                        {
                            pointsList.Add(p1);
                        }
                        else if (forPreView)
                        {
                            pointsList.Add(p1);
                        }
                        prePoint = p1;
                    }
                    else if (shape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentCurve)
                    {
                        // 曲线
                        float[,] posNew = shape.Nodes[i].Points;
                        // A curve needs this node and the next two. If the outline runs out first,
                        // the walk stops and keeps the points gathered so far.
                        if (i + 2 > nodesCount)
                        {
                            break;
                        }
                        float[,] posNew2 = shape.Nodes[i + 1].Points;
                        float[,] posNew3 = shape.Nodes[i + 2].Points;
                        // i + 0: p1
                        // i + 1: p1c1
                        // i + 2: p1c2
                        i = i + 2;
                        // Together with prePoint, these three nodes are the four points passed to
                        // GetBezierPointAtLength, and p1c2 becomes the new current point.
                        PointF p1h = new PointF(posNew[1, 1], posNew[1, 2]);

                        PointF p1c1 = new PointF(posNew2[1, 1], posNew2[1, 2]);

                        PointF p1c2 = new PointF(posNew3[1, 1], posNew3[1, 2]);

                        if (MorphNodeCount > 0)
                        {
                            // Curve samples use the same equal spacing as lines, so MorphNodeCount
                            // = 1 gives one point at 0.5. They then pass the same duplicate check.
                            double interval = 1.0d / (MorphNodeCount + 1);
                            for (int j = 0; j < MorphNodeCount; j++)
                            {
                                PointF t = Layout.GeometryHelper.GetBezierPointAtLength(interval * (j + 1), prePoint, p1h, p1c1, p1c2);
                                if (pointsList.FindIndex(delegate (PointF p)
                                {
                                    return p.X == t.X && p.Y == t.Y;
                                }) == -1)
                                {
                                    pointsList.Add(t);
                                }
                            }
                        }
                        // The curve's end point follows the same rule as a line end: it is
                        // deduplicated outside preview and always added in preview.
                        if (!forPreView && pointsList.FindIndex(delegate (PointF p) { return p.X == p1c2.X && p.Y == p1c2.Y; }) == -1)
                        {
                            pointsList.Add(p1c2);
                        }
                        else if (forPreView)
                        {
                            pointsList.Add(p1c2);
                        }
                        prePoint = p1c2;
                    }
                }

                // shape is set to null after deletion, so a failure from here on falls back to the
                // source's bounds rather than the deleted copy's.
                shape.Delete();
                shape = null;
                // After the working presentation is closed, the first window of the presentation
                // that owns the source is activated and the source is reselected. Errors in that
                // step are swallowed and leave the computed points as they are.
                Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
                try
                {
                    Slide sld = PowerPointTools2.PowerPointHelpers.GetOwningSlide(srcObj);
                    Presentation parentPres = sld.Parent as Presentation;
                    parentPres.Windows[1].Activate();

                    srcObj.Select(MsoTriState.msoTrue);
                }
                catch (SystemException)
                {

                }
            }
            catch (SystemException)
            {
                // Any SystemException during the walk discards the partial points and returns the
                // bounding corners of the copy, or of the source once the copy is gone, in the
                // same order as the no-paste case. Errors raised during this cleanup are
                // swallowed.
                Shape tempObj = shape ?? srcObj;
                try
                {
                    pointsList.Clear();
                    pointsList.Add(new PointF(tempObj.Left, tempObj.Top));
                    pointsList.Add(new PointF(tempObj.Left, tempObj.Top + tempObj.Height));
                    pointsList.Add(new PointF(tempObj.Left + tempObj.Width, tempObj.Top));
                    pointsList.Add(new PointF(tempObj.Left + tempObj.Width, tempObj.Top + tempObj.Height));
                    shape.Delete();
                }
                catch
                {
                    // ignore
                }
            }
        }

        /// <summary>
        /// Splits the outline into runs of straight-line vertices. Each curve ends the current run,
        /// which is stored in pointsList as its own copy, and the curve's nodes are skipped without
        /// sampling. Two curves in a row, or a curve as the final segment, therefore leave an empty
        /// run, and no undo entry is started here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectSubpaths(Shape srcObj, 
            ref List<List<PointF>> pointsList)
        {
            // A failed paste returns with pointsList untouched.
            Shape shape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(srcObj, true, true, true);
            if (shape == null)
            {
                return;
            }
            try
            {
                shape.Left = srcObj.Left;
                shape.Top = srcObj.Top;
                shape = GetInstance().ConvertToFreeform(shape, false);
                int nodesCount = shape.Nodes.Count;
                bool isFirstFound = false;
                List<PointF> groupPointsList = new List<PointF>();
                for (int i = 1; i <= nodesCount; i++)
                {
                    if (isFirstFound == false)
                    {
                        float[,] floatPos = shape.Nodes[i].Points;
                        PointF firstPoint = new PointF(floatPos[1, 1], floatPos[1, 2]);
                        groupPointsList.Add(firstPoint);
                        isFirstFound = true;
                        i++;
                    }
                    if (shape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine)
                    {
                        // Straigth Line
                        if (groupPointsList == null)
                        {
                            groupPointsList = new List<PointF>();
                        }
                        float[,] posNew = shape.Nodes[i].Points;
                        PointF p1 = new PointF(posNew[1, 1], posNew[1, 2]);

                        // Vertices are deduplicated only within the current run, so a closing node
                        // equal to the run's first point is dropped.
                        if (groupPointsList.FindIndex(delegate (PointF p) { return p.X == p1.X && p.Y == p1.Y; }) == -1)
                        {
                            groupPointsList.Add(p1);
                        }
                    }
                    else if (shape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentCurve)
                    {
                        // curve curve
                        pointsList.Add(new List<PointF>(groupPointsList.ToArray()));
                        // The run can be cleared because a copy of it was stored just before. The
                        // curve itself contributes no point, and a curve without two more nodes
                        // ends the walk.
                        groupPointsList.Clear();
                        float[,] posNew2 = shape.Nodes[i].Points;
                        if (i + 2 > nodesCount)
                        {
                            break;
                        }
                        float[,] posNew4 = shape.Nodes[i + 2].Points;
                        // i + 0: p1
                        // i + 1: p1c1
                        // i + 2: p1c2
                        i = i + 2;
                    }
                }
                // The run still open when the walk ends, even an empty one, is stored as the last
                // run.
                pointsList.Add(new List<PointF>(groupPointsList.ToArray()));
                shape.Delete();
                Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
                try
                {
                    Slide sld = PowerPointTools2.PowerPointHelpers.GetOwningSlide(srcObj);
                    Presentation parentPres = sld.Parent as Presentation;
                    parentPres.Windows[1].Activate();
                    srcObj.Select(MsoTriState.msoTrue);
                }
                catch (SystemException)
                {

                }
            }
            catch (SystemException)
            {
                // On failure the copy is deleted, and any runs already stored stay in pointsList.
                shape.Delete();
            }
        }
        /// <summary>
        /// 获取节点
        /// </summary>
        /// <param name="srcObj">当前对象</param>
        /// <param name="pointsList">生成的路径</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApproximateShapeSegments(Shape srcObj,
            ref List<List<PathSection>> pointsList,
            int interval_straight, int interval_curve)
        {
            // Builds PathSection groups per subpath. Lines are cut into interval_straight + 1
            // pieces and curves into interval_curve + 1 pieces, and each piece starts where the
            // previous one ended, so the sections chain end to end. pointsList is appended to, not
            // cleared.
            PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            Shape shape = PowerPointClipboard.PowerPointHelper2.PasteShapeCopy(srcObj, true, true, true);
            try
            {
                shape = GetInstance().ConvertToFreeform(shape, false);
                int nodesCount = shape.Nodes.Count;
                bool isFirstFound = false;
                // firstPoint holds the start of the current subpath. When a segment ends exactly
                // on it, the subpath counts as closed: isFirstFound turns false, and the next node
                // is read as a new start.
                PointF firstPoint = PointF.Empty;
                PointF prePoint = PointF.Empty;
                List<PathSection> groupPointsList = null;
                for (int i = 1; i <= nodesCount; i++)
                {
                    if (isFirstFound == false)
                    {
                        if (groupPointsList == null)
                        {
                            groupPointsList = new List<PathSection>();
                        }
                        float[,] floatPos = shape.Nodes[i].Points;
                        PointF firstPointNew = new PointF(floatPos[1, 1], floatPos[1, 2]);
                        isFirstFound = true;
                        firstPoint = firstPointNew;
                        prePoint = firstPointNew;
                        i++;
                    }
                    if (shape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentLine)
                    {
                        // Straigth Line
                        float[,] posNew = shape.Nodes[i].Points;
                        PointF p1 = new PointF(posNew[1, 1], posNew[1, 2]);
                        if (firstPoint.X == p1.X && firstPoint.Y == p1.Y) { isFirstFound = false; }
                        List<PointF> points = new List<PointF>();
                        if (interval_straight > 0)
                        {
                            // With interval_straight = 2 the fractions are 1/3 and 2/3. That gives
                            // three two-point Section_Line entries, prePoint to A, A to B, and B
                            // to p1.
                            float interval = ((float)(1.0d / (interval_straight + 1)));
                            for (int j = 1; j <= interval_straight; j++)
                            {
                                float it = ((float)(interval * j));
                                points.Add(Layout.GeometryHelper.GetPointAlongLine(it, prePoint, p1));
                            }
                        }
                        foreach (PointF p in points)
                        {
                            List<PointF> part = new List<PointF>();
                            part.Add(prePoint);
                            part.Add(p);
                            groupPointsList.Add(new PathSection(PathSection.SectionKind.Section_Line, part));
                            prePoint = p;
                        }

                        // The last piece always ends exactly on the node, so one section is added
                        // even when interval_straight is 0.
                        List<PointF> part2 = new List<PointF>();
                        part2.Add(prePoint);
                        part2.Add(p1);
                        groupPointsList.Add(new PathSection(PathSection.SectionKind.Section_Line, part2));
                        prePoint = p1;
                    }
                    else if (shape.Nodes[i].SegmentType == MsoSegmentType.msoSegmentCurve)
                    {
                        // curve curve
                        float[,] posNew = shape.Nodes[i].Points;
                        float[,] posNew2 = shape.Nodes[i + 1].Points;
                        float[,] posNew3 = shape.Nodes[i + 2].Points;
                        // i + 0: p1
                        // i + 1: p1c1
                        // i + 2: p1c2
                        i = i + 2;
                        PointF p1 = new PointF(posNew[1, 1], posNew[1, 2]);
                        PointF p2 = new PointF(posNew2[1, 1], posNew2[1, 2]);
                        PointF p3 = new PointF(posNew3[1, 1], posNew3[1, 2]);
                        // The curve closes the subpath when its end node matches the start
                        // point.
                        if (firstPoint.X == p3.X && firstPoint.Y == p3.Y){isFirstFound = false;}
                        // prePoint, p1, p2 and p3 are the four points of the whole cubic, which
                        // the loop below cuts repeatedly from the front.
                        List<PointF> pl = new List<PointF>();
                        pl.Add(prePoint);
                        pl.Add(p1);
                        pl.Add(p2);
                        pl.Add(p3);

                        List<PointF> mph = pl;
                        // For k > 0 the remaining curve is split at 1/(k + 1): the left part is
                        // emitted and the right part is kept, and at k = 0 the rest is emitted.
                        // With interval_curve = 2 the cuts fall at 1/3 and then at 1/2 of what
                        // remains, giving three Section_Curve entries. A negative value emits no
                        // curve section.
                        for (int k = interval_curve; k >= 0; k--)
                        {
                            if (k == 0)
                            {
                                groupPointsList.Add(new PathSection(PathSection.SectionKind.Section_Curve, mph));
                            }
                            else
                            {
                                float ppt_p = ((float)(1f / (k + 1)));
                                List<PointF> curve_left = null;
                                List<PointF> curve_right = null;
                                Layout.GeometryHelper.SplitBezier(mph, out curve_left, out curve_right, ppt_p);
                                groupPointsList.Add(new PathSection(PathSection.SectionKind.Section_Curve, curve_left));
                                mph = curve_right;
                            }
                        }

                        prePoint = p3;
                    }
                    // A group is stored as soon as its subpath closes, and a fresh list is created
                    // at the next start node.
                    if (isFirstFound == false && groupPointsList != null && groupPointsList.Count > 0)
                    {
                        pointsList.Add(groupPointsList);
                        groupPointsList = null;
                    }
                }
                // A subpath that never returned to its start point is stored once the nodes run
                // out.
                if (groupPointsList != null && groupPointsList.Count > 0)
                {
                    pointsList.Add(groupPointsList);
                }

                // Unlike the other walkers, this one does not reactivate a window or reselect the
                // source. Any SystemException is swallowed, leaving pointsList with the groups
                // stored before the failure.
                shape.Delete();
                Animation2.AnimationCopier.GetInstance().CloseWorkingPresentation();
            }
            catch (SystemException)
            {
            }
        }

        /// <summary>
        /// 按封闭路径生成轨迹
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadShapePathSegments(Shape srcObj, ref List<List<PathSection>> pointsList, bool forPreView = true)
        {
            // Only preview calls open an undo entry here.
            if (forPreView)
            {
                PowerPointTools2.PowerPointHelpers.StartUndoEntry();
            }
            PointF startPoint = PointF.Empty;
            string shapePath = "";
            // An empty path string means nothing was produced, and pointsList is then left
            // unchanged.
            SlideAnimationAlignment.EffectAligner.GetInstance().ConvertShapeToPath(srcObj, out shapePath, ref startPoint, 0f);
            if(shapePath != "")
            {
                MotionPathEditing.MotionPathEditor path = new MotionPathEditing.MotionPathEditor(shapePath);
                List<List<MotionPathEditing.MotionPathEditor.MeasuredSegment>> pathSegmentList = new List<List<MotionPathEditing.MotionPathEditor.MeasuredSegment>>();
                // MeasureShapeSubpaths fills one list of measured segments per subpath, and each
                // segment carries a kind and its points.
                path.MeasureShapeSubpaths(srcObj, ref pathSegmentList);
                List<PathSection> groupPointsList;

                foreach (List<MotionPathEditing.MotionPathEditor.MeasuredSegment> ps in pathSegmentList)
                {
                    groupPointsList = new List<PathSection>();
                    foreach (MotionPathEditing.MotionPathEditor.MeasuredSegment s in ps)
                    {
                        if (s.Points.Count > 0)
                        {
                            List<PointF> points = new List<PointF>();
                            foreach (System.Drawing.PointF p in s.Points)
                            {
                                // Every point is shifted by half the source's width and height.
                                // For example, on a 200 by 100 shape, (150, 80) becomes (50, 30).
                                points.Add(new PointF(p.X - srcObj.Width/2f, p.Y - srcObj.Height/2f));
                            }
                            // Only Line and Curve segments are kept, and segments with no points
                            // are dropped. A subpath left with no sections is not stored.
                            if (s.Kind == MotionPathEditing.MotionPathEditor.SegmentKind.Line)
                            {
                                groupPointsList.Add(new PathSection(PathSection.SectionKind.Section_Line, new List<PointF>(points.ToArray())));
                            }
                            else if (s.Kind == MotionPathEditing.MotionPathEditor.SegmentKind.Curve)
                            {
                                groupPointsList.Add(new PathSection(PathSection.SectionKind.Section_Curve, new List<PointF>(points.ToArray())));
                            }
                        }
                    }
                    if (groupPointsList.Count > 0)
                    {
                        pointsList.Add(groupPointsList);
                    }
                }
            }
        }
        #endregion
    }
}
