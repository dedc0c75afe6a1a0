namespace App.Tabs
{
    internal partial class OwnerDrawTabControl
    {
        /// <summary>
        /// How the line under the selected tab is drawn: straight, or with a small triangle.
        /// </summary>
        public enum TabLineMode
        {
            StraightLine,
            TriangleLine
        }
    }
}
