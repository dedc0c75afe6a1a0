/*
 * Builds a refined point set from an ordered outline and triangulates it. The constructor puts a
 * middle point between the first point and the point at index Count / 2, and fans triangles from
 * it to each consecutive pair of outline points, closing the ring. RecTriangle then splits any
 * triangle with an edge longer than MaxEdgeLength at its edge midpoints, recursively, and adds
 * each new midpoint to mNewPointList. TriangulateDelaunay (incremental, with a super-triangle) or
 * TriangulateBruteForce (tests every triple) then triangulates mNewPointList and appends PointQuad
 * triangles to the caller's list. MaxEdgeLength is read during construction, so a value set in an
 * object initializer arrives only after refinement has already used 30.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Geometry.Delaunay
{
    /// <summary>
    /// Holds the refined point list and the triangles recorded during refinement. Nothing is
    /// recomputed after construction, so each Triangulate call works on the points gathered by the
    /// constructor.
    /// </summary>
    class PointGeometry
    {
        /// <summary>
        /// Receives every triangle that RecTriangle accepts, plus the fan triangles the constructor
        /// adds directly.
        /// </summary>
        List<PointQuad> mTriangle2Array;
        /// <summary>
        /// The input points, then the middle point, then each edge midpoint that refinement
        /// creates; it is the input to both triangulation methods.
        /// </summary>
        List<PointF> mNewPointList;
        /// <summary>
        /// Edge-length limit used by IsDelaunaySafe; a triangle whose three edges are all at most
        /// this long is not split further.
        /// </summary>
        public float MaxEdgeLength = 30;

        /// <summary>
        /// The list needs at least one point, since list[0] is read; an empty list makes the
        /// indexer throw. The points are taken as a closed ring in the given order.
        /// </summary>
        public PointGeometry(List<PointF> list)
        {
            mTriangle2Array = new List<PointQuad>();
            mNewPointList = new List<PointF>();

            //Clear the old values.
            mTriangle2Array.Clear();
            mNewPointList.Clear();

            int nPointCount = list.Count;
            PointF middlePoint = PointF.Empty;
            // For a square (0,0),(10,0),(10,10),(0,10), Count / 2 is 2, so the middle point is the
            // average of (0,0) and (10,10), which is (5,5). It is not the centroid in general.
            middlePoint.X = (list[0].X + list[nPointCount / 2].X) / 2.0f;
            middlePoint.Y = (list[0].Y + list[nPointCount / 2].Y) / 2.0f;
            mNewPointList.AddRange(list);
            mNewPointList.Add(middlePoint);

            //Make a triangle and add to the array.  
            for (int n = 0; n < list.Count - 1; n++)
            {
                // RecTriangle may append midpoints to mNewPointList while this loop runs; the loop
                // bound uses the input list, so that growth does not change the iteration.
                RecTriangle(list[n], list[n + 1], middlePoint);
                mTriangle2Array.Add(new PointQuad(list[n], list[n + 1], middlePoint));
            }

            // Closes the ring with the edge from the last point back to the first.
            RecTriangle(list[nPointCount - 1], list[0], middlePoint);
            mTriangle2Array.Add(new PointQuad(list[nPointCount - 1], list[0], middlePoint));
        }

        //Form the result value.
        public void TriangulateDelaunay(ref List<PointQuad> tri)
        {
            // Copies the refined points into Vertex objects so that TriangulatePoints can refer to
            // them by index.
            List<Vertex> sPointList = new List<Vertex>();
            foreach (PointF p in mNewPointList)
            {
                sPointList.Add(new Vertex(p.X, p.Y));
            }

            //Convert and combine them. ====================
            if (sPointList.Count > 2)
            {
                // TriangulatePoints briefly appends three super-triangle vertices to sPointList
                // and removes them before returning, so every returned index points into the
                // original points.
                List<TriangleIndices> retTriangle = TriangulatePoints(sPointList);
                foreach (TriangleIndices t in retTriangle)
                {
                    // Maps each index triple back to coordinates. Triangles are appended to tri,
                    // and entries already in it are kept.
                    tri.Add(new PointQuad(
                    new PointF((float)sPointList[t.FirstIndex].X, (float)sPointList[t.FirstIndex].Y),
                    new PointF((float)sPointList[t.SecondIndex].X, (float)sPointList[t.SecondIndex].Y),
                    new PointF((float)sPointList[t.ThirdIndex].X, (float)sPointList[t.ThirdIndex].Y)));
                }
            }// ==============================================
        }

        //Form the result value by testing every triple of points.
        public void TriangulateBruteForce(ref List<PointQuad> tri)
        {
            // Uses the same refined point list as TriangulateDelaunay, but tests all triples, so
            // the cost grows with the fourth power of the point count.
            List<CircumscribedTriangle> circumTriangles = new List<CircumscribedTriangle>();
            BruteForceTriangulator.CollectEmptyCircumtriangles(mNewPointList, ref circumTriangles);
            foreach (CircumscribedTriangle t in circumTriangles)
            {
                tri.Add(new PointQuad(t.First, t.Second, t.Third));
            }
        }

        /// <summary>
        /// Distance between the two points
        /// </summary>
        private double GetDistance(PointF lhs, PointF rhs)
        {
            return Math.Sqrt(Math.Pow(lhs.X - rhs.X, 2) + Math.Pow(lhs.Y - rhs.Y, 2));
        }

        /// <summary>
        /// Returns 1 when any edge of the triangle is longer than MaxEdgeLength
        /// and the triangle must be divided further, otherwise 0.
        /// </summary>
        private int IsDelaunaySafe(PointF lhs, PointF rhs, PointF new_point)
        {
            const int OK = 0;
            const int RECUR = 1;

            double distance1 = GetDistance(lhs, rhs);
            double distance2 = GetDistance(rhs, new_point);
            double distance3 = GetDistance(new_point, lhs);

            // The comparisons are strict, so an edge exactly MaxEdgeLength long still counts as
            // short enough.
            if (distance1 > MaxEdgeLength ||
                distance2 > MaxEdgeLength ||
                distance3 > MaxEdgeLength)
            {
                return RECUR;
            }
            return OK;
        }

        /// <summary>
        /// Find the circumcenter
        /// </summary>
        private PointF GetCircumscribedCenter(PointF lhs, PointF rhs, PointF new_point)
        {
            PointF w = PointF.Empty;

            // Closed-form circumcenter from the three coordinates. For example, lhs (0,0), rhs
            // (4,0), new_point (0,2) give X = -32 / -16 = 2 and Y = 16 / 16 = 1. The center is
            // (2,1), which is √5 from all three points. For collinear points both denominators are
            // zero, and float division gives infinity or NaN.
            w.X = ((rhs.Y - lhs.Y) * (new_point.Y * new_point.Y - lhs.Y * lhs.Y + new_point.X * new_point.X - lhs.X * lhs.X) -
                (new_point.Y - lhs.Y) * (rhs.Y * rhs.Y - lhs.Y * lhs.Y + rhs.X * rhs.X - lhs.X * lhs.X)) /
                (2f * (new_point.X - lhs.X) * (rhs.Y - lhs.Y) - 2f * ((rhs.X - lhs.X) * (new_point.Y - lhs.Y)));

            w.Y = ((rhs.X - lhs.X) * (new_point.X * new_point.X - lhs.X * lhs.X + new_point.Y * new_point.Y - lhs.Y * lhs.Y) -
                (new_point.X - lhs.X) * (rhs.X * rhs.X - lhs.X * lhs.X + rhs.Y * rhs.Y - lhs.Y * lhs.Y)) /
                (2f * (new_point.Y - lhs.Y) * (rhs.X - lhs.X) - 2f * ((rhs.Y - lhs.Y) * (new_point.X - lhs.X)));
            
            return w;
        }

        /// <summary>
        /// Decide if the Delaunay triangulation convention is kept.
        /// </summary>
        private void ToKeepDelaunayRule(PointF lhs, PointF rhs, PointF new_point, PointF new_point_join)
        {
            // Takes the quadrilateral lhs, rhs, new_point, new_point_join and chooses one of its
            // two diagonals. The circumcircle comes from the first three corners, and its radius
            // is the distance from the center to lhs.
            PointF span = GetCircumscribedCenter(lhs, rhs, new_point);
            double distance1 = GetDistance(span, lhs);
            double distance2 = GetDistance(span, new_point_join);
            // When the fourth corner lies outside that circle, the pair of triangles sharing edge
            // lhs–new_point is kept. When it lies on or inside the circle, the pair sharing
            // rhs–new_point_join is used instead. Both results go back through RecTriangle, so
            // they can be split again.
            if( distance1 < distance2)
            {
                RecTriangle(lhs, rhs, new_point);
                RecTriangle(lhs, new_point_join, new_point);
            }
            else
            {
                RecTriangle(rhs, new_point_join, lhs);
                RecTriangle(rhs, new_point_join, new_point);
            }
        }

        /// <summary>
        /// Divide and add a new triangle.
        /// </summary>
        private void RecTriangle(PointF lhs, PointF rhs, PointF new_point)
        {
            double distance1, distance2, distance3;
            int match_new1 = 0, match_new2 = 0, match_new3 = 0;
            // Base case: a triangle with all edges within the limit is recorded unchanged, and the
            // recursion stops there.
            if(IsDelaunaySafe(lhs, rhs, new_point) == 0)
            {
                this.mTriangle2Array.Add(new PointQuad(lhs, rhs, new_point));
                return;
            }

            // Computes the three edge midpoints: index 0 lies on lhs–rhs, index 1 on
            // rhs–new_point, and index 2 on lhs–new_point.
            PointF[] new_trip = new PointF[] { PointF.Empty, PointF.Empty, PointF.Empty};
            new_trip[0].X = (lhs.X + rhs.X) / 2;
            new_trip[0].Y = (lhs.Y + rhs.Y) / 2;

            new_trip[1].X = (rhs.X + new_point.X) / 2;
            new_trip[1].Y = (rhs.Y + new_point.Y) / 2;

            new_trip[2].X = (lhs.X + new_point.X) / 2;
            new_trip[2].Y = (lhs.Y + new_point.Y) / 2;
            
            // Exact float comparison against every known point, so a midpoint shared by
            // neighbouring triangles is added to mNewPointList only once.
            for (int n = 0; n < this.mNewPointList.Count; n++)
            {
                if (new_trip[0].X == this.mNewPointList[n].X && new_trip[0].Y == this.mNewPointList[n].Y)
                {
                    match_new1 = 1;
                }

                if (new_trip[1].X == this.mNewPointList[n].X && new_trip[1].Y == this.mNewPointList[n].Y)
                {
                    match_new2 = 1;
                }

                if (new_trip[2].X == this.mNewPointList[n].X && new_trip[2].Y == this.mNewPointList[n].Y)
                {
                    match_new3 = 1;
                }
            }

            if (match_new1 == 0)
            {
                this.mNewPointList.Add(new_trip[0]);
            }

            if (match_new2 == 0)
            {
                this.mNewPointList.Add(new_trip[1]);
            }

            if (match_new3 == 0)
            {
                this.mNewPointList.Add(new_trip[2]);
            }

            distance1 = this.GetDistance(lhs, rhs);
            distance2 = this.GetDistance(rhs, new_point);
            distance3 = this.GetDistance(new_point, lhs);

            // The longest edge decides the split. For example, (0,0), (60,0), (0,40) have edges
            // 60, about 72.1 and 40, so the second branch runs. It recurses on the corner
            // triangles at rhs (60,0) and at new_point (0,40). The remaining quadrilateral
            // (0,0),(30,0),(30,20),(0,20) goes to ToKeepDelaunayRule. When two edges are equal in
            // length, the first matching branch wins.
            if (distance1 >= distance2 && distance1 >= distance3)
            {
                this.RecTriangle(lhs, new_trip[0], new_trip[2]);
                this.RecTriangle(rhs, new_trip[0], new_trip[1]);

                // The two corner triangles at the ends of the longest edge are already handled;
                // the remaining four-sided piece is split along one diagonal by
                // ToKeepDelaunayRule.
                this.ToKeepDelaunayRule(new_point, new_trip[1], new_trip[0], new_trip[2]);
            }
            else if (distance2 >= distance1 && distance2 >= distance3)
            {
                this.RecTriangle(rhs, new_trip[1], new_trip[0]);
                this.RecTriangle(new_point, new_trip[1], new_trip[2]);

                this.ToKeepDelaunayRule(lhs, new_trip[0], new_trip[1], new_trip[2]);
            }
            else if (distance3 >= distance1 && distance3 >= distance2)
            {
                this.RecTriangle(lhs, new_trip[0], new_trip[2]);
                this.RecTriangle(new_point, new_trip[1], new_trip[2]);

                this.ToKeepDelaunayRule(rhs, new_trip[0], new_trip[2], new_trip[1]);
            }
        }

        /// <summary>
        /// Incremental Delaunay triangulation of the points; returns the triangles as point indices.
        /// </summary>
        public static List<TriangleIndices> TriangulatePoints(List<Vertex> sXyzList)
        {
            // Runs an insertion-based Delaunay triangulation inside a super-triangle. It needs at
            // least three vertices and throws ArgumentException otherwise. The caller's list is
            // temporarily extended with three vertices, so it is changed while the method runs.
            int numData = sXyzList.Count;
            if (numData < 3)
            {
                throw new ArgumentException("异常错误:三角剖分时输入数据组数必须大于等于3");
            }
            // Caps the working triangle count at four per input point; reaching the cap while
            // adding triangles throws ApplicationException.
            int nMaxSurface = numData * 4;
            //The number of triangles is limited to numData * 4.=========
            double dmaxX;
            double dminX;
            double dmaxY;
            double dminY;
            // The first vertex seeds both the minimum and the maximum. That is why the else-if
            // chains are enough: a value below the minimum cannot also be above the maximum.
            dmaxX = dminX = sXyzList[0].X;
            dmaxY = dminY = sXyzList[0].Y;
            for (int i = 1; i < numData; ++i)
            {

                if (sXyzList[i].X < dminX)

                    dminX = sXyzList[i].X;
                else if (sXyzList[i].X > dmaxX)

                    dmaxX = sXyzList[i].X;
                if (sXyzList[i].Y < dminY)

                    dminY = sXyzList[i].Y;
                else if (sXyzList[i].Y > dmaxY)

                    dmaxY = sXyzList[i].Y;

            }
            double dx = dmaxX - dminX;
            double dy = dmaxY - dminY;
            double dmax = (dx > dy) ? dx : dy;
            double centerX = (dmaxX + dminX) * 0.5;
            double centery = (dmaxY + dminY) * 0.5;
            // The super-triangle encloses the bounding box. For points spanning x 0..10 and y
            // 0..4, dmax is 10 and the center is (5,2), which gives (-15,-8), (5,22) and (25,-8).
            // Its vertices take indices numData, numData + 1 and numData + 2.
            sXyzList.Add(new Vertex(centerX - 2 * dmax, centery - dmax));
            sXyzList.Add(new Vertex(centerX, centery + 2 * dmax));
            sXyzList.Add(new Vertex(centerX + 2 * dmax, centery - dmax));
            //Above is created to initialize the super-triangular.============

            List<TriangleIndices> triangle = new List<TriangleIndices>();
            triangle.Add(new TriangleIndices(numData, numData + 1, numData + 2));
            //Insert points, find all triangles whose circumcircle contains the point,
            //break them up into their edges, and then connect
            //the point to each remaining edge, forming a set of new triangles.===============
            for (int i = 0; i < numData; ++i)
            {
                List<Edge> edges = new List<Edge>();
                // Each triangle whose circumcircle holds the new point is removed and its three
                // edges are kept. The --j revisits the slot that RemoveAt has just refilled.
                for (int j = 0; j < triangle.Count; ++j)
                {
                    if (sGetIsCircleNeight(sXyzList[i], sXyzList[triangle[j].FirstIndex], sXyzList[triangle[j].SecondIndex], sXyzList[triangle[j].ThirdIndex]))
                    {
                        edges.Add(new Edge(triangle[j].FirstIndex, triangle[j].SecondIndex));
                        edges.Add(new Edge(triangle[j].SecondIndex, triangle[j].ThirdIndex));
                        edges.Add(new Edge(triangle[j].ThirdIndex, triangle[j].FirstIndex));
                        triangle.RemoveAt(j);
                        --j;
                    }
                }
                if (i >= numData)
                {
                    continue;
                }
                //Delete duplicate edges: an edge shared by two removed triangles
                //is dropped together with its twin.======
                for (int j = edges.Count - 2; j >= 0; --j)
                {
                    for (int k = edges.Count - 1; k >= j + 1; --k)
                    {
                        if (edges[j].MatchesUnordered(edges[k]))
                        {
                            // An edge found twice was shared by two removed triangles and lies
                            // inside the hole, so both copies go. Edges seen once form the hole's
                            // boundary. Removing the higher index k first keeps index j pointing
                            // at the same edge.
                            edges.RemoveAt(k);
                            edges.RemoveAt(j);
                            --k;
                        }
                    }
                }
                // Connect each remaining edge to the new point,
                // forming new triangles.===========
                for (int j = 0; j < edges.Count; ++j)
                {
                    if (triangle.Count >= nMaxSurface)
                    {
                        throw new ApplicationException("bluid exception");
                    }
                    // Each boundary edge joined to point i forms a new triangle that fills the
                    // hole.
                    triangle.Add(new TriangleIndices(edges[j].Start, edges[j].End, i));
                }
                edges.Clear();
                edges = null;
            }
            //Delete the triangles connected to the vertices of the super-triangle.
            for (int i = triangle.Count - 1; i >= 0; --i)
            {
                // Any triangle that uses an index of numData or above touches the super-triangle
                // and is dropped. Only triangles between real points remain.
                if (triangle[i].FirstIndex >= numData || triangle[i].SecondIndex >= numData || triangle[i].ThirdIndex >= numData)
                {
                    triangle.RemoveAt(i);
                }
            }
            // Removes the three super-triangle vertices appended earlier, restoring the caller's
            // list to its original length. If an exception is thrown earlier, they stay in the
            // list.
            sXyzList.RemoveAt(sXyzList.Count - 1);
            sXyzList.RemoveAt(sXyzList.Count - 1);
            sXyzList.RemoveAt(sXyzList.Count - 1);
            triangle.TrimExcess();
            return triangle;
        }

        /// <summary>
        /// Checks whether point a lies inside the circumcircle of b, c and d.
        /// </summary>
        private static bool sGetIsCircleNeight(Vertex a, Vertex b, Vertex c, Vertex d)
        {
            // Three points at the same Y have no finite circumcircle, so no point is reported
            // inside.
            if (Math.Abs(b.Y - c.Y) < double.Epsilon && Math.Abs(c.Y - d.Y) < double.Epsilon)
            {
                return false;
            }
            double KAB, KBD, XAB, XBD, YAB, YBD, xo, yo;
            // A horizontal chord has a vertical perpendicular bisector, so the center's X is taken
            // as that chord's midpoint. Y then comes from the other chord's bisector. For b (0,0),
            // c (4,0), d (4,2), this gives center (2,1) and r² = 5, so a = (1,1), with squared
            // distance 1, is inside.
            if (Math.Abs(c.Y - b.Y) < double.Epsilon)
            {
                KBD = -(d.X - c.X) / (d.Y - c.Y);
                XBD = (c.X + d.X) * 0.5;
                YBD = (c.Y + d.Y) * 0.5;
                xo = (c.X + b.X) * 0.5;
                yo = KBD * (xo - XBD) + YBD;
            }
            else if (Math.Abs(d.Y - c.Y) < double.Epsilon)
            {
                KAB = -(c.X - b.X) / (c.Y - b.Y);
                XAB = (b.X + c.X) * 0.5;
                YAB = (b.Y + c.Y) * 0.5;
                xo = (d.X + c.X) * 0.5;
                yo = KAB * (xo - XAB) + YAB;
            }
            else
            {
                KAB = -(c.X - b.X) / (c.Y - b.Y);
                KBD = -(d.X - c.X) / (d.Y - c.Y);
                XAB = (b.X + c.X) * 0.5;
                XBD = (c.X + d.X) * 0.5;
                YAB = (b.Y + c.Y) * 0.5;
                YBD = (c.Y + d.Y) * 0.5;
                // General case: intersection of the perpendicular bisectors of b–c and c–d, using
                // the slopes KAB and KBD through the chord midpoints.
                xo = (KAB * XAB - KBD * XBD + YBD - YAB) / (KAB - KBD);
                yo = KAB * (xo - XAB) + YAB;
            }
            double dx = c.X - xo;
            double dy = c.Y - yo;
            double r2 = dx * dx + dy * dy;
            dx = a.X - xo;
            dy = a.Y - yo;
            double Le = dx * dx + dy * dy;
            // Squared distances are compared, and a point exactly on the circle counts as inside.
            return Le <= r2;
        }

        /// <summary>
        /// used to index verts base array
        /// </summary>
        private class Edge : IEquatable<Edge>
        {
            //存放索引
            public int Start;
            public int End;

            public Edge(int p0, int p1)
            {
                Start = p0;
                End = p1;
            }

            public Edge()
                : this(0, 0)
            {
            }

            /// <summary>
            /// True for the same index pair in either direction, so the edges (2,5) and (5,2)
            /// match.
            /// </summary>
            public bool MatchesUnordered(Edge a)
            {
                return (Start == a.End && End == a.Start) || (Start == a.Start && End == a.End);
            }

            bool IEquatable<Edge>.Equals(Edge other)
            {
                throw new Exception("Not Create function");
            }
        }


        /// <summary>
        /// A mutable 2D point in double precision, used by index in TriangulatePoints.
        /// </summary>
        internal class Vertex
        {
            protected double xValue, yValue;
            public Vertex(double x, double y)
            {
                this.xValue = x;
                this.yValue = y;
            }
            public double X
            {
                get
                {
                    return this.xValue;
                }
                set
                {
                    this.xValue = value;
                }
            }

            public double Y
            {
                get
                {
                    return this.yValue;
                }
                set
                {
                    this.yValue = value;
                }
            }

            /// <summary>
            /// Exact equality of both coordinates, with no tolerance.
            /// </summary>
            public bool IsSamePoint(Vertex a)
            {
                return (this.X == a.X && this.Y == a.Y);
            }
        }

        /// <summary>
        /// A Vertex that also carries a value of type TTag, read and written through GetTag and
        /// SetTag.
        /// </summary>
        private class TaggedPoint<TTag> : Vertex
        {
            private TTag mTag;
            public TaggedPoint(double x, double y, TTag tag)
                : base(x, y)
            {
                this.mTag = tag;
            }

            public TTag GetTag()
            {
                return this.mTag;
            }

            public void SetTag(TTag tag)
            {
                this.mTag = tag;
            }

        }

        /// <summary>
        /// Three indices into a vertex list, as produced by TriangulatePoints.
        /// </summary>
        public struct TriangleIndices
        {
            public int FirstIndex;
            public int SecondIndex;
            public int ThirdIndex;
            public TriangleIndices(int a, int b, int c)
            {
                FirstIndex = a;
                SecondIndex = b;
                ThirdIndex = c;
            }
        }

        /// <summary>
        /// Store (x, y), obtained by circumcircle three points of the triangle
        /// </summary>
        internal class CircumscribedTriangle
        {
            public PointF First;
            public PointF Second;
            public PointF Third;

            private PointF O;       // 外心坐标 
            private double r2;      // 外接圆半径平方 
            private double r;

            /// <summary>
            /// Swaps reorder the three points by comparing X values before they are stored. The
            /// circumcircle is then computed from First, Second and Third in that stored order.
            /// </summary>
            public CircumscribedTriangle(PointF a, PointF b, PointF c)
            {
                if (a.X > b.X)
                {
                    SwapPoints(ref a, ref b);
                }
                if (c.X < a.X && c.X != 0f)
                {
                    SwapPoints(ref a, ref c);
                    if (c.X < b.X)
                    {
                        SwapPoints(ref c, ref b);
                    }
                }
                if (c.X < b.X)
                {
                    SwapPoints(ref c, ref b);
                }
                First = a;
                Second = b;
                Third = c;
                ComputeCircumcircle();
            }

            public PointF GetFirst()
            {
                return First;
            }

            public PointF GetSecond()
            {
                return Second;
            }

            public PointF GetThird()
            {
                return Third;
            }

            /// <summary>
            /// Compares corner by corner with exact PointF equality, so the result depends on the
            /// order chosen in the constructor.
            /// </summary>
            public bool HasSameVertices(CircumscribedTriangle other)
            {
                return other.GetFirst() == First && other.GetSecond() == Second && other.GetThird() == Third;
            }

            /// <summary>
            /// Determine the (x, y) point is in the Delaunay circumcircle triangle
            /// </summary>
            public bool ContainsPoint(PointF p)
            {
                // A point on the circle counts as outside, so four points on one circle do not
                // block each other's triangles.
                double dx = p.X - O.X;
                double dy = p.Y - O.Y;
                // The comparison uses r, the unscaled radius; r2 is not used here.
                double dis = Math.Sqrt(dx * dx + dy * dy);
                return dis < r;
            }

            /// <summary>
            /// Computes the circumcenter and radius of the three points
            /// </summary>
            public void ComputeCircumcircle()
            {
                // Finds the center by intersecting perpendicular bisectors of First–Second (d1)
                // and Second–Third (d2), as sGetIsCircleNeight does, and stores it in O as float.
                double x1 = First.X;
                double y1 = First.Y;

                double x2 = Second.X;
                double y2 = Second.Y;

                double x3 = Third.X;
                double y3 = Third.Y;

                // Differences within the float epsilon are treated as zero.
                double d1 = y2 - y1;
                double d2 = y3 - y2;
                bool d2_is_zero = -1.1920928955078125e-07 < d2 && d2 < 1.1920928955078125e-07;

                if (-1.1920928955078125e-07 < d1 && d1 < 1.1920928955078125e-07)
                {
                    if (d2_is_zero == true)
                    {
                        // All three points share one Y. The center becomes the middle of the
                        // widest X span, and the radius is half that span. For x values 0, 2 and 5
                        // at y 1, x2 becomes 5, giving O = (2.5, 1) and r = 2.5.
                        if (x2 > x1)
                        {
                            if (x3 > x2)
                            {
                                x2 = x3;
                            }

                        }
                        else
                        {
                            if (x3 < x1)
                            {
                                x1 = x3;
                            }
                        }

                        O.X = (float)((x1 + x2) * 0.5);
                        O.Y = (float)y1;
                    }
                    else
                    {
                        // Only the first chord is horizontal, so its vertical bisector fixes O.X,
                        // and the second chord's bisector gives O.Y.
                        double kBC = -(x3 - x2) / d2;
                        double xa = (x2 + x3) * 0.5;
                        double ya = (y2 + y3) * 0.5;
                        
                        O.X = (float)((x1 + x2) * 0.5);
                        O.Y = (float)(kBC * (O.X - xa) + ya);
                    }
                }
                else
                {
                    if (d2_is_zero == true)
                    {
                        double kAB = -(x2 - x1) / d1;
                        double xa = (x1 + x2) * 0.5;
                        double ya = (y1 + y2) * 0.5;
                        O.X = (float)((x2 + x3) * 0.5);
                        O.Y = (float)(kAB * (O.X - xa) + ya);
                    }
                    else
                    {
                        double kAB = -(x2 - x1) / d1;
                        double kBC = -(x3 - x2) / d2;
                        double xa = (x1 + x2) * 0.5;
                        double xb = (x2 + x3) * 0.5;
                        double ya = (y1 + y2) * 0.5;
                        double yb = (y2 + y3) * 0.5;
                        // General case: intersection of the two bisectors, each given by a slope
                        // through its chord midpoint.
                        O.X = (float)((kAB * xa - kBC * xb + yb - ya) / (kAB - kBC));
                        O.Y = (float)(kAB * (O.X - xa) + ya);
                    }
                }

                // The radius is measured from the first vertex to O. Since O was rounded to float,
                // it can differ slightly from the distances to the other two vertices.
                double dx = x1 - O.X;
                double dy = y1 - O.Y;
                r2 = dx * dx + dy * dy;
                r = Math.Sqrt(r2);

                r2 *= 1.00000095367431640625;
            }

            private void SwapPoints(ref PointF a, ref PointF b)
            {
                PointF temp = a;
                a = b;
                b = temp;
            }
        }

        internal class BruteForceTriangulator
        {
            /// <summary>
            /// An absolute tolerance, applied both to X differences and to the difference of slopes
            /// in IsNotCollinear.
            /// </summary>
            private static double sEpsilon = 1e-08;

            /// <summary>
            /// Adds every triangle of the points whose circumcircle holds no other point.
            /// </summary>
            public static void CollectEmptyCircumtriangles(List<PointF> points, ref List<CircumscribedTriangle> result)
            {
                // With fewer than three points, nothing is added. Otherwise each unordered triple
                // is visited once, since i < j < k.
                int count = points.Count;
                if (count < 3)
                {
                    return;
                }
                for (int i = 0; i < count - 2; i++)
                {
                    for (int j = i + 1; j < count - 1; j++)
                    {
                        for (int k = j + 1; k < count; k++)
                        {
                            PointF p1 = points[i];
                            PointF p2 = points[j];
                            PointF p3 = points[k];
                            // Starts as the non-collinearity test, so collinear triples are never
                            // added, whatever the later loop finds.
                            bool isEmpty = IsNotCollinear(p1, p2, p3);
                            CircumscribedTriangle triangle = new CircumscribedTriangle(p1, p2, p3);
                            for (int m = 0; m < count; m++)
                            {
                                PointF other = points[m];
                                // The triple's own corners are skipped by exact PointF equality,
                                // so any point equal to a corner is also skipped. One point
                                // strictly inside the circle is enough to reject the triple.
                                if (other != p1 && other != p2 && other != p3 && IsNotCollinear(p1, p2, p3) && triangle.ContainsPoint(other))
                                {
                                    isEmpty = false;
                                    break;
                                }
                            }
                            if (isEmpty)
                            {
                                result.Add(triangle);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Compares the slopes of a–b and b–c. For example, (0,0), (1,1), (2,2) both have slope
            /// 1, so the result is false. Two near-vertical segments are also treated as collinear.
            /// When exactly one segment is near-vertical, the result is true.
            /// </summary>
            private static bool IsNotCollinear(PointF a, PointF b, PointF c)
            {
                double dx1 = b.X - a.X;
                double dx2 = c.X - b.X;
                double dy1 = b.Y - a.Y;
                double dy2 = c.Y - b.Y;
                if (Math.Abs(dx1) < sEpsilon && Math.Abs(dx2) < sEpsilon)
                {
                    return false;
                }
                if (Math.Abs(dx1) > sEpsilon && Math.Abs(dx2) > sEpsilon && Math.Abs(dy1 / dx1 - dy2 / dx2) < sEpsilon)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// One output triangle, stored as three corners.
        /// </summary>
        internal class PointQuad
        {
            private float mRatio = 1;
            public PointF FirstCorner;
            public PointF SecondCorner;
            public PointF ThirdCorner;
            public PointQuad(PointF p1, PointF p2, PointF p3)
            {
                mRatio = 1;
                // mRatio is 1 at this point, so each corner keeps the coordinates it was given.
                FirstCorner = new PointF(p1.X * mRatio, p1.Y * mRatio);
                SecondCorner = new PointF(p2.X * mRatio, p2.Y * mRatio);
                ThirdCorner = new PointF(p3.X * mRatio, p3.Y * mRatio);
            }
        }

    }
}
