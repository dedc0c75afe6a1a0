using System.ComponentModel;

namespace SyvoMex.HelperTool
{
    /// <summary>
    /// Called when an asynchronous file download ends.
    /// </summary>
    public delegate void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e);
}
