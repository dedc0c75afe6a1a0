using System.Drawing;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// A point of a straight run; matches an equal point already in the run.
        /// </summary>
        private sealed class PointDeduplicator
        {
            public PointF Reference;

            public bool IsSamePoint(PointF point)
            {
                return point == Reference;
            }
        }
    }
}
