namespace LayoutModel
{
    internal partial class LayoutContext
    {
        /// <summary>
        /// How the slots are filled: page by page or as one scrolling strip, in the standard or the
        /// alternating arrangement.
        /// </summary>
        public enum ArrangeMode
        {
            Page,
            Scroll,
            Standard,
            Alternate
        }
    }
}
