namespace SyvoMex
{
    /// <summary>
    /// Point with integer coordinates, as the polygon clipping code works on: real coordinates are
    /// scaled up and rounded before clipping (see SlideClipperForm).
    /// </summary>
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>Rounds real coordinates to the nearest integers.</summary>
        public IntPoint(double x, double y)
        {
            this.X = (long)System.Math.Round(x);
            this.Y = (long)System.Math.Round(y);
        }

        public IntPoint(IntPoint point)
        {
            this.X = point.X;
            this.Y = point.Y;
        }

        public static bool operator ==(IntPoint a, IntPoint b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(IntPoint a, IntPoint b)
        {
            return a.X != b.X || a.Y != b.Y;
        }

        public override bool Equals(object obj)
        {
            return obj is IntPoint && this == (IntPoint)obj;
        }

        public override int GetHashCode()
        {
            return (this.X.GetHashCode() * 397) ^ this.Y.GetHashCode();
        }
    }
}
