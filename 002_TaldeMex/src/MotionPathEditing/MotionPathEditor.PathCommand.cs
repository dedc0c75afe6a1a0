namespace MotionPathEditing
{
    internal partial class MotionPathEditor
    {
        /// <summary>
        /// Command of one element of a motion path: a move, a straight line, a curve through three
        /// points, a closing segment, or the end mark.
        /// </summary>
        public enum PathCommand
        {
            MoveTo,
            LineTo,
            Curve,
            Close,
            End
        }
    }
}
