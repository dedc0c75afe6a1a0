namespace EventDelegates
{
    /// <summary>Handles a notice from a hosted web page (script notify, navigation result).</summary>
    internal delegate void ArtPanelEventHandler(object sender, BrowserEvents.NavigateErrorEventArgs e);
}
