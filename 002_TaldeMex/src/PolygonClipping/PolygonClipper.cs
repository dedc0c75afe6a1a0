using System.Collections.Generic;
using Clipper2Lib;
using SyvoMex;

namespace PolygonClipping
{
    /// <summary>
    /// Boolean operations on integer polygons (subject and clip paths), done by the Clipper2
    /// library (NuGet package Clipper2). Paths are lists of SyvoMex.IntPoint.
    /// </summary>
    internal class PolygonClipper
    {
        private readonly Clipper64 clipper;

        /// <summary>
        /// initOptions: bit 1 reverses the solution's orientation, bit 4 keeps collinear points
        /// (0 for neither).
        /// </summary>
        public PolygonClipper(int initOptions = 0)
        {
            clipper = new Clipper64();
            clipper.ReverseSolution = (initOptions & 1) != 0;
            clipper.PreserveCollinear = (initOptions & 4) != 0;
        }

        /// <summary>Adds paths as subject or clip paths; closed tells closed polygons from open lines.</summary>
        public bool AddPaths(List<List<IntPoint>> paths, PolyType polyType, bool closed)
        {
            Paths64 converted = ToPaths64(paths);
            if (converted.Count == 0)
            {
                return false;
            }
            if (polyType == PolyType.ptSubject)
            {
                if (closed)
                {
                    clipper.AddSubject(converted);
                }
                else
                {
                    clipper.AddOpenSubject(converted);
                }
            }
            else
            {
                // Clip paths are always closed.
                if (!closed)
                {
                    return false;
                }
                clipper.AddClip(converted);
            }
            return true;
        }

        /// <summary>
        /// Runs the operation and puts the resulting closed paths into solution (cleared first).
        /// Returns false when the operation fails.
        /// </summary>
        public bool Execute(SyvoMex.ClipType clipType, List<List<IntPoint>> solution, PolyFillType subjFillType, PolyFillType clipFillType)
        {
            solution.Clear();
            Paths64 result = new Paths64();
            bool succeeded = clipper.Execute(ToClipType(clipType), ToFillRule(subjFillType), result);
            if (succeeded)
            {
                solution.AddRange(FromPaths64(result));
            }
            return succeeded;
        }

        internal static Paths64 ToPaths64(List<List<IntPoint>> paths)
        {
            Paths64 result = new Paths64(paths.Count);
            foreach (List<IntPoint> path in paths)
            {
                Path64 converted = new Path64(path.Count);
                foreach (IntPoint point in path)
                {
                    converted.Add(new Point64(point.X, point.Y));
                }
                result.Add(converted);
            }
            return result;
        }

        internal static List<List<IntPoint>> FromPaths64(Paths64 paths)
        {
            List<List<IntPoint>> result = new List<List<IntPoint>>(paths.Count);
            foreach (Path64 path in paths)
            {
                List<IntPoint> converted = new List<IntPoint>(path.Count);
                foreach (Point64 point in path)
                {
                    converted.Add(new IntPoint(point.X, point.Y));
                }
                result.Add(converted);
            }
            return result;
        }

        private static Clipper2Lib.ClipType ToClipType(SyvoMex.ClipType clipType)
        {
            switch (clipType)
            {
                case SyvoMex.ClipType.ctXor:
                default:
                    return Clipper2Lib.ClipType.Xor;
            }
        }

        private static FillRule ToFillRule(PolyFillType fillType)
        {
            switch (fillType)
            {
                case PolyFillType.pftNonZero:
                default:
                    return FillRule.NonZero;
            }
        }
    }
}
