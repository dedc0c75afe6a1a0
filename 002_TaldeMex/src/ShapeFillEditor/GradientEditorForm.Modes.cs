namespace ShapeFillEditor
{
    internal partial class GradientEditorForm
    {
        /// <summary>
        /// What the preview shows: the gradient angle alone, or the distance frame with its handles.
        /// </summary>
        private enum PreviewMode
        {
            Angle,
            Distance
        }

        /// <summary>
        /// What the mouse hit in the preview: one of the eight frame handles, numbered as
        /// HandlePoints (clockwise from the top-left corner), the inside of the image, or nothing.
        /// </summary>
        private enum HandleTarget
        {
            TopLeft,
            Top,
            TopRight,
            Right,
            BottomRight,
            Bottom,
            BottomLeft,
            Left,
            Inside,
            None
        }
    }
}
