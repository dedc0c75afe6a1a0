namespace WebViewBase
{
    internal partial class BrowserHostControl
    {
        /// <summary>
        /// Events passed on to the hosted pages (OnReciveEvent): page life (load, init, refresh,
        /// replay, play, retry, reload, download, error), host window activation, and PowerPoint or
        /// Excel events (selection, slide, slide show, workbook).
        /// </summary>
        public enum BrowserEventKind
        {
            LODA,
            INIT,
            RFSH,
            REPR,
            PLAY,
            Retry,
            Reload,
            Download,
            Error,
            Activated,
            Deactivated,
            SelectionChanged,
            SlideChanged,
            msoShapeSelect,
            msoShapeNoSelect,
            OnSelectionChanage,
            OnMenuChanage,
            OnSlideShowBegin,
            OnWorkbookActivate,
            OnWorkbookBeforeClose
        }
    }
}
