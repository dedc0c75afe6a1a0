namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
        /// <summary>
        /// Kind of view the active document window shows, as far as the ribbon cares.
        /// </summary>
        internal enum ShellMode
        {
            UnknownView,
            Normal,
            MasterView
        }
    }
}
