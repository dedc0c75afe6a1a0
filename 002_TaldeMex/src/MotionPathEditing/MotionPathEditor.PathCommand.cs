namespace MotionPathEditing
{
    internal partial class MotionPathEditor
    {
        /// <summary>
        /// Command of one element of a motion path: a move, a straight line, a curve through three
        /// points, a closing segment, or the end mark; None marks an element without a command
        /// (placed last so the others keep their indexes).
        /// </summary>
        public enum PathCommand
        {
            MoveTo,
            LineTo,
            Curve,
            Close,
            End,
            None
        }
    }
}
