namespace PowerPointRecorder
{
    /// <summary>
    /// Where a recording session stands: Init before the first start, Recording and Pause while
    /// steps are captured, Finishing while the steps are turned into effects, then Finished or
    /// Error.
    /// </summary>
    internal enum RecorderState
    {
        Init,
        Recording,
        Pause,
        Finishing,
        Finished,
        Error
    }
}
