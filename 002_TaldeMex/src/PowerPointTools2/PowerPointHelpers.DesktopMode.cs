namespace PowerPointTools2
{
    internal partial class PowerPointHelpers
    {
        /// <summary>
        /// Host generation, read from the application's version string. The PowerPoint versions
        /// are declared in increasing order, so a later one compares greater. GetOfficeVersion
        /// returns only undefined and the PowerPoint versions.
        /// </summary>
        public enum DesktopMode
        {
            undefined,
            ppt2013,
            ppt2016,
            ppt2019,
            ppt2019I,
            Classic,
            Modern,
            Wps,
            MouseHook
        }
    }
}
