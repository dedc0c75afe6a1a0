namespace ImageCropping
{
    internal partial class CropSelection
    {
        /// <summary>
        /// Part of a crop frame under the pointer: one of the eight frame handles, the frame's
        /// inside (Move), the item's body, or one of the eight handles of the image itself.
        /// </summary>
        public enum ResizeHandle
        {
            None,
            Move,
            Body,
            TopLeft,
            Top,
            TopRight,
            Right,
            BottomRight,
            Bottom,
            BottomLeft,
            Left,
            ImageTopLeft,
            ImageTop,
            ImageTopRight,
            ImageRight,
            ImageBottomRight,
            ImageBottom,
            ImageBottomLeft,
            ImageLeft
        }
    }
}
