namespace ShapeColorPanel
{
    internal partial class ShapeColorControl
    {
        /// <summary>
        /// Which view the panel shows (see ShowState): the online library page, the image-scan
        /// view, or the list of colours found by a scan.
        /// </summary>
        private enum PreviewState
        {
            pptEle,
            imageEle,
            excelEle
        }
    }
}
