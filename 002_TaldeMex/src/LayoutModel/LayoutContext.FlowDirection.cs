namespace LayoutModel
{
    internal partial class LayoutContext
    {
        /// <summary>
        /// The direction the strip runs in.
        /// </summary>
        public enum FlowDirection
        {
            Left,
            Right,
            Up,
            Down
        }
    }
}
