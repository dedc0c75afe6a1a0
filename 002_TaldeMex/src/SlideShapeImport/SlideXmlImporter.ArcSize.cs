namespace SlideShapeImport
{
    internal partial class SlideXmlImporter
    {
        /// <summary>
        /// The SVG large-arc flag, cast straight from the path data: 0 is the smaller arc, 1 the
        /// larger.
        /// </summary>
        public enum ArcSize
        {
            Small = 0,
            Large = 1
        }
    }
}
