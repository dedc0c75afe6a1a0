namespace ImageButtons
{
    internal partial class PictureButton
    {
        /// <summary>
        /// Whether the button is drawn from its colours or from its images.
        /// </summary>
        public enum ButtonStyle2
        {
            Color,
            Image
        }
    }
}
