using Geometry.Delaunay;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// A random point drawn inside the shapes; matches a vertex already at that place.
        /// </summary>
        private sealed class OffsetCoordinateFilter
        {
            public float OffsetX;

            public float OffsetY;

            public bool MatchesOffset(PointGeometry.Vertex vertex)
            {
                return vertex.X == OffsetX && vertex.Y == OffsetY;
            }
        }
    }
}
