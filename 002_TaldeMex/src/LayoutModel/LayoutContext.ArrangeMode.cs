namespace LayoutModel
{
    internal partial class LayoutContext
    {
        /// <summary>
        /// How the slots are filled: page by page or as one scrolling strip. MainForm names the same
        /// two modes standard and alternate (its mode 0 and 1).
        /// </summary>
        public enum ArrangeMode
        {
            Page,
            Scroll,
            Standard = Page,
            Alternate = Scroll
        }
    }
}
