using System.ComponentModel;

namespace PocketUserCenter
{
    /// <summary>Called when an asynchronous download has finished (or failed, or was cancelled).</summary>
    public delegate void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e);
}
