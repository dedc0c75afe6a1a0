using Geometry.Delaunay;

namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// A random point drawn inside a shape; matches a vertex already at that place.
        /// </summary>
        private sealed class CoordinateFilter
        {
            public float X2;

            public float Y2;

            public bool MatchesCoordinates(PointGeometry.Vertex vertex)
            {
                return vertex.X == X2 && vertex.Y == Y2;
            }
        }
    }
}
