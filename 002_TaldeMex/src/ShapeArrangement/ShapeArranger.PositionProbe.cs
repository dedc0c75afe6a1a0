namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// A distance along a subpath; matches the segment entry whose start and end offsets hold it.
        /// </summary>
        private sealed class PositionProbe
        {
            public float cur;

            public bool IsInRange(SegmentSpan entry)
            {
                return cur >= entry.Start && cur <= entry.End;
            }
        }
    }
}
