namespace ShapeArrangement
{
    internal partial class ShapeArranger
    {
        /// <summary>
        /// The point of a shape that stays in place when a frame around it is enlarged: a corner, the
        /// middle of a side, or the centre. TopLeft is the default.
        /// </summary>
        public enum AnchorPosition
        {
            TopLeft,
            Top,
            TopRight,
            Left,
            Center,
            Right,
            BottomLeft,
            Bottom,
            BottomRight
        }
    }
}
