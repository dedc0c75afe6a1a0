namespace SlideEffectRemoval
{
    internal partial class SlideEffectRemover
    {
        /// <summary>
        /// Where Execute removes effects: from the selected shapes, from the selected slides, or
        /// from every slide. Stored in the registry as its integer text.
        /// </summary>
        public enum RemovalScope
        {
            Selection,
            SelectedSlides,
            AllSlides
        }
    }
}
