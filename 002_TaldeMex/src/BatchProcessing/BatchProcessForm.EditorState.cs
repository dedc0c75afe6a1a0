namespace BatchProcessing
{
    internal partial class BatchProcessForm
    {
        /// <summary>
        /// The view SetViewMode shows: the start page, the library grid, the photo list, the
        /// effect list, or the library grid with the progress strip open. Start is the default
        /// value, so a new form counts as showing the start page.
        /// </summary>
        private enum EditorState
        {
            Start,
            Library,
            Photos,
            Effects,
            Progress
        }
    }
}
