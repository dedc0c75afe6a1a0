namespace SlideGridLayout
{
    internal partial class SlideLayoutHelper
    {
        /// <summary>
        /// The side of a grid cell that an exactly matching edge of its neighbour lies on; None
        /// when they share no whole edge.
        /// </summary>
        public enum MergeDirection
        {
            None,
            Left,
            Top,
            Right,
            Bottom
        }
    }
}
