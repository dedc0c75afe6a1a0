namespace WebBrowserHost3
{
    /// <summary>
    /// How the native browser runs a command in ExecWB (OLECMDEXECOPT); the values must match the
    /// native ones.
    /// </summary>
    internal enum ExecOption
    {
        DoDefault = 0
    }
}
