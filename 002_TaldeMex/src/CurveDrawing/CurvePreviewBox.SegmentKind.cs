namespace CurveDrawing
{
    internal partial class CurvePreviewBox
    {
        private partial class CurveSegment
        {
            /// <summary>
            /// How a segment is drawn: a straight line or a cubic Bezier curve.
            /// </summary>
            protected enum SegmentKind
            {
                LineTo,
                CurveTo
            }
        }
    }
}
