using System.Drawing;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// One point of a short line section; matches a point already taken.
        /// </summary>
        private sealed class LinePointContext
        {
            public SectionContext Matcher;

            public PointF Point;

            public bool MatchesPoint(PointF point)
            {
                return point == Point;
            }
        }
    }
}
