using Layout;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// The three edges of one mesh triangle; each matches the same edge, either way round, already drawn.
        /// </summary>
        private sealed class SegmentLineFilter
        {
            public GeometryHelper.FloatSegment line1;

            public GeometryHelper.FloatSegment line2;

            public GeometryHelper.FloatSegment line3;

            public bool MatchesFirstLine(GeometryHelper.FloatSegment segment)
            {
                return segment.IsSameSegment(line1);
            }

            public bool MatchesSecondLine(GeometryHelper.FloatSegment segment)
            {
                return segment.IsSameSegment(line2);
            }

            public bool MatchesThirdLine(GeometryHelper.FloatSegment segment)
            {
                return segment.IsSameSegment(line3);
            }
        }
    }
}
