namespace SlideShapeImport
{
    internal partial class SlideXmlImporter
    {
        /// <summary>
        /// The SVG sweep flag, cast straight from the path data: 0 runs counterclockwise
        /// (negative angle), 1 clockwise (positive angle).
        /// </summary>
        public enum ArcDirection
        {
            Counterclockwise = 0,
            Clockwise = 1
        }
    }
}
