namespace Display.Controls
{
    internal partial class ImageOverlayControl
    {
        /// <summary>
        /// What the overlay draws over the picture and which spot, if any, is clickable.
        /// </summary>
        public enum ViewState
        {
            Normal,
            Empty,
            Ready,
            Processing,
            Failed,
            Completed
        }
    }
}
