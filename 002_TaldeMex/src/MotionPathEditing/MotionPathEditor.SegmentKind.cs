namespace MotionPathEditing
{
    internal partial class MotionPathEditor
    {
        /// <summary>
        /// Kind of a measured path segment: a straight line or a Bezier curve.
        /// </summary>
        public enum SegmentKind
        {
            Line,
            Curve
        }
    }
}
