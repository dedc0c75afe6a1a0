using LibraryPanels;
using WebViewBase;

namespace PanelModules
{
    /// <summary>
    /// The library task pane: the LibraryHostPanel hosted in a PocketCustomTaskPane, one per
    /// PowerPoint window. Events of the host application reach its pages through ReceiveHostEvent.
    /// </summary>
    internal class LibraryPane : LibraryHostPanel
    {
        /// <summary>Passes a host event on to the pages of this pane.</summary>
        public void ReceiveHostEvent(BrowserHostControl.BrowserEventKind eventKind, string payload)
        {
            this.BroadcastEvent(eventKind, payload);
        }
    }
}
