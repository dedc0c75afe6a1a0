namespace App.Tabs
{
    internal partial class OwnerDrawTabControl
    {
        /// <summary>
        /// Whether the tabs show their text or their image; image tabs get a DPI-scaled item size.
        /// </summary>
        public enum TabDisplayMode
        {
            Text,
            Image
        }
    }
}
