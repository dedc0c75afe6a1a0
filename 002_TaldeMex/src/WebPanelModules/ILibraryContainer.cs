namespace WebPanelModules
{
    /// <summary>
    /// A task-pane control that hosts the add-in's library pages: it opens a page by name with a
    /// parameter, and answers requests coming from the web pages.
    /// </summary>
    internal interface ILibraryContainer
    {
        /// <summary>Shows the library page of that name, passing it the parameter.</summary>
        bool ShowLibrary(string name, string strParm);

        /// <summary>Answers a request (address and data) from a web page.</summary>
        string WebRequire(string url, string data);
    }
}
