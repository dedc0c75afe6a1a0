using System.Drawing;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// An inner point sampled along a curve section; matches a point already taken there.
        /// </summary>
        private sealed class CenterPointFilter
        {
            public SectionContext Matcher;

            public PointF pCenter;

            public bool MatchesCenter(PointF point)
            {
                return point == pCenter;
            }
        }
    }
}
