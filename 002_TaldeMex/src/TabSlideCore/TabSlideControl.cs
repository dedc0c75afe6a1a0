namespace TabSlideCore
{
    /// <summary>
    /// Settings shared by the tab slide controls.
    /// </summary>
    internal static class TabSlideControl
    {
        /// <summary>
        /// Order in which an auto-playing control pages through its tabs.
        /// </summary>
        public enum AutoPlayMode
        {
            /// <summary>Forward, back to the first page after the last.</summary>
            WRAP,
            /// <summary>Forward and back between the two ends.</summary>
            REVERSE,
            /// <summary>Any page at random.</summary>
            RANDOM
        }
    }
}
