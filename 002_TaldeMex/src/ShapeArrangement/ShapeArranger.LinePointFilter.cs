using System.Drawing;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// One vertex of a line section; matches an equal vertex already in the outline.
        /// </summary>
        private sealed class LinePointFilter
        {
            public CurveSectionContext SectionFilter;

            public PointF Point;

            public bool MatchesPoint(PointF point)
            {
                return point == Point;
            }
        }
    }
}
