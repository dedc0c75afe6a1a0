/*
 * Turns a PowerPoint shape into new freeform shapes on its slide, and computes cubic Bézier
 * control points for point lists. BuildFreeformShapes and BuildOutlineShapes both start from the
 * contours that ApproximateShapeSegments produces. Each rebuilds every contour as one freeform and
 * adds a closing line node when the contour ends where it began. When more than one freeform
 * results, each selects them all and runs the combine command. BuildFreeformShapes keeps curves as
 * curves, while BuildOutlineShapes keeps only vertices, so curves become straight chords.
 * AddBezierSegments, ComputeBezierControls and SolveControlPoints are separate helpers: the first
 * places control points from edge midpoints, the others solve a tridiagonal system.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using System.Drawing;
using PowerPointTools2;

namespace ShapeArrangement
{
    #region ShapeArrangement

    internal partial class ShapeArranger
    {
        /// <summary>
        /// B_totalShapeCount is added to rather than reset, so counts build up across contours and
        /// across calls. Each curve counts 2 and each poly counts all its points, so a 5-point poly
        /// plus one curve adds 7. The two int arguments are only passed on to
        /// ApproximateShapeSegments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildFreeformShapes(Shape shape, int _timeConge_B_Effect01, int _timeConge_B_Effect02, ref int B_currentShapeCount, ref int B_totalShapeCount)
        {
            // : 1）首先，获取shape的点集合
            List<List<PathSection>> sections = new List<List<PathSection>>();
            // Fills sections with one list per contour. Each contour is later read at its first
            // and last section, so it must hold at least one section with at least one point.
            ApproximateShapeSegments(shape, ref sections, _timeConge_B_Effect01, _timeConge_B_Effect02);

            PowerPointHelpers.StartUndoEntry();
            //2）其次，绘制图形
            List<Shape> sh02TempList = new List<Shape>();
            // : for循环所有的轮廓
            foreach (List<PathSection> list in sections)
            {
                // ：一个新的新的线条列表，用于组成矢量
                List<PathSection> plineList = new List<PathSection>();
                // Gathers the points of consecutive line sections into one polyline. It is null
                // between runs, so a curve ends the current run and the next line section starts a
                // new one.
                List<PointF> plineCache = null;
                // ： 遍历一条轮廓封闭线，保证手绘图形不会重叠
                foreach (PathSection spec in list)
                {
                    switch (spec.Kind)
                    {
                        // ： 如果一个线段
                        case PathSection.SectionKind.Section_Line:
                            foreach (PointF p in spec.Points)
                            {
                                // A point is added only if no point already in the current run
                                // matches it under IsSamePoint, so repeats are dropped across the
                                // whole run, not only between neighbours.
                                PointDeduplicator pointDeduplicator = new PointDeduplicator();
                                pointDeduplicator.Reference = p;
                                if (plineCache == null)
                                {
                                    plineCache = new List<PointF>();
                                    plineCache.Add(pointDeduplicator.Reference);
                                }
                                else if (plineCache.FindIndex(pointDeduplicator.IsSamePoint) == -1)
                                {
                                    plineCache.Add(pointDeduplicator.Reference);
                                }
                            }
                            break;
                        case PathSection.SectionKind.Section_Curve:
                            // Closes off the pending line run as one poly before the curve, so the
                            // pieces stay in contour order.
                            if (plineCache != null && plineCache.Count > 0)
                            {
                                plineList.Add(new PathSection(PathSection.SectionKind.Section_Poly,
                                    plineCache));
                            }
                            plineCache = null;
                            plineList.Add(spec);
                            break;
                    }
                }
                // Flushes a run that reaches the end of the contour without a curve to close it.
                if (plineCache != null && plineCache.Count > 0)
                {
                    plineList.Add(new PathSection(PathSection.SectionKind.Section_Poly,
                        plineCache));
                }
                //条件判断-闭合图形，添加收尾点
                bool b_closed = list[list.Count - 1].Points[list[list.Count - 1].Points.Count - 1]
                    == list[0].Points[0];
                // b_closed uses exact == on both coordinates, comparing the last point of the last
                // section with the first point of the first section. A closed contour gets an
                // extra two-point poly from its end back to its start.
                if (b_closed)
                {
                    plineList.Add(new PathSection(PathSection.SectionKind.Section_Poly,
                        new List<PointF>()
                        {
                            //取最后的一个值
                            list[list.Count - 1].Points[list[list.Count - 1].Points.Count - 1],
                            //取第一个值
                            list[0].Points[0]
                        }));
                }
                //初始设置点的数目
                int nPointCnt = 0;
                //生成requestmax
                FreeformBuilder requestMax = PowerPointHelpers.GetOwningSlide(shape).Shapes.BuildFreeform(
                        MsoEditingType.msoEditingAuto,
                        plineList[0].Points[0].X,
                        plineList[0].Points[0].Y
                    );
                // The pen begins at the first point of the first piece, and every piece then adds
                // nodes from the pen's current position.
                foreach (PathSection spec in plineList)
                {
                    if (spec.Kind == PathSection.SectionKind.Section_Curve)
                    {
                        // A curve section holds start, two controls and end. The start is taken as
                        // the current pen position, so only indices 1 to 3 are passed.
                        requestMax.AddNodes(
                                MsoSegmentType.msoSegmentCurve,
                                MsoEditingType.msoEditingCorner,
                                spec.Points[1].X,
                                spec.Points[1].Y,
                                spec.Points[2].X,
                                spec.Points[2].Y,
                                spec.Points[3].X,
                                spec.Points[3].Y);
                        nPointCnt += 2;
                    }
                    else if (spec.Kind == PathSection.SectionKind.Section_Poly)
                    {
                        // Index 0 of a poly is skipped as the current pen position; for the first
                        // poly it is the builder's start point.
                        for (int n = 1; n < spec.Points.Count; n++)
                        {
                            requestMax.AddNodes(
                                    MsoSegmentType.msoSegmentLine,
                                    MsoEditingType.msoEditingAuto,
                                    spec.Points[n].X,
                                    spec.Points[n].Y,
                                    0,
                                    0,
                                    0,
                                    0);
                        }
                        nPointCnt += spec.Points.Count;
                    }
                }
                Shape sResult = requestMax.ConvertToShape();
                // After conversion, a closed contour also gets a final straight node back to its
                // first point, on top of the closing poly added earlier.
                if (b_closed)
                {
                    sResult.Nodes.Insert(sResult.Nodes.Count, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner,
                    list[0].Points[0].X, list[0].Points[0].Y, 0, 0, 0, 0);
                }
                //最终成形
                sh02TempList.Add(sResult);
                // nPointCnt counts every poly point, including the skipped index 0, so it can
                // exceed the number of nodes added.
                B_totalShapeCount = B_totalShapeCount + nPointCnt;
            }

            // Select() with no argument replaces the selection and msoFalse adds to it, so only
            // the new freeforms are selected when the combine command runs. A single freeform is
            // left as it is.
            if (sh02TempList.Count > 1)
            {
                sh02TempList[0].Select();
                for (int i = 1; i < sh02TempList.Count; i++)
                {
                    sh02TempList[i].Select(MsoTriState.msoFalse);
                }
                // 绘制组合
                GetInstance().RunCommand(MergeMode.ShapesCombine);
            }
        }

        /// <summary>
        /// Uses the same contour flow as BuildFreeformShapes, but turns each contour into a list of
        /// distinct vertices. That list holds every line point and only the endpoints [0] and [3]
        /// of curves; the control points are dropped, so curves become straight chords.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildOutlineShapes(Shape shape, int _timeConge_B_Effect01, int _timeConge_B_Effect02)
        {
            // : 1）首先，获取shape的点集合
            List<List<PathSection>> sections = new List<List<PathSection>>();

            ApproximateShapeSegments(shape, ref sections, _timeConge_B_Effect01, _timeConge_B_Effect02);

            PowerPointHelpers.StartUndoEntry();
            //2）其次，绘制图形
            List<Shape> sh02TempList = new List<Shape>();
            // : for循环所有的轮廓
            foreach (List<PathSection> list in sections)
            {
                List<PointF> svpList = new List<PointF>();

                // ： 遍历一条轮廓封闭线，保证手绘图形不会重叠
                foreach (PathSection spec in list)
                {
                    switch (spec.Kind)
                    {
                        // ： 如果一个线段
                        case PathSection.SectionKind.Section_Line:
                            // A point is kept only if LinePointFilter.MatchesPoint finds no match
                            // in svpList. That list spans the whole contour, so a vertex repeated
                            // anywhere in it is added once.
                            foreach (PointF p in spec.Points)
                            {
                                CurveSectionContext sectionContext = new CurveSectionContext();
                                sectionContext.sec = spec;
                                LinePointFilter pointFilter = new LinePointFilter();
                                pointFilter.SectionFilter = sectionContext;
                                pointFilter.Point = p;

                                if (svpList.FindIndex(pointFilter.MatchesPoint) == -1)
                                {
                                    svpList.Add(pointFilter.Point);
                                }
                            }
                            break;
                        case PathSection.SectionKind.Section_Curve:
                            // 端点
                            // [0]
                            // [3]
                            // 控制点
                            // [1]
                            // [2]

                            CurveSectionContext curveContext = new CurveSectionContext();
                            curveContext.sec = spec;
                            // Each curve endpoint is added only when CurveSectionContext finds no
                            // match for it in svpList, so an end shared with the next section
                            // appears once.
                            if (svpList.FindIndex(curveContext.MatchesFirstVertex) == -1)
                            {
                                svpList.Add(spec.Points[0]);
                            }
                            if (svpList.FindIndex(curveContext.MatchesLastVertex) == -1)
                            {
                                svpList.Add(spec.Points[3]);
                            }

                            break;
                    }
                }
                // 单个完整开放轮廓构造完成后，构造图形并放进临时图形列表
                if (svpList.Count > 0)
                {
                    #region 输入
                    // Contours that yield no vertices are skipped. The freeform is built on the
                    // source shape's slide straight from the vertex list.
                    Slide sl = PowerPointHelpers.GetOwningSlide(shape);
                    Shape tco = Layout.GeometryHelper.BuildFreeformShape(sl, svpList);
                    // Uses the same exact-equality closed test as BuildFreeformShapes and appends
                    // a straight node back to the first point.
                    if (list[list.Count - 1].Points[list[list.Count - 1].Points.Count - 1]
                        == list[0].Points[0])
                    {
                        tco.Nodes.Insert(tco.Nodes.Count, MsoSegmentType.msoSegmentLine,
                        MsoEditingType.msoEditingCorner,
                        list[0].Points[0].X, list[0].Points[0].Y, 0, 0, 0, 0);
                    }
                    // 加入不开放列表，形成后面的图形组
                    sh02TempList.Add(tco);
                    #endregion
                }
            }
            // Selects only the new freeforms, the first replacing the selection, before combining
            // them.
            if (sh02TempList.Count > 1)
            {
                sh02TempList[0].Select();
                for (int i = 1; i < sh02TempList.Count; i++)
                {
                    sh02TempList[i].Select(MsoTriState.msoFalse);
                }
                // 绘制组合
                GetInstance().RunCommand(MergeMode.ShapesCombine);
            }
        }

        /// <summary>
        /// Builds _n cubic curves through the first _n points of _pointFList, treated as a ring.
        /// Segment i runs from point i to point (i + 1) % _n, so the last segment returns to point
        /// 0 whatever isClosed says. _c scales each control's distance from its vertex: 0 puts the
        /// controls on the vertices and gives straight edges, 1 leaves them on the shifted
        /// midpoints. When isClosed is true, each curve in _addList is followed by a Line section
        /// between the same two endpoints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBezierSegments(List<PointF> _pointFList, int _n, ref List<PathSection> _addList, float _c, bool isClosed = true)
        {
            // 容器，记录一轮迭代的结点{B1,B2...Bn}
            Layout.GeometryHelper.Vector2F[] midpoints = new Layout.GeometryHelper.Vector2F[_n];

            // midpoints[i] is the middle of the edge from point i to the next point, wrapping from
            // the last point to the first.
            for (int i = 0; i < _n; i++)
            {
                int l = (i + 1) % _n;
                midpoints[i].X = ((float)(_pointFList[i].X + _pointFList[l].X) / 2);
                midpoints[i].Y = ((float)(_pointFList[i].Y + _pointFList[l].Y) / 2);
            }

            // 容器；记录n个k[i]是一轮迭代产生出来的点数组，成对出现k[i], k[i+1]各自代表一个贝塞尔曲线端点
            PointF[] controlPoints = new PointF[2 * _n];
            // For vertex i, the midpoints of its incoming and outgoing edges move by one offset so
            // that their average lands on the vertex. This keeps both controls on one line through
            // it, so the joint has no kink. Square (0,0),(4,0),(4,4),(0,4), vertex 0: midpoints
            // (0,2) and (2,0) average (1,1), offset (-1,-1), giving (-1,1) and (1,-1); with _c =
            // 0.5 these become (-0.5,0.5) and (0.5,-0.5).
            for (int i = 0; i < _n; i++)
            {
                int  prevIndex = (i + _n - 1) % _n;

                PointF center = new PointF(0, 0);
                center.X = ((float)(midpoints[i].X + midpoints[prevIndex].X) / 2);
                center.Y = ((float)(midpoints[i].Y + midpoints[prevIndex].Y) / 2);
                float offsetX = _pointFList[i].X - center.X;
                float offsetY = _pointFList[i].Y - center.Y;

                // controlPoints[2i] is the control entering vertex i and controlPoints[2i + 1] the
                // one leaving it.
                int sttartIndex = 2 * i;
                int nextIndex = (sttartIndex + 1) % (2 * _n);

                // former half
                controlPoints[sttartIndex].X = midpoints[prevIndex].X + offsetX;
                controlPoints[sttartIndex].Y = midpoints[prevIndex].Y + offsetY;
                float diffX = (controlPoints[sttartIndex].X - _pointFList[i].X) * _c;
                float diffY = (controlPoints[sttartIndex].Y - _pointFList[i].Y) * _c;
                controlPoints[sttartIndex].X = _pointFList[i].X + diffX;
                controlPoints[sttartIndex].Y = _pointFList[i].Y + diffY;

                // latter half
                controlPoints[nextIndex].X = midpoints[i].X + offsetX;
                controlPoints[nextIndex].Y = midpoints[i].Y + offsetY;
                diffX = (controlPoints[nextIndex].X - _pointFList[i].X) * _c;
                diffY = (controlPoints[nextIndex].Y - _pointFList[i].Y) * _c;
                controlPoints[nextIndex].X = _pointFList[i].X + diffX;
                controlPoints[nextIndex].Y = _pointFList[i].Y + diffY;
            }

            PointF[] svpArr = new PointF[4];
            // Segment i pairs the control leaving vertex i with the control entering the next
            // vertex. Through the wrap of 2i + 2, the last vertex pairs with controlPoints[0].
            for (int i = 0; i < _n; i++)
            {
                // 重组为结点是C0,C1...Cn的曲线
                svpArr[0] = _pointFList[i];
                int svpTempIndex = 2 * i;
                svpArr[1] = controlPoints[svpTempIndex + 1];
                int svpTempLastIndex = (svpTempIndex + 2) % (2 * _n);
                svpArr[2] = controlPoints[svpTempLastIndex];
                int q = (i + 1) % _n;
                svpArr[3] = _pointFList[q];

                _addList.Add(new PathSection(PathSection.SectionKind.Section_Curve, new List<PointF>()
                        {
                            svpArr[0],
                            svpArr[1],
                            svpArr[2],
                            svpArr[3],
                        }));

                if (isClosed)
                {
                    _addList.Add(new PathSection(PathSection.SectionKind.Section_Line, new List<PointF>()
                        {
                            svpArr[0],
                            svpArr[3],
                        }));
                }

            }
        }

        /// <summary>
        /// Fills k1 and k2 with the first and second control of each segment. The caller allocates
        /// them, and each needs at least _pointList.Count - 1 entries. With isClosed true this is
        /// one plain solve. Otherwise the points are also solved in the rotated order [n-1], [n-2],
        /// [0], [1] … [n-3], and entries from that result overwrite the first and last slots of the
        /// plain result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ComputeBezierControls(List<PointF> _pointList, ref PointF[] k1, ref PointF[] k2, bool isClosed = false)
        {
            if (isClosed)
            {
                PointF[] inList = _pointList.ToArray();
                SolveControlPoints(inList, ref k1, ref k2);
                return;
            }

            List<PointF> svpList = new List<PointF>();
            // 插入一组数据以[1][len-1]为控制结点的控制点
            svpList.Add(_pointList[_pointList.Count - 1]); // n - 1
            svpList.Add(_pointList[_pointList.Count - 2]); // n - 2

            for (int i = 0; i < _pointList.Count - 2; i++)
            {
                svpList.Add(_pointList[i]);
            }

            PointF[] shiftedPoints = svpList.ToArray();
            // 3-1.准备 1  2
            PointF[] k1_1 = new PointF[shiftedPoints.Length - 1];
            PointF[] k2_1 = new PointF[shiftedPoints.Length - 1];
            // 3-2.计算
            SolveControlPoints(shiftedPoints, ref k1_1, ref k2_1);
            // 4-3根据地1-2，计算 2-1，2-len
            PointF[] inList2 = _pointList.ToArray();
            SolveControlPoints(inList2, ref k1, ref k2);

            // Entry 2 of the rotated result is the segment from point 0 to point 1, which replaces
            // the free-end controls of the first segment. Entry 1, the segment starting at point
            // n-2 in rotated order, fills the last slot. Reading entry 2 needs at least four
            // points.
            k1[0] = k1_1[2];
            k2[0] = k2_1[2];
            k1[k1.Length - 1] = k1_1[1];
            k2[k1.Length - 1] = k2_1[1];
        }

        /// <summary>
        /// Solves the usual tridiagonal system for a smooth cubic Bézier spline through _pointFArr,
        /// with n = Length - 1 segments. X and Y share the coefficients but are solved side by
        /// side. res1[i] and res2[i] receive the first and second control of segment i, and both
        /// must hold at least n entries. At least two points are needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SolveControlPoints(PointF[] _pointFArr, ref PointF[] res1, ref PointF[] res2)
        {
            int n = _pointFArr.Length - 1;
            PointF[] lower = new PointF[n];// 权重
            PointF[] diagonal = new PointF[n];// 向量
            PointF[] upper = new PointF[n];// 向量
            PointF[] rhs = new PointF[n];// 偏移量

            // 计算权重或向量
            lower[0] = new PointF(0f, 0f);
            diagonal[0] = new PointF(2f, 2f);
            upper[0] = new PointF(1f, 1f);
            rhs[0] = new PointF(_pointFArr[0].X + 2 * _pointFArr[1].X, _pointFArr[0].Y + 2 * _pointFArr[1].Y);
            for (int i = 1; i < n - 1; i++)
            {
                lower[i] = new PointF(1f, 1f);
                diagonal[i] = new PointF(4f, 4f);
                upper[i] = new PointF(1f, 1f);
                rhs[i] = new PointF(4 * _pointFArr[i].X + 2 * _pointFArr[i + 1].X, 4 * _pointFArr[i].Y + 2 * _pointFArr[i + 1].Y);
            }
            // The last row, 2·a(n-2) + 7·a(n-1) = 8·P(n-1) + P(n), is the free end condition. With
            // n = 1 it overwrites row 0 and leaves 7·a0 = 8·P0 + P1. For (0,0),(7,0) that gives
            // res1[0] = (1,0) and res2[0] = (4,0).
            lower[n - 1] = new PointF(2f, 2f);
            diagonal[n - 1] = new PointF(7f, 7f);
            upper[n - 1] = new PointF(0f, 0f);
            rhs[n - 1] = new PointF(8 * _pointFArr[n - 1].X + _pointFArr[n].X, 8 * _pointFArr[n - 1].Y + _pointFArr[n].Y);
            PointF t;
            // Forward elimination of the Thomas algorithm. Subtracting t times the previous row
            // clears the lower entry of row i and updates its diagonal and right side.
            for (int i = 1; i < n; i++)
            {
                t = new PointF(lower[i].X / diagonal[i - 1].X, lower[i].Y / diagonal[i - 1].Y);
                diagonal[i] = new PointF(diagonal[i].X - t.X * upper[i - 1].X, diagonal[i].Y - t.Y * upper[i - 1].Y);
                rhs[i] = new PointF(rhs[i].X - t.X * rhs[i - 1].X, rhs[i].Y - t.Y * rhs[i - 1].Y);
            }
            // Back substitution, from the last unknown to the first, yields the first controls.
            res1[n - 1] = new PointF(rhs[n - 1].X / diagonal[n - 1].X, rhs[n - 1].Y / diagonal[n - 1].Y);
            for (int i = n - 2; i >= 0; i--)
            {
                res1[i] = new PointF((rhs[i].X - upper[i].X * res1[i + 1].X) / diagonal[i].X, (rhs[i].Y - upper[i].Y * res1[i + 1].Y) / diagonal[i].Y);
            }
            // Each second control mirrors the next segment's first control through their shared
            // point, res2[i] = 2·P(i+1) - res1[i+1], which keeps the tangent continuous. The last
            // one sits halfway between the end point and the last first control.
            for (int i = 0; i < n - 1; i++)
            {
                res2[i] = new PointF(2 * _pointFArr[i + 1].X - res1[i + 1].X, 2 * _pointFArr[i + 1].Y - res1[i + 1].Y);
            }
            res2[n - 1] = new PointF(0.5f * (_pointFArr[n].X + res1[n - 1].X), 0.5f * (_pointFArr[n].Y + res1[n - 1].Y));
        }
    }
    #endregion
}
