using System.Collections.Generic;
using Clipper2Lib;
using SyvoMex;

namespace PolygonOffsetting
{
    /// <summary>
    /// Grows (positive delta) or shrinks (negative delta) integer polygons, done by the Clipper2
    /// library (NuGet package Clipper2). Paths are lists of SyvoMex.IntPoint.
    /// </summary>
    internal class PolygonOffsetter
    {
        private readonly ClipperOffset offset;

        public PolygonOffsetter(double miterLimit = 2.0, double arcTolerance = 0.25)
        {
            offset = new ClipperOffset(miterLimit, arcTolerance);
        }

        /// <summary>Adds the paths to offset with the given corner joins and path ends.</summary>
        public void AddPaths(List<List<IntPoint>> paths, SyvoMex.JoinType joinType, SyvoMex.EndType endType)
        {
            offset.AddPaths(PolygonClipping.PolygonClipper.ToPaths64(paths), ToJoinType(joinType), ToEndType(endType));
        }

        /// <summary>Offsets the added paths by delta and puts the result into solution.</summary>
        public void Execute(ref List<List<IntPoint>> solution, double delta)
        {
            Paths64 result = new Paths64();
            offset.Execute(delta, result);
            solution = PolygonClipping.PolygonClipper.FromPaths64(result);
        }

        private static Clipper2Lib.JoinType ToJoinType(SyvoMex.JoinType joinType)
        {
            switch (joinType)
            {
                case SyvoMex.JoinType.jtRound:
                default:
                    return Clipper2Lib.JoinType.Round;
            }
        }

        private static Clipper2Lib.EndType ToEndType(SyvoMex.EndType endType)
        {
            switch (endType)
            {
                case SyvoMex.EndType.etClosedPolygon:
                default:
                    return Clipper2Lib.EndType.Polygon;
            }
        }
    }
}
