namespace TaskPaneHost
{
    /// <summary>
    /// Entrance effect names that open a preview pane.
    /// </summary>
    internal static class AppearName
    {
        public const string RotateCenterZoom = "RotateCenterZoom";
    }
}
