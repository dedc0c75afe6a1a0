using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BitmapTracing
{
    /// <summary>
    /// Turns a picture into outlines: first into a matrix of set and clear pixels (TraceAlpha,
    /// TraceThreshold), then into closed paths of straight and Bézier segments that follow the
    /// borders of the set pixels (CollectRegions). Matrices are indexed [x, y].
    /// </summary>
    internal partial class BitmapTracer
    {
        public enum PathNodeKind
        {
            LINE,
            BEZIER
        }

        public struct TracePoint
        {
            public double X;

            public double Y;

            public TracePoint(double x, double y)
            {
                X = x;
                Y = y;
            }
        }

        /// <summary>
        /// One piece of an outline. A line uses StartPoint and EndPoint; a Bézier also uses the two
        /// control points. Each segment starts where the one before it ended.
        /// </summary>
        public struct PathSegment
        {
            public PathNodeKind Kind;

            public TracePoint StartPoint;

            public TracePoint ControlPoint1;

            public TracePoint ControlPoint2;

            public TracePoint EndPoint;
        }

        /// <summary>
        /// Outlines enclosing no more than this many pixels are dropped as specks.
        /// </summary>
        private const double SpeckArea = 2.0;

        /// <summary>
        /// How far, in pixels, a simplified outline may stray from the pixel border.
        /// </summary>
        private const double Tolerance = 1.0;

        /// <summary>
        /// A turn sharper than this many degrees stays a corner; gentler turns are rounded.
        /// </summary>
        private const double CornerAngle = 75.0;

        /// <summary>
        /// Sets the pixels whose alpha lies between minAlpha and maxAlpha. With addMargin the
        /// matrix gets a one-pixel clear frame, so every pixel moves by one; invert swaps set and
        /// clear.
        /// </summary>
        public static bool[,] TraceAlpha(Bitmap bitmap, int maxAlpha, int minAlpha, bool addMargin, bool invert)
        {
            return BuildMatrix(bitmap, addMargin, invert, delegate (int argb)
            {
                int alpha = (argb >> 24) & 0xFF;
                return alpha >= minAlpha && alpha <= maxAlpha;
            });
        }

        /// <summary>
        /// Sets the pixels darker than threshold (0..255). A pixel's brightness is taken as it
        /// shows over white, so transparent pixels count as white. addMargin and invert work as in
        /// TraceAlpha.
        /// </summary>
        public static bool[,] TraceThreshold(Bitmap bitmap, int threshold, bool addMargin, bool invert)
        {
            return BuildMatrix(bitmap, addMargin, invert, delegate (int argb)
            {
                double alpha = ((argb >> 24) & 0xFF) / 255.0;
                double luminance = 0.2126 * ((argb >> 16) & 0xFF) + 0.7152 * ((argb >> 8) & 0xFF) + 0.0722 * (argb & 0xFF);
                luminance = luminance * alpha + 255.0 * (1.0 - alpha);
                return luminance < threshold;
            });
        }

        private static bool[,] BuildMatrix(Bitmap bitmap, bool addMargin, bool invert, Predicate<int> isSet)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            int margin = addMargin ? 1 : 0;
            bool[,] matrix = new bool[width + 2 * margin, height + 2 * margin];
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                int[] row = new int[width];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, width);
                    for (int x = 0; x < width; x++)
                    {
                        matrix[x + margin, y + margin] = isSet(row[x]) != invert;
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return matrix;
        }

        /// <summary>
        /// Traces the borders of the set pixels and appends one entry to regions per figure: an
        /// ArrayList whose first item is the figure's outline and whose further items are the
        /// holes in it, each a PathSegment[]. Pixels touching only at a corner belong to one
        /// figure.
        /// </summary>
        public static void CollectRegions(bool[,] matrix, ArrayList regions)
        {
            List<List<Point>> loops = TraceLoops(matrix);
            List<List<Point>> outlines = new List<List<Point>>();
            List<double> outlineAreas = new List<double>();
            List<ArrayList> outlineRegions = new List<ArrayList>();
            List<List<Point>> holes = new List<List<Point>>();
            foreach (List<Point> loop in loops)
            {
                double area = SignedArea(loop);
                if (Math.Abs(area) <= SpeckArea)
                {
                    continue;
                }
                if (area > 0)
                {
                    PathSegment[] segments = BuildSegments(loop);
                    if (segments.Length == 0)
                    {
                        continue;
                    }
                    ArrayList region = new ArrayList();
                    region.Add(segments);
                    outlines.Add(loop);
                    outlineAreas.Add(area);
                    outlineRegions.Add(region);
                }
                else
                {
                    holes.Add(loop);
                }
            }
            foreach (List<Point> hole in holes)
            {
                // A set pixel beside the hole's first border edge lies in the figure around it.
                Point a = hole[0];
                Point b = hole[1];
                double testX = (a.X + b.X) / 2.0 - Math.Sign(b.Y - a.Y) / 2.0;
                double testY = (a.Y + b.Y) / 2.0 + Math.Sign(b.X - a.X) / 2.0;
                int owner = -1;
                for (int i = 0; i < outlines.Count; i++)
                {
                    if ((owner == -1 || outlineAreas[i] < outlineAreas[owner]) && Contains(outlines[i], testX, testY))
                    {
                        owner = i;
                    }
                }
                if (owner != -1)
                {
                    PathSegment[] segments = BuildSegments(hole);
                    if (segments.Length > 0)
                    {
                        outlineRegions[owner].Add(segments);
                    }
                }
            }
            foreach (ArrayList region in outlineRegions)
            {
                regions.Add(region);
            }
        }

        // Directions of border edges between pixel corners: +x, +y, -x, -y (y points down).
        private static readonly int[] StepX = { 1, 0, -1, 0 };
        private static readonly int[] StepY = { 0, 1, 0, -1 };

        /// <summary>
        /// Follows the pixel borders into closed loops of corner points. Each edge runs with a set
        /// pixel on its right, so outlines run clockwise on screen (positive SignedArea) and holes
        /// anticlockwise. Straight runs are merged into one edge.
        /// </summary>
        private static List<List<Point>> TraceLoops(bool[,] matrix)
        {
            int width = matrix.GetLength(0);
            int height = matrix.GetLength(1);
            int stride = width + 1;
            byte[] outgoing = new byte[stride * (height + 1)];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (!matrix[x, y])
                    {
                        continue;
                    }
                    if (y == 0 || !matrix[x, y - 1])
                    {
                        outgoing[y * stride + x] |= 1;
                    }
                    if (x == width - 1 || !matrix[x + 1, y])
                    {
                        outgoing[y * stride + x + 1] |= 2;
                    }
                    if (y == height - 1 || !matrix[x, y + 1])
                    {
                        outgoing[(y + 1) * stride + x + 1] |= 4;
                    }
                    if (x == 0 || !matrix[x - 1, y])
                    {
                        outgoing[(y + 1) * stride + x] |= 8;
                    }
                }
            }
            List<List<Point>> loops = new List<List<Point>>();
            for (int start = 0; start < outgoing.Length; start++)
            {
                while (outgoing[start] != 0)
                {
                    int firstDirection = 0;
                    while ((outgoing[start] & (1 << firstDirection)) == 0)
                    {
                        firstDirection++;
                    }
                    List<Point> loop = new List<Point>();
                    int x = start % stride;
                    int y = start / stride;
                    int direction = firstDirection;
                    int previous = -1;
                    while (true)
                    {
                        int vertex = y * stride + x;
                        if (previous != -1)
                        {
                            if (vertex == start)
                            {
                                break;
                            }
                            direction = ChooseDirection(outgoing[vertex], previous);
                            if (direction == -1)
                            {
                                break;
                            }
                        }
                        if (direction != previous)
                        {
                            loop.Add(new Point(x, y));
                        }
                        outgoing[vertex] &= (byte)~(1 << direction);
                        x += StepX[direction];
                        y += StepY[direction];
                        previous = direction;
                    }
                    // The first point is no corner when the last edge runs straight into it.
                    if (previous == firstDirection && loop.Count > 1)
                    {
                        loop.RemoveAt(0);
                    }
                    if (loop.Count >= 3)
                    {
                        loops.Add(loop);
                    }
                }
            }
            return loops;
        }

        /// <summary>
        /// The edge to follow out of a corner, given the direction the walk came in by. Where two
        /// edges leave the same corner (pixels touching only at that corner), turning left keeps
        /// the diagonal pixels in one outline.
        /// </summary>
        private static int ChooseDirection(byte available, int incoming)
        {
            int right = (incoming + 1) % 4;
            int left = (incoming + 3) % 4;
            if ((available & (1 << left)) != 0)
            {
                return left;
            }
            if ((available & (1 << incoming)) != 0)
            {
                return incoming;
            }
            if ((available & (1 << right)) != 0)
            {
                return right;
            }
            return -1;
        }

        private static double SignedArea(List<Point> loop)
        {
            double sum = 0;
            for (int i = 0; i < loop.Count; i++)
            {
                Point a = loop[i];
                Point b = loop[(i + 1) % loop.Count];
                sum += (double)a.X * b.Y - (double)b.X * a.Y;
            }
            return sum / 2.0;
        }

        private static bool Contains(List<Point> loop, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = loop.Count - 1; i < loop.Count; j = i++)
            {
                Point a = loop[i];
                Point b = loop[j];
                if ((a.Y > y) != (b.Y > y) && x < (double)(b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// Smooths a loop of corner points: the pixel steps are simplified away, then each corner
        /// becomes either two lines meeting at it (a sharp turn) or a Bézier through the middles of
        /// its two sides (a gentle turn).
        /// </summary>
        private static PathSegment[] BuildSegments(List<Point> loop)
        {
            List<TracePoint> polygon = Simplify(loop);
            int count = polygon.Count;
            if (count < 3)
            {
                return new PathSegment[0];
            }
            List<PathSegment> segments = new List<PathSegment>();
            for (int i = 0; i < count; i++)
            {
                TracePoint before = polygon[(i + count - 1) % count];
                TracePoint corner = polygon[i];
                TracePoint after = polygon[(i + 1) % count];
                TracePoint start = Middle(before, corner);
                TracePoint end = Middle(corner, after);
                double turn = Math.Abs(TurnAngle(before, corner, after));
                if (turn > CornerAngle)
                {
                    segments.Add(Line(start, corner));
                    segments.Add(Line(corner, end));
                }
                else
                {
                    PathSegment curve = new PathSegment();
                    curve.Kind = PathNodeKind.BEZIER;
                    curve.StartPoint = start;
                    curve.ControlPoint1 = new TracePoint(start.X + (corner.X - start.X) * 2.0 / 3.0, start.Y + (corner.Y - start.Y) * 2.0 / 3.0);
                    curve.ControlPoint2 = new TracePoint(end.X + (corner.X - end.X) * 2.0 / 3.0, end.Y + (corner.Y - end.Y) * 2.0 / 3.0);
                    curve.EndPoint = end;
                    segments.Add(curve);
                }
            }
            return segments.ToArray();
        }

        private static PathSegment Line(TracePoint start, TracePoint end)
        {
            PathSegment line = new PathSegment();
            line.Kind = PathNodeKind.LINE;
            line.StartPoint = start;
            line.ControlPoint1 = start;
            line.ControlPoint2 = end;
            line.EndPoint = end;
            return line;
        }

        private static TracePoint Middle(TracePoint a, TracePoint b)
        {
            return new TracePoint((a.X + b.X) / 2.0, (a.Y + b.Y) / 2.0);
        }

        /// <summary>
        /// The change of heading at corner, in degrees (-180..180).
        /// </summary>
        private static double TurnAngle(TracePoint before, TracePoint corner, TracePoint after)
        {
            double first = Math.Atan2(corner.Y - before.Y, corner.X - before.X);
            double second = Math.Atan2(after.Y - corner.Y, after.X - corner.X);
            double turn = (second - first) * 180.0 / Math.PI;
            while (turn > 180.0)
            {
                turn -= 360.0;
            }
            while (turn < -180.0)
            {
                turn += 360.0;
            }
            return turn;
        }

        /// <summary>
        /// Douglas–Peucker simplification of a closed loop, split at its point farthest from the
        /// first point.
        /// </summary>
        private static List<TracePoint> Simplify(List<Point> loop)
        {
            int count = loop.Count;
            int far = 0;
            double farDistance = -1;
            for (int i = 1; i < count; i++)
            {
                double dx = loop[i].X - loop[0].X;
                double dy = loop[i].Y - loop[0].Y;
                if (dx * dx + dy * dy > farDistance)
                {
                    farDistance = dx * dx + dy * dy;
                    far = i;
                }
            }
            bool[] keep = new bool[count];
            keep[0] = true;
            keep[far] = true;
            MarkKept(loop, 0, far, keep);
            MarkKept(loop, far, count, keep);
            List<TracePoint> result = new List<TracePoint>();
            for (int i = 0; i < count; i++)
            {
                if (keep[i])
                {
                    result.Add(new TracePoint(loop[i].X, loop[i].Y));
                }
            }
            return result;
        }

        /// <summary>
        /// Marks the points between first and last (an index equal to the count wraps to 0) that
        /// must stay for the run to keep within Tolerance.
        /// </summary>
        private static void MarkKept(List<Point> loop, int first, int last, bool[] keep)
        {
            if (last - first < 2)
            {
                return;
            }
            Point a = loop[first];
            Point b = loop[last % loop.Count];
            double length = Math.Sqrt((double)(b.X - a.X) * (b.X - a.X) + (double)(b.Y - a.Y) * (b.Y - a.Y));
            int index = -1;
            double distance = Tolerance;
            for (int i = first + 1; i < last; i++)
            {
                Point p = loop[i];
                double d = length == 0
                    ? Math.Sqrt((double)(p.X - a.X) * (p.X - a.X) + (double)(p.Y - a.Y) * (p.Y - a.Y))
                    : Math.Abs((double)(b.X - a.X) * (a.Y - p.Y) - (double)(a.X - p.X) * (b.Y - a.Y)) / length;
                if (d > distance)
                {
                    distance = d;
                    index = i;
                }
            }
            if (index != -1)
            {
                keep[index] = true;
                MarkKept(loop, first, index, keep);
                MarkKept(loop, index, last, keep);
            }
        }
    }
}
