namespace AsyncStage
{
    /// <summary>
    /// Why loading finished: it ran to its end (None), was stopped, or was canceled.
    /// </summary>
    internal enum StopReason
    {
        None,
        Stopped,
        Canceled
    }
}
