using System.Drawing;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// A section of an outline; matches points already taken at a curve's two end vertices.
        /// </summary>
        private sealed class CurveSectionContext
        {
            public PathSection sec;

            public bool MatchesFirstVertex(PointF point)
            {
                return point == sec.Points[0];
            }

            public bool MatchesLastVertex(PointF point)
            {
                return point == sec.Points[3];
            }
        }
    }
}
