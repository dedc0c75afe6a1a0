namespace WebBrowserHost3
{
    /// <summary>
    /// Command ids the native browser takes in ExecWB / QueryStatusWB (OLECMDID); the values must
    /// match the native ones.
    /// </summary>
    internal enum CommandId
    {
        OpticalZoom = 63
    }
}
