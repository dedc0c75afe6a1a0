/*
 * A mutable pair of double coordinates. It can be built from raw values (both default to zero),
 * copied from another DoublePoint, or widened from an IntPoint's X and Y.
 */
using System.Windows;
using System.Runtime.CompilerServices;

namespace Geometry2 {
    internal struct DoublePoint {
        public DoublePoint( double x = 0, double y = 0 ) {
            X = x;
            Y = y;
        }

        public DoublePoint( DoublePoint point ) {
            X = point.X;
            Y = point.Y;
        }

        public DoublePoint( SyvoMex.IntPoint point ) {
            X = point.X;
            Y = point.Y;
        }

        public double X;
        public double Y;
    }
}
