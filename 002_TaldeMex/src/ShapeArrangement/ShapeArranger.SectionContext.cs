using System.Drawing;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// The path section being sampled; matches points already taken at its ends.
        /// </summary>
        private sealed class SectionContext
        {
            public PathSection sec;

            public bool IsFirstPoint(PointF point)
            {
                return point == sec.Points[0];
            }

            public bool IsSecondPoint(PointF point)
            {
                return point == sec.Points[1];
            }

            public bool IsFirstPointAlt(PointF point)
            {
                return point == sec.Points[0];
            }

            public bool IsLastPoint(PointF point)
            {
                return point == sec.Points[3];
            }

            public bool IsFirstPointRepeat(PointF point)
            {
                return point == sec.Points[0];
            }

            public bool IsLastPointRepeat(PointF point)
            {
                return point == sec.Points[sec.Points.Count - 1];
            }
        }
    }
}
